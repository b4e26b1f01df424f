using System;
using System.Windows.Forms;
using System.Collections.Generic;

using System.ComponentModel;

using TelbeRen.ValiFrame.Base;

namespace TelbeRen.FrameGeneratorGui
{
	internal class EqualizationPanel: UserControl
	{
        double m_LastPreCursorCoeffSetByUser;
        double m_LastPostCursorCoeffSetByUser;
        double m_LastEmphasizedVoltageSetByUser = 1.0;
        double m_LastDeEmphasizedVoltageSetByUser = 1.0;
        bool m_PreshootEditable = true;

        bool m_DontCallChangesEvent;

        #region UserControl properties

        [Browsable(true)]
        public Tab VisibleTab
        {
            get
            {
                if (Tabs.SelectedTab == FirTapsPage)
                    return Tab.CursorCoefficients;
                else if(Tabs.SelectedTab == VoltageLevelsPage)
                    return Tab.VoltageLevels;
                else
                    return Tab.Equalization;
            }
            set
            {
                if (value == Tab.CursorCoefficients) Tabs.SelectedTab = FirTapsPage;
                else if (value == Tab.VoltageLevels) Tabs.SelectedTab = VoltageLevelsPage;
                else Tabs.SelectedTab = EqualizationPage;
            }
        }

        [Browsable(true)]
        public double MinDeEmphasis
        {
            get { return m_MinDeEmphasis; }
            set { m_MinDeEmphasis = (value <= 0) ? value : 0; }
        }

        [Browsable(true)]
        public double MaxPreshoot
        {
            get { return m_MaxPreshoot; }
            set { m_MaxPreshoot = (value >= 0) ? value : 0; }
        }

        [Browsable(true)]
        public double DeEmphasis
        {
            get
            {
                return DeEmphasisEdit.Value.Value;
            }
            set
            {
                DeEmphasisEdit.Value.Value = value;
            }
        }

        [Browsable(true)]
        public double Preshoot
        {
            get
            {
                return PreshootEdit.Value.Value;
            }
            set
            {
                PreshootEdit.Value.Value = value;
            }
        }

        [Browsable(true)]
        public double DifferentialVoltage
        {
            get { return m_DiffVoltage; }
            set { m_DiffVoltage = (value > 0) ? value : 1; }
        }

        [Browsable(true)]
        public bool PreshootEditable
        {
            get { return m_PreshootEditable; }
            set
            {
                m_PreshootEditable = value;

                PreshootBar.Enabled = m_PreshootEditable;
                PreshootEdit.Enabled = m_PreshootEditable;
                PreshootLabel.Enabled = m_PreshootEditable;

                PreCursorBar.Enabled = m_PreshootEditable;
                PreCursorEdit.Enabled = m_PreshootEditable;
                PreCursorLabel.Enabled = m_PreshootEditable;

                EmphasizedBar.Enabled = m_PreshootEditable;
                EmphasizedEdit.Enabled = m_PreshootEditable;
                EmphasizedLabel.Enabled = m_PreshootEditable;
            }
        }
        
        #endregion
        #region UserControl Events

        [Category("Action")]
        [Description("Occurs when the user moved a trackbar, i.e. he wants to send the values instantly")]
        public event EventHandler InstantChange;

        [Category("Action")]
        [Description("Occurs when the user entered a new value, but it effects no instant change")]
        public event EventHandler NonInstantChange;

        #endregion
        #region Display

        public void Display()
        {
            // Dont let the events return the values since we want them to remain unchanged
            m_DontCallChangesEvent = true;

            // Make sure the differential voltage is not negative
            m_DiffVoltage = (m_DiffVoltage >= 0) ? m_DiffVoltage : 0;

            // See the following routine for details
            SetTrackBarRanges();

            // Simulate the change event
            EqualizationEditChange(this, new EventArgs());

            // We are done silencing the events
            m_DontCallChangesEvent = false;

        }
        double m_MinDeEmphasis = -12;
        double m_MaxPreshoot = +12;
        public EqualizationPanel()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            DeEmphasisEdit.Value = new VFValue(0, UnitType.dB, false);
            PreshootEdit.Value = new VFValue(0, UnitType.dB, false);
            PreCursorEdit.Value = new VFValue(0, UnitType.unitNone, false);
            PostCursorEdit.Value = new VFValue(0, UnitType.unitNone, false);
            EmphasizedEdit.Value = new VFValue(0, UnitType.volt, false);
            DeEmphasizedEdit.Value = new VFValue(0, UnitType.volt, false);
            SetTrackBarRanges();
        }

        double m_DiffVoltage = 1.0;

        private void EqualizationPanel_Load(object sender, EventArgs e)
        {
            m_DontCallChangesEvent = true;
            EqualizationEditChange(this,new EventArgs());
            m_DontCallChangesEvent = false;
        }
        private void EqualizationToCoefficients(double DeEmphasis, double PreShoot, out double cPreCursor, out double cPostCursor)
        {
            // For calculations of the precursor coefficients, I used the following
            // Web page: http://www.pldesignline.com/howto/223100852?pgno=1
            double fPreShootRatio = Math.Pow(10, PreShoot / 20);
            double fDeEmphasisRatio = Math.Pow(10, DeEmphasis / 20);

            cPreCursor = -fDeEmphasisRatio * (fPreShootRatio - 1) / (2 * (fDeEmphasisRatio * (fPreShootRatio - 1) + 1));
            cPostCursor = (2 * cPreCursor + 1) * (fDeEmphasisRatio - 1) / 2;
        }
        private void CoefficientsToEqualization(double cPreCursor, double cPostCursor, out double DeEmphasis, out double PreShoot, out double Boost)
        {
            double c0Coeff = 1 + cPreCursor + cPostCursor;
            DeEmphasis = 20 * Math.Log10((cPreCursor + c0Coeff + cPostCursor) / (cPreCursor + c0Coeff - cPostCursor));
            PreShoot = 20 * Math.Log10((-cPreCursor + c0Coeff + cPostCursor) / (cPreCursor + c0Coeff + cPostCursor));
            Boost = 20 * Math.Log10((-cPreCursor + c0Coeff - cPostCursor) / (cPreCursor + c0Coeff + cPostCursor));
        }

        private void CoefficientsToVoltages(double cPreCursor, double cPostCursor, out double Emphasized, out double DeEmphasized, out double DeEmphasizedPreshoot)
        {
            double c0Coeff = 1 + cPreCursor + cPostCursor;

            Emphasized = m_DiffVoltage * (cPreCursor + c0Coeff - cPostCursor);
            DeEmphasized = m_DiffVoltage * (cPreCursor + c0Coeff + cPostCursor);
            DeEmphasizedPreshoot = m_DiffVoltage * (-cPreCursor + c0Coeff + cPostCursor);
        }

        private void VoltagesToCoefficients(double Emphasized, double DeEmphasized, out double cPreCursor, out double cPostCursor)
        {
            cPreCursor = (Emphasized / m_DiffVoltage - 1) / 2;
            cPostCursor = (DeEmphasized / m_DiffVoltage - 1 - 2 * cPreCursor) / 2;
        }

        private void VoltagesToEqualization(double Emphasized, double DeEmphasized, out double DeEmphasis, out double PreShoot, out double Boost)
        {
            double cPreCursor, cPostCursor;
            VoltagesToCoefficients(Emphasized, DeEmphasized, out cPreCursor, out cPostCursor);
            CoefficientsToEqualization(cPreCursor, cPostCursor, out DeEmphasis, out PreShoot, out Boost);
        }

        private void EqualizationToVoltages(double DeEmphasis, double PreShoot, out double Emphasized, out double DeEmphasized, out double DeEmphasizedPreshoot)
        {
            double cPreCursor, cPostCursor;
            EqualizationToCoefficients(DeEmphasis, PreShoot, out cPreCursor, out cPostCursor);
            CoefficientsToVoltages(cPreCursor, cPostCursor, out Emphasized, out DeEmphasized, out DeEmphasizedPreshoot);
        }

        private double MinDouble(double[] doubles)
        {
            if (doubles.Length == 0) return 0;
            List<double> dListOfDoubles = new List<double>(doubles);
            double d = dListOfDoubles[0];
            for(int i = 1; i < dListOfDoubles.Count; i++)
                if(dListOfDoubles[i] < d) d = dListOfDoubles[i];
            return d;
        }
        
        private double Mid(double a, double b, double c)
        {
            if ( ( b <= a && a <= c ) || ( b >= a && a >= c ) ) return a;
            if ( ( a <= b && b <= c ) || ( a >= b && b >= c ) ) return b;
            return c;
        }

        private void SetTrackBarRanges()
        {
            // The coefficient bars and voltage bars represent different independent parameters
            // while the equalization represents the combination of the two.
            // Therefore, only the equalization bars are altered by the
            // current setting of min (and max) de-emphasis and preshoot
            DeEmphasisBar.BottomLeftFloatValue = MinDeEmphasis;
            DeEmphasisBar.TopRightFloatValue   = 0.0;
            PreshootBar.BottomLeftFloatValue   = 0.0;
            PreshootBar.TopRightFloatValue     = MaxPreshoot;

            // Find minimum max-preshoot-min-deemphasis cursor coefficient
            // Find minimum max-preshoot-zero-deemphasis cursor coefficient
            // Find minimum zero-preshoot-min-deemphasis cursor coefficient
            double PreCursorCoefficient1, PostCursorCoefficient1;
            double PreCursorCoefficient2, PostCursorCoefficient2;
            double PreCursorCoefficient3, PostCursorCoefficient3;
            EqualizationToCoefficients(MinDeEmphasis, MaxPreshoot, out PreCursorCoefficient1, out PostCursorCoefficient1);
            EqualizationToCoefficients(0           ,  MaxPreshoot, out PreCursorCoefficient2, out PostCursorCoefficient2);
            EqualizationToCoefficients(MinDeEmphasis,           0, out PreCursorCoefficient3, out PostCursorCoefficient3);
            PreCursorBar.BottomLeftFloatValue  = MinDouble(new double[] { PreCursorCoefficient1, PreCursorCoefficient2, PreCursorCoefficient3 });
            PreCursorBar.TopRightFloatValue    = 0.0;
            PostCursorBar.BottomLeftFloatValue = MinDouble(new double[] { PostCursorCoefficient1, PostCursorCoefficient2, PostCursorCoefficient3 });
            PostCursorBar.TopRightFloatValue   = 0.0;

            // Find the maximum and minimum emphasized and de-emphasized voltages
            double EmphasizedMax, DeEmphasizedMin, DeEmphasizedPreshoot;
            double EmphasizedMin1, DeEmphasizedMin1;
            double EmphasizedMin2, DeEmphasizedMin2;
            EqualizationToVoltages(MinDeEmphasis, MaxPreshoot, out EmphasizedMax, out DeEmphasizedMin1, out DeEmphasizedPreshoot );
            EqualizationToVoltages(MinDeEmphasis,           0, out EmphasizedMin1, out DeEmphasizedMin2, out DeEmphasizedPreshoot );
            EqualizationToVoltages(           0, MaxPreshoot, out EmphasizedMin2, out DeEmphasizedMin , out DeEmphasizedPreshoot );
            EmphasizedBar.TopRightFloatValue     = m_DiffVoltage;
            EmphasizedBar.BottomLeftFloatValue   = MinDouble(new double[] { EmphasizedMax, EmphasizedMin1, EmphasizedMin2 });
            DeEmphasizedBar.TopRightFloatValue   = m_DiffVoltage;
            DeEmphasizedBar.BottomLeftFloatValue = MinDouble(new double[] { DeEmphasizedMin, DeEmphasizedMin1, DeEmphasizedMin2 });

            // Set up the range values for the equalization bars
            DeEmphasisBar.Maximum       = (int)(100*(DeEmphasisBar.TopRightFloatValue - DeEmphasisBar.BottomLeftFloatValue));
            DeEmphasisBar.LargeChange   = DeEmphasisBar.TickFrequency   = Math.Max(0, (int)( DeEmphasisBar.Maximum / (DeEmphasisBar.TopRightFloatValue - DeEmphasisBar.BottomLeftFloatValue)));
            PreshootBar.Maximum         = (int)(100*(PreshootBar.TopRightFloatValue - PreshootBar.BottomLeftFloatValue));
            PreshootBar.LargeChange     = PreshootBar.TickFrequency     = Math.Max(0, (int)(PreshootBar.Maximum / (PreshootBar.TopRightFloatValue - PreshootBar.BottomLeftFloatValue)));

            // Set up the range values for the coefficient bars
            PreCursorBar.Maximum        = (int)(1000 * (PreCursorBar.TopRightFloatValue - PreCursorBar.BottomLeftFloatValue));
            PreCursorBar.LargeChange    = PreCursorBar.TickFrequency    = Math.Max(0, PreCursorBar.Maximum / 10);
            PostCursorBar.Maximum       = (int)(1000 * (PostCursorBar.TopRightFloatValue - PostCursorBar.BottomLeftFloatValue));
            PostCursorBar.LargeChange   = PostCursorBar.TickFrequency   = Math.Max(0, PostCursorBar.Maximum / 10);

            // Set up the range values for the voltage bars
            EmphasizedBar.Maximum       = (int)(1000 * (EmphasizedBar.TopRightFloatValue - EmphasizedBar.BottomLeftFloatValue));
            EmphasizedBar.LargeChange   = EmphasizedBar.TickFrequency   = Math.Max(0, EmphasizedBar.Maximum / 10);
            DeEmphasizedBar.Maximum     = (int)(1000 * (DeEmphasizedBar.TopRightFloatValue - DeEmphasizedBar.BottomLeftFloatValue));
            DeEmphasizedBar.LargeChange = DeEmphasizedBar.TickFrequency = Math.Max(0, DeEmphasizedBar.Maximum / 10);
        }

        private void ApplyPreCursorBarRange(double postCursorBarValue)
        {
            // We assume that the post-cursor does not change as the the pre-cursor
            // coefficient ranges are altered, i.e. we value the de-emphasis and
            // preshoot generation as more import than an exact pre-cursor coefficient value.
            // This means that the pre-cursor bar is NOT assumed to represent the actual
            // pre-cursor coefficient, but is assumed to adjusted so that the de-emphasis
            // and preshoot are available if the post-cursor remains unadjusted.

            // If the user currently has the cursor in the pre-cursor bar, we give
            // him the actull pre-cursor coefficient rather than the position of the bar
            // since we only want to update the maximum and minimum pre-cursor
            double PreCursorCoefficient;
            if (PreCursorBar.FloatValue != m_LastPreCursorCoeffSetByUser)
                PreCursorCoefficient = m_LastPreCursorCoeffSetByUser;
            else
                PreCursorCoefficient = PreCursorBar.FloatValue;

            // first get the minimum and maximum pre-cursor coefficients ...
            double MinDeEmphRatio = Math.Pow(10, MinDeEmphasis / 20);
            double MaxPreshootRatio = Math.Pow(10, MaxPreshoot / 20);
            PreCursorCoefficient = Mid(PreCursorCoefficient,
                Math.Max(                           // bottom of the range ...
                    -(2 * postCursorBarValue + 1) * (MaxPreshootRatio - 1) / (2 * MaxPreshootRatio ),    // deemphasis requirement
                    (2 * postCursorBarValue - MinDeEmphRatio + 1) / (2 * (MinDeEmphRatio - 1)) ),        // preshoot requirement
                PreCursorBar.TopRightFloatValue);

            // ... then give the pre-cursor coefficient to the pre-cursor bar and edit field
            PreCursorBar.FloatValue = PreCursorCoefficient;
            PreCursorEdit.Value.Value = PreCursorCoefficient;
        }

        private void ApplyPostCursorBarRange(double preCursorBarValue)
        {
            // We assume that the pre-cursor does not change as the the post-cursor
            // coefficient ranges are altered, i.e. we value the de-emphasis and
            // preshoot generation as more import than an exact post-cursor coefficient value.
            // This means that the post-cursor bar is NOT assumed to represent the actual
            // post-cursor coefficient, but is assumed to adjusted so that the de-emphasis
            // and preshoot are available if the pre-cursor remains unadjusted.

            // If the user currently has the cursor in the post-cursor bar, we give
            // him the actull post-cursor coefficient rather than the position of the bar
            // since we only want to update the maximum and minimum post-cursor
            double PostCursorCoefficient;
            if (PostCursorBar.FloatValue != m_LastPostCursorCoeffSetByUser)
                PostCursorCoefficient = m_LastPostCursorCoeffSetByUser;
            else
                PostCursorCoefficient = PostCursorBar.FloatValue;

            // first get the minimum and maximum post-cursor coefficients ...
            double MinDeEmphRatio = Math.Pow(10, MinDeEmphasis / 20);
            double MaxPreshootRatio = Math.Pow(10, MaxPreshoot / 20);
            PostCursorCoefficient = Mid(PostCursorCoefficient,
                Math.Max(
                   0.5 * (2 * preCursorBarValue + 1) * (MinDeEmphRatio - 1), // deemphasis requirement (note "bottom of the range")
                   -(2*preCursorBarValue*MaxPreshootRatio + MaxPreshootRatio - 1) / (2 * (MaxPreshootRatio - 1))),    // preshoot requirement (note "bottom of the range")
                PostCursorBar.TopRightFloatValue);

            // ... then give the post-cursor coefficient to the post-cursor bar and edit field
            PostCursorBar.FloatValue = PostCursorCoefficient;
            PostCursorEdit.Value.Value = PostCursorCoefficient;
        }

        private void ApplyEmphasizedBarRange(double deEmphasizedBarValue)
        {
            // If the user currently has the cursor in the emphasized bar, we give
            // him the actual emphasized value rather than the position of the bar
            // since we only want to update the maximum and minimum values
            double EmphasizedVoltage;
            if(EmphasizedBar.FloatValue != m_LastEmphasizedVoltageSetByUser)
                EmphasizedVoltage = m_LastEmphasizedVoltageSetByUser;
            else
                EmphasizedVoltage = EmphasizedBar.FloatValue;

            // We need to get the minimum and maximum emphasised values
            // given the test that differential is more than single ended
            // and that de-emphasis is not more than the maximum de-emphasis value
            EmphasizedVoltage = Mid(EmphasizedVoltage,
                Math.Min(m_DiffVoltage, deEmphasizedBarValue / Math.Pow(10, MinDeEmphasis / 20)),
                deEmphasizedBarValue);

            // Set it in the trackbar and edit field
            EmphasizedBar.FloatValue = EmphasizedVoltage;
            EmphasizedEdit.Value.Value = EmphasizedVoltage;
        }
        private void ApplyDeEmphasizedBarRange(double emphasizedBarValue)
        {
            // If the user currently has the cursor in the de-emphasized bar, we give
            // him the actual de-emphasized value rather than the position of the bar
            // since we only want to update the maximum and minimum values
            double DeEmphasizedVoltage;
            if (DeEmphasizedBar.FloatValue != m_LastDeEmphasizedVoltageSetByUser)
                DeEmphasizedVoltage = m_LastDeEmphasizedVoltageSetByUser;
            else
                DeEmphasizedVoltage = DeEmphasizedBar.FloatValue;

            // We need to insert the emphasized values as the maximum inside the
            // deemphasized value as the minimum is the greatest of the maximum preshoot
            // and de-emphasis value
            double PreCursorCoeff = (emphasizedBarValue / m_DiffVoltage - 1) / 2;
            double MinDeEmphRatio = Math.Pow(10, MinDeEmphasis / 20);
            double MaxPreshootRatio = Math.Pow(10, MaxPreshoot / 20);
            double PostCursorCoeff = Math.Max(0.5 * (2 * PreCursorCoeff + 1) * (MinDeEmphRatio - 1),
                    -(2 * PreCursorCoeff * MaxPreshootRatio + MaxPreshootRatio - 1) / (2 * (MaxPreshootRatio - 1)));
            double Emph, DeEmph, DeEmphPreshoot;
            CoefficientsToVoltages(PreCursorCoeff, PostCursorCoeff, out Emph, out DeEmph, out DeEmphPreshoot);

            DeEmphasizedVoltage = Mid(DeEmphasizedVoltage,
                emphasizedBarValue,
                Math.Max(
                emphasizedBarValue * Math.Pow(10, MinDeEmphasis / 20),
                DeEmph));
            DeEmphasizedBar.FloatValue = DeEmphasizedVoltage;
            DeEmphasizedEdit.Value.Value = DeEmphasizedVoltage;

        }
        #endregion
        #region Event handlers
        private void EqualizationEditChange(object sender, EventArgs e)
        {
            double DeEmphasis = DeEmphasisEdit.Value.Value;
            double PreShoot = PreshootEdit.Value.Value;
            DeEmphasisBar.FloatValue = DeEmphasis;
            PreshootBar.FloatValue = PreShoot;
            double PreCursorCoefficient, PostCursorCoefficient, C0Coeff;
            EqualizationToCoefficients(DeEmphasis, PreShoot, out PreCursorCoefficient, out PostCursorCoefficient);
            C0Coeff = 1 + PreCursorCoefficient + PostCursorCoefficient;

            // Since the pre-cursor and post-cursor trackbar ranges are free to move,
            // we set its new limit here (note that this does not need to have an effect on the instruments.
            ApplyPreCursorBarRange(PostCursorCoefficient);
            ApplyPostCursorBarRange(PreCursorCoefficient);

            PreCursorBar.FloatValue = PreCursorCoefficient;
            PostCursorBar.FloatValue = PostCursorCoefficient;
            PreCursorEdit.Value.Value = PreCursorCoefficient;
            PostCursorEdit.Value.Value = PostCursorCoefficient;

            CursorLabel.Text = string.Format("Cursor is at {0:0.##}", C0Coeff);
            
            double Emphasized, DeEmphasized, DeEmphasizedPreshoot;
            CoefficientsToVoltages(PreCursorCoefficient, PostCursorCoefficient, out Emphasized, out DeEmphasized, out DeEmphasizedPreshoot);

            // We need to adjust the ranges of the deemphasized and emphasised voltage bars
            ApplyEmphasizedBarRange(DeEmphasized);
            ApplyDeEmphasizedBarRange(Emphasized);

            EmphasizedBar.FloatValue = Emphasized;
            DeEmphasizedBar.FloatValue = DeEmphasized;

            EmphasizedEdit.Value.Value = Emphasized;
            DeEmphasizedEdit.Value.Value = DeEmphasized;

            DeEmphasizedPreshootLabel.Text = "Preshoot is " + 
                new VFValue(DeEmphasizedPreshoot, UnitType.volt, false).ToFormattedNumberString();

            double BoostValue;
            CoefficientsToEqualization(PreCursorCoefficient, PostCursorCoefficient, out DeEmphasis, out PreShoot, out BoostValue);
            BoostLabel.Text = "Boost is " +
                new VFValue(BoostValue, UnitType.dB, false).ToFormattedNumberString();

            m_LastEmphasizedVoltageSetByUser = Emphasized;
            m_LastDeEmphasizedVoltageSetByUser = DeEmphasized;
            m_LastPreCursorCoeffSetByUser = PreCursorCoefficient;
            m_LastPostCursorCoeffSetByUser = PostCursorCoefficient;

            if (NonInstantChange != null && !m_DontCallChangesEvent) NonInstantChange(this, new EventArgs());
        }

        private void EqualizationBarChange(object sender, EventArgs e)
        {
            double DeEmphasis = DeEmphasisBar.FloatValue;
            double PreShoot = PreshootBar.FloatValue;
            DeEmphasisEdit.Value.Value = DeEmphasis;
            PreshootEdit.Value.Value = PreShoot;
            double PreCursorCoefficient, PostCursorCoefficient, C0Coeff;
            EqualizationToCoefficients(DeEmphasis, PreShoot, out PreCursorCoefficient, out PostCursorCoefficient);
            C0Coeff = 1 + PreCursorCoefficient + PostCursorCoefficient;

            // Adjust the ranges of pre-cursor and post-cursor trackbars
            // (note that this does not need to have an effect on the instruments.
            ApplyPreCursorBarRange(PostCursorCoefficient);
            ApplyPostCursorBarRange(PreCursorCoefficient);

            PreCursorBar.FloatValue = PreCursorCoefficient;
            PostCursorBar.FloatValue = PostCursorCoefficient;
            PreCursorEdit.Value.Value = PreCursorCoefficient;
            PostCursorEdit.Value.Value = PostCursorCoefficient;

            CursorLabel.Text = string.Format("Cursor is at {0:0.##}", C0Coeff);

            double Emphasized, DeEmphasized, DeEmphasizedPreshoot;
            CoefficientsToVoltages(PreCursorCoefficient, PostCursorCoefficient, out Emphasized, out DeEmphasized, out DeEmphasizedPreshoot);

            // We need to adjust the ranges of the deemphasized and emphasised voltage bars
            ApplyEmphasizedBarRange(DeEmphasized);
            ApplyDeEmphasizedBarRange(Emphasized);

            EmphasizedBar.FloatValue = Emphasized;
            DeEmphasizedBar.FloatValue = DeEmphasized;

            EmphasizedEdit.Value.Value = Emphasized;
            DeEmphasizedEdit.Value.Value = DeEmphasized;

            DeEmphasizedPreshootLabel.Text = "Preshoot is " +
                new VFValue(DeEmphasizedPreshoot, UnitType.volt, false).ToFormattedNumberString();

            double BoostValue;
            CoefficientsToEqualization(PreCursorCoefficient, PostCursorCoefficient, out DeEmphasis, out PreShoot, out BoostValue);
            BoostLabel.Text = "Boost is " +
                new VFValue(BoostValue, UnitType.dB, false).ToFormattedNumberString();

            m_LastEmphasizedVoltageSetByUser = Emphasized;
            m_LastDeEmphasizedVoltageSetByUser = DeEmphasized;
            m_LastPreCursorCoeffSetByUser = PreCursorCoefficient;
            m_LastPostCursorCoeffSetByUser = PostCursorCoefficient;

            if (InstantChange != null && !m_DontCallChangesEvent) InstantChange(this, new EventArgs());
        }

        private void CoefficientEditChange(object sender, EventArgs e)
        {
            double PreCursorCoefficient = PreCursorEdit.Value.Value;
            double PostCursorCoefficient = PostCursorEdit.Value.Value;
            double C0Coeff = 1 + PreCursorCoefficient + PostCursorCoefficient;
            PreCursorBar.FloatValue = PreCursorCoefficient;
            PostCursorBar.FloatValue = PostCursorCoefficient;
            CursorLabel.Text = string.Format("Cursor is at {0:0.##}", C0Coeff);
            double DeEmphasis, PreShoot, BoostValue;
            CoefficientsToEqualization(PreCursorCoefficient, PostCursorCoefficient, out DeEmphasis, out PreShoot, out BoostValue);
            DeEmphasisBar.FloatValue = DeEmphasis;
            PreshootBar.FloatValue = PreShoot;
            DeEmphasisEdit.Value.Value = DeEmphasis;
            PreshootEdit.Value.Value = PreShoot;
            BoostLabel.Text = "Boost is " + 
                new VFValue(BoostValue, UnitType.dB, false).ToFormattedNumberString();

            double Emphasized, DeEmphasized, DeEmphasizedPreshoot;
            CoefficientsToVoltages(PreCursorCoefficient, PostCursorCoefficient, out Emphasized, out DeEmphasized, out DeEmphasizedPreshoot);

            // We need to adjust the ranges of the emphasised and deemphasized voltage bars
            ApplyEmphasizedBarRange(DeEmphasized);
            ApplyDeEmphasizedBarRange(Emphasized);

            EmphasizedBar.FloatValue = Emphasized;
            DeEmphasizedBar.FloatValue = DeEmphasized;

            EmphasizedEdit.Value.Value = Emphasized;
            DeEmphasizedEdit.Value.Value = DeEmphasized;

            DeEmphasizedPreshootLabel.Text = "Preshoot is " +
                new VFValue(DeEmphasizedPreshoot, UnitType.volt, false).ToFormattedNumberString();

            m_LastEmphasizedVoltageSetByUser = Emphasized;
            m_LastDeEmphasizedVoltageSetByUser = DeEmphasized;
            if(sender == PreCursorEdit) m_LastPreCursorCoeffSetByUser = PreCursorCoefficient;
            if(sender == PostCursorEdit) m_LastPostCursorCoeffSetByUser = PostCursorCoefficient;

            if (NonInstantChange != null && !m_DontCallChangesEvent) NonInstantChange(this, new EventArgs());
        }

        private void CoefficientBarChange(object sender, EventArgs e)
        {
            // Check which bar changed
            if(sender == this.PreCursorBar) ApplyPostCursorBarRange(PreCursorBar.FloatValue);
            if(sender == this.PostCursorBar) ApplyPreCursorBarRange(PostCursorBar.FloatValue);

            double PreCursorCoefficient = PreCursorBar.FloatValue;
            double PostCursorCoefficient = PostCursorBar.FloatValue;
            double C0Coeff = 1 + PreCursorCoefficient + PostCursorCoefficient;
            PreCursorEdit.Value.Value = PreCursorCoefficient;
            PostCursorEdit.Value.Value = PostCursorCoefficient;
            CursorLabel.Text = string.Format("Cursor is at {0:0.##}", C0Coeff);
            double DeEmphasis, PreShoot, BoostValue;
            CoefficientsToEqualization(PreCursorCoefficient, PostCursorCoefficient, out DeEmphasis, out PreShoot, out BoostValue);
            DeEmphasisBar.FloatValue = Mid(DeEmphasis, 0, MinDeEmphasis);
            PreshootBar.FloatValue = Mid(PreShoot, 0, MaxPreshoot);
            DeEmphasisEdit.Value.Value = Mid(DeEmphasis, 0, MinDeEmphasis);
            PreshootEdit.Value.Value = Mid(PreShoot, 0, MaxPreshoot);
            BoostLabel.Text = "Boost is " + 
                new VFValue(BoostValue, UnitType.dB, false).ToFormattedNumberString();

           double Emphasized, DeEmphasized, DeEmphasizedPreshoot;
            CoefficientsToVoltages(PreCursorCoefficient, PostCursorCoefficient, out Emphasized, out DeEmphasized, out DeEmphasizedPreshoot);

            // We need to adjust the ranges of the deemphasized and emphasised voltage bars
            ApplyEmphasizedBarRange(DeEmphasized);
            ApplyDeEmphasizedBarRange(Emphasized);

            EmphasizedBar.FloatValue = Emphasized;
            DeEmphasizedBar.FloatValue = DeEmphasized;

            EmphasizedEdit.Value.Value = Emphasized;
            DeEmphasizedEdit.Value.Value = DeEmphasized;

            DeEmphasizedPreshootLabel.Text = "Preshoot is " +
                new VFValue(DeEmphasizedPreshoot, UnitType.volt, false).ToFormattedNumberString();
            m_LastEmphasizedVoltageSetByUser = Emphasized;
            m_LastDeEmphasizedVoltageSetByUser = DeEmphasized;
            if(sender == PreCursorBar) m_LastPreCursorCoeffSetByUser = PreCursorCoefficient;
            if(sender == PostCursorBar) m_LastPostCursorCoeffSetByUser = PostCursorCoefficient;
            if (InstantChange != null && !m_DontCallChangesEvent) InstantChange(this, new EventArgs());
        }
        private void VoltageEditChange(object sender, EventArgs e)
        {
            double EmphasizedVoltage = EmphasizedEdit.Value.Value;
            double DeEmphasizedVoltage = DeEmphasizedEdit.Value.Value;
            EmphasizedBar.FloatValue = EmphasizedVoltage;
            DeEmphasizedBar.FloatValue = DeEmphasizedVoltage;

            double DeEmphasis, PreShoot, BoostValue;
            VoltagesToEqualization(EmphasizedVoltage, DeEmphasizedVoltage, out DeEmphasis, out PreShoot, out BoostValue);
            DeEmphasisBar.FloatValue = DeEmphasis;
            PreshootBar.FloatValue = PreShoot;
            DeEmphasisEdit.Value.Value = DeEmphasis;
            PreshootEdit.Value.Value = PreShoot;

            BoostLabel.Text = "Boost is " +
                new VFValue(BoostValue, UnitType.dB, false).ToFormattedNumberString();

            double PreCursorCoefficient, PostCursorCoefficient, C0Coeff;
            VoltagesToCoefficients(EmphasizedVoltage, DeEmphasizedVoltage, out PreCursorCoefficient, out PostCursorCoefficient);
            C0Coeff = 1 + PreCursorCoefficient + PostCursorCoefficient;

            // Since the pre-cursor and post-cursor trackbar ranges are free to move,
            // we set its new limit here (note that this does not need to have an effect on the instruments.
            ApplyPreCursorBarRange(PostCursorCoefficient);
            ApplyPostCursorBarRange(PreCursorCoefficient);

            PreCursorBar.FloatValue = PreCursorCoefficient;
            PostCursorBar.FloatValue = PostCursorCoefficient;
            PreCursorEdit.Value.Value = PreCursorCoefficient;
            PostCursorEdit.Value.Value = PostCursorCoefficient;

            CursorLabel.Text = string.Format("Cursor is at {0:0.##}", C0Coeff);

            // Record that this was set by the user
            if(sender == EmphasizedEdit) m_LastEmphasizedVoltageSetByUser = EmphasizedVoltage;
            if(sender == DeEmphasizedEdit) m_LastDeEmphasizedVoltageSetByUser = DeEmphasizedVoltage;
            m_LastPreCursorCoeffSetByUser = PreCursorCoefficient;
            m_LastPostCursorCoeffSetByUser = PostCursorCoefficient;

            double DeEmphasizedPreshoot;
            CoefficientsToVoltages(PreCursorCoefficient, PostCursorCoefficient, out EmphasizedVoltage, out DeEmphasizedVoltage, out DeEmphasizedPreshoot);
            DeEmphasizedPreshootLabel.Text = "Preshoot is " +
                new VFValue(DeEmphasizedPreshoot, UnitType.volt, false).ToFormattedNumberString();

            if (NonInstantChange != null && !m_DontCallChangesEvent) NonInstantChange(this, new EventArgs());
        }

        private void VoltageBarChange(object sender, EventArgs e)
        {
            if(sender == this.EmphasizedBar) ApplyDeEmphasizedBarRange(EmphasizedBar.FloatValue);
            if(sender == this.DeEmphasizedBar) ApplyEmphasizedBarRange(DeEmphasizedBar.FloatValue);

            double EmphasizedVoltage = EmphasizedBar.FloatValue;
            double DeEmphasizedVoltage = DeEmphasizedBar.FloatValue;
            EmphasizedEdit.Value.Value = EmphasizedVoltage;
            DeEmphasizedEdit.Value.Value = DeEmphasizedVoltage;
            double DeEmphasis, PreShoot, BoostValue;
            VoltagesToEqualization(EmphasizedVoltage, DeEmphasizedVoltage, out DeEmphasis, out PreShoot, out BoostValue);
            DeEmphasisBar.FloatValue = Mid(DeEmphasis, 0, MinDeEmphasis);
            PreshootBar.FloatValue = Mid(PreShoot, 0, MaxPreshoot);
            DeEmphasisEdit.Value.Value = Mid(DeEmphasis, 0, MinDeEmphasis);
            PreshootEdit.Value.Value = Mid(PreShoot, 0, MaxPreshoot);

            BoostLabel.Text = "Boost is " +
                new VFValue(BoostValue, UnitType.dB, false).ToFormattedNumberString();

            double PreCursorCoefficient, PostCursorCoefficient, C0Coeff;
            VoltagesToCoefficients(EmphasizedVoltage, DeEmphasizedVoltage, out PreCursorCoefficient, out PostCursorCoefficient);
            C0Coeff = 1 + PreCursorCoefficient + PostCursorCoefficient;

            // Since the pre-cursor and post-cursor trackbar ranges are free to move,
            // we set its new limit here (note that this does not need to have an effect on the instruments.
            ApplyPreCursorBarRange(PostCursorCoefficient);
            ApplyPostCursorBarRange(PreCursorCoefficient);

            PreCursorBar.FloatValue = PreCursorCoefficient;
            PostCursorBar.FloatValue = PostCursorCoefficient;
            PreCursorEdit.Value.Value = PreCursorCoefficient;
            PostCursorEdit.Value.Value = PostCursorCoefficient;

            CursorLabel.Text = string.Format("Cursor is at {0:0.##}", C0Coeff);

            double DeEmphasizedPreshoot;
            CoefficientsToVoltages(PreCursorCoefficient, PostCursorCoefficient, out EmphasizedVoltage, out DeEmphasizedVoltage, out DeEmphasizedPreshoot);
            DeEmphasizedPreshootLabel.Text = "Preshoot is " +
                new VFValue(DeEmphasizedPreshoot, UnitType.volt, false).ToFormattedNumberString();

            // Record that this was set by the user
            if(sender == EmphasizedBar) m_LastEmphasizedVoltageSetByUser = EmphasizedVoltage;
            if(sender == DeEmphasizedBar) m_LastDeEmphasizedVoltageSetByUser = DeEmphasizedVoltage;
            m_LastPreCursorCoeffSetByUser = PreCursorCoefficient;
            m_LastPostCursorCoeffSetByUser = PostCursorCoefficient;

            if (InstantChange != null && !m_DontCallChangesEvent) InstantChange(this, new EventArgs());
        }


        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary> 
		/// Required method for Designer support - do not edit
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.Tabs = new System.Windows.Forms.TabControl();
			this.EqualizationPage = new System.Windows.Forms.TabPage();
			this.PreshootEdit = new TelbeRen.ValiFrame.UserInterface.VFValueTextBox();
			this.DeEmphasisEdit = new TelbeRen.ValiFrame.UserInterface.VFValueTextBox();
			this.PreshootBar = new FloatTrackBar();
			this.DeEmphasisBar = new FloatTrackBar();
			this.PreshootLabel = new System.Windows.Forms.Label();
			this.DeEmphasisLabel = new System.Windows.Forms.Label();
			this.BoostLabel = new System.Windows.Forms.Label();
			this.FirTapsPage = new System.Windows.Forms.TabPage();
			this.PostCursorEdit = new TelbeRen.ValiFrame.UserInterface.VFValueTextBox();
			this.PreCursorEdit = new TelbeRen.ValiFrame.UserInterface.VFValueTextBox();
			this.PreCursorLabel = new System.Windows.Forms.Label();
			this.PostCursorLabel = new System.Windows.Forms.Label();
			this.CursorLabel = new System.Windows.Forms.Label();
			this.PostCursorBar = new FloatTrackBar();
			this.PreCursorBar = new FloatTrackBar();
			this.VoltageLevelsPage = new System.Windows.Forms.TabPage();
			this.DeEmphasizedEdit = new TelbeRen.ValiFrame.UserInterface.VFValueTextBox();
			this.EmphasizedEdit = new TelbeRen.ValiFrame.UserInterface.VFValueTextBox();
			this.DeEmphasizedPreshootLabel = new System.Windows.Forms.Label();
			this.DeEmphasizedLabel = new System.Windows.Forms.Label();
			this.EmphasizedLabel = new System.Windows.Forms.Label();
			this.DeEmphasizedBar = new FloatTrackBar();
			this.EmphasizedBar = new FloatTrackBar();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.Tabs.SuspendLayout();
			this.EqualizationPage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.PreshootBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.DeEmphasisBar)).BeginInit();
			this.FirTapsPage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.PostCursorBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.PreCursorBar)).BeginInit();
			this.VoltageLevelsPage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.DeEmphasizedBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.EmphasizedBar)).BeginInit();
			this.SuspendLayout();
			// 
			// Tabs
			// 
			this.Tabs.Controls.Add(this.EqualizationPage);
			this.Tabs.Controls.Add(this.FirTapsPage);
			this.Tabs.Controls.Add(this.VoltageLevelsPage);
			this.Tabs.Location = new System.Drawing.Point(0, 0);
			this.Tabs.Name = "Tabs";
			this.Tabs.SelectedIndex = 0;
			this.Tabs.Size = new System.Drawing.Size(136, 168);
			this.Tabs.TabIndex = 0;
			// 
			// EqualizationPage
			// 
			this.EqualizationPage.BackColor = System.Drawing.SystemColors.Control;
			this.EqualizationPage.Controls.Add(this.PreshootEdit);
			this.EqualizationPage.Controls.Add(this.DeEmphasisEdit);
			this.EqualizationPage.Controls.Add(this.PreshootBar);
			this.EqualizationPage.Controls.Add(this.DeEmphasisBar);
			this.EqualizationPage.Controls.Add(this.PreshootLabel);
			this.EqualizationPage.Controls.Add(this.DeEmphasisLabel);
			this.EqualizationPage.Controls.Add(this.BoostLabel);
			this.EqualizationPage.Location = new System.Drawing.Point(4, 22);
			this.EqualizationPage.Name = "EqualizationPage";
			this.EqualizationPage.Padding = new System.Windows.Forms.Padding(3);
			this.EqualizationPage.Size = new System.Drawing.Size(128, 142);
			this.EqualizationPage.TabIndex = 1;
			this.EqualizationPage.Text = "Equal.";
			// 
			// PreshootEdit
			// 
			this.PreshootEdit.EnterToConfirm = true;
			this.PreshootEdit.Location = new System.Drawing.Point(69, 104);
			this.PreshootEdit.Name = "PreshootEdit";
			this.PreshootEdit.ShowRoundedNumbers = true;
			this.PreshootEdit.Size = new System.Drawing.Size(56, 20);
			this.PreshootEdit.TabIndex = 5;
			this.PreshootEdit.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.toolTip.SetToolTip(this.PreshootEdit, "Pre-Shoot Level, in dB");
			this.PreshootEdit.Value = null;
			this.PreshootEdit.ValueEntered += new System.EventHandler(this.EqualizationEditChange);
			// 
			// DeEmphasisEdit
			// 
			this.DeEmphasisEdit.EnterToConfirm = true;
			this.DeEmphasisEdit.Location = new System.Drawing.Point(3, 104);
			this.DeEmphasisEdit.Name = "DeEmphasisEdit";
			this.DeEmphasisEdit.ShowRoundedNumbers = true;
			this.DeEmphasisEdit.Size = new System.Drawing.Size(56, 20);
			this.DeEmphasisEdit.TabIndex = 2;
			this.DeEmphasisEdit.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.toolTip.SetToolTip(this.DeEmphasisEdit, "De-Emphasis Level, in dB");
			this.DeEmphasisEdit.Value = null;
			this.DeEmphasisEdit.ValueEntered += new System.EventHandler(this.EqualizationEditChange);
			// 
			// PreshootBar
			// 
			this.PreshootBar.BottomLeftFloatValue = 0;
			this.PreshootBar.FloatValue = 50;
			this.PreshootBar.LargeChange = 100;
			this.PreshootBar.Location = new System.Drawing.Point(80, 24);
			this.PreshootBar.Maximum = 1000;
			this.PreshootBar.Name = "PreshootBar";
			this.PreshootBar.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.PreshootBar.Size = new System.Drawing.Size(45, 80);
			this.PreshootBar.TabIndex = 4;
			this.PreshootBar.TickFrequency = 100;
			this.PreshootBar.TickStyle = System.Windows.Forms.TickStyle.Both;
			this.toolTip.SetToolTip(this.PreshootBar, "Pre-Shoot Level. Note that moving the slider\r\nimmediately updates the instruments" +
        ".");
			this.PreshootBar.TopRightFloatValue = 100;
			this.PreshootBar.Value = 500;
			this.PreshootBar.Scroll += new System.EventHandler(this.EqualizationBarChange);
			// 
			// DeEmphasisBar
			// 
			this.DeEmphasisBar.BottomLeftFloatValue = 0;
			this.DeEmphasisBar.FloatValue = 50;
			this.DeEmphasisBar.LargeChange = 100;
			this.DeEmphasisBar.Location = new System.Drawing.Point(8, 24);
			this.DeEmphasisBar.Maximum = 1000;
			this.DeEmphasisBar.Name = "DeEmphasisBar";
			this.DeEmphasisBar.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.DeEmphasisBar.Size = new System.Drawing.Size(45, 80);
			this.DeEmphasisBar.TabIndex = 1;
			this.DeEmphasisBar.TickFrequency = 100;
			this.DeEmphasisBar.TickStyle = System.Windows.Forms.TickStyle.Both;
			this.toolTip.SetToolTip(this.DeEmphasisBar, "De-Emphasis Level. Note that moving the slider\r\nimmediately updates the instrumen" +
        "ts.");
			this.DeEmphasisBar.TopRightFloatValue = 100;
			this.DeEmphasisBar.Value = 500;
			this.DeEmphasisBar.Scroll += new System.EventHandler(this.EqualizationBarChange);
			// 
			// PreshootLabel
			// 
			this.PreshootLabel.Location = new System.Drawing.Point(64, 0);
			this.PreshootLabel.Name = "PreshootLabel";
			this.PreshootLabel.Size = new System.Drawing.Size(64, 24);
			this.PreshootLabel.TabIndex = 3;
			this.PreshootLabel.Text = "Preshoot:";
			this.PreshootLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// DeEmphasisLabel
			// 
			this.DeEmphasisLabel.Location = new System.Drawing.Point(0, 0);
			this.DeEmphasisLabel.Name = "DeEmphasisLabel";
			this.DeEmphasisLabel.Size = new System.Drawing.Size(64, 24);
			this.DeEmphasisLabel.TabIndex = 0;
			this.DeEmphasisLabel.Text = "De-Emph.:";
			this.DeEmphasisLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// BoostLabel
			// 
			this.BoostLabel.Location = new System.Drawing.Point(0, 120);
			this.BoostLabel.Name = "BoostLabel";
			this.BoostLabel.Size = new System.Drawing.Size(128, 24);
			this.BoostLabel.TabIndex = 7;
			this.BoostLabel.Text = "Boost is 0 dB";
			this.BoostLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// FirTapsPage
			// 
			this.FirTapsPage.BackColor = System.Drawing.SystemColors.Control;
			this.FirTapsPage.Controls.Add(this.PostCursorEdit);
			this.FirTapsPage.Controls.Add(this.PreCursorEdit);
			this.FirTapsPage.Controls.Add(this.PreCursorLabel);
			this.FirTapsPage.Controls.Add(this.PostCursorLabel);
			this.FirTapsPage.Controls.Add(this.CursorLabel);
			this.FirTapsPage.Controls.Add(this.PostCursorBar);
			this.FirTapsPage.Controls.Add(this.PreCursorBar);
			this.FirTapsPage.Location = new System.Drawing.Point(4, 22);
			this.FirTapsPage.Name = "FirTapsPage";
			this.FirTapsPage.Padding = new System.Windows.Forms.Padding(3);
			this.FirTapsPage.Size = new System.Drawing.Size(128, 142);
			this.FirTapsPage.TabIndex = 0;
			this.FirTapsPage.Text = "Taps";
			// 
			// PostCursorEdit
			// 
			this.PostCursorEdit.EnterToConfirm = true;
			this.PostCursorEdit.Location = new System.Drawing.Point(69, 104);
			this.PostCursorEdit.Name = "PostCursorEdit";
			this.PostCursorEdit.ShowRoundedNumbers = true;
			this.PostCursorEdit.Size = new System.Drawing.Size(56, 20);
			this.PostCursorEdit.TabIndex = 5;
			this.PostCursorEdit.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.toolTip.SetToolTip(this.PostCursorEdit, "Post-Cursor Coefficient");
			this.PostCursorEdit.Value = null;
			this.PostCursorEdit.ValueEntered += new System.EventHandler(this.CoefficientEditChange);
			// 
			// PreCursorEdit
			// 
			this.PreCursorEdit.EnterToConfirm = true;
			this.PreCursorEdit.Location = new System.Drawing.Point(3, 104);
			this.PreCursorEdit.Name = "PreCursorEdit";
			this.PreCursorEdit.ShowRoundedNumbers = true;
			this.PreCursorEdit.Size = new System.Drawing.Size(56, 20);
			this.PreCursorEdit.TabIndex = 2;
			this.PreCursorEdit.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.toolTip.SetToolTip(this.PreCursorEdit, "Pre-Cursor Coefficient");
			this.PreCursorEdit.Value = null;
			this.PreCursorEdit.ValueEntered += new System.EventHandler(this.CoefficientEditChange);
			// 
			// PreCursorLabel
			// 
			this.PreCursorLabel.Location = new System.Drawing.Point(0, 0);
			this.PreCursorLabel.Name = "PreCursorLabel";
			this.PreCursorLabel.Size = new System.Drawing.Size(64, 24);
			this.PreCursorLabel.TabIndex = 0;
			this.PreCursorLabel.Text = "Pre-Cursor:";
			this.PreCursorLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// PostCursorLabel
			// 
			this.PostCursorLabel.Location = new System.Drawing.Point(64, 0);
			this.PostCursorLabel.Name = "PostCursorLabel";
			this.PostCursorLabel.Size = new System.Drawing.Size(64, 24);
			this.PostCursorLabel.TabIndex = 3;
			this.PostCursorLabel.Text = "Post-Cursor:";
			this.PostCursorLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// CursorLabel
			// 
			this.CursorLabel.Location = new System.Drawing.Point(0, 120);
			this.CursorLabel.Name = "CursorLabel";
			this.CursorLabel.Size = new System.Drawing.Size(128, 24);
			this.CursorLabel.TabIndex = 6;
			this.CursorLabel.Text = "Cursor is at 0";
			this.CursorLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// PostCursorBar
			// 
			this.PostCursorBar.BottomLeftFloatValue = 0;
			this.PostCursorBar.FloatValue = 50;
			this.PostCursorBar.LargeChange = 100;
			this.PostCursorBar.Location = new System.Drawing.Point(80, 24);
			this.PostCursorBar.Maximum = 1000;
			this.PostCursorBar.Name = "PostCursorBar";
			this.PostCursorBar.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.PostCursorBar.Size = new System.Drawing.Size(45, 80);
			this.PostCursorBar.TabIndex = 4;
			this.PostCursorBar.TickFrequency = 100;
			this.PostCursorBar.TickStyle = System.Windows.Forms.TickStyle.Both;
			this.toolTip.SetToolTip(this.PostCursorBar, "Post-Cursor Coefficient. Note that moving the slider\r\nimmediately updates the har" +
        "dware");
			this.PostCursorBar.TopRightFloatValue = 100;
			this.PostCursorBar.Value = 500;
			this.PostCursorBar.Scroll += new System.EventHandler(this.CoefficientBarChange);
			// 
			// PreCursorBar
			// 
			this.PreCursorBar.BottomLeftFloatValue = 0;
			this.PreCursorBar.FloatValue = 50;
			this.PreCursorBar.LargeChange = 100;
			this.PreCursorBar.Location = new System.Drawing.Point(8, 24);
			this.PreCursorBar.Maximum = 1000;
			this.PreCursorBar.Name = "PreCursorBar";
			this.PreCursorBar.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.PreCursorBar.Size = new System.Drawing.Size(45, 80);
			this.PreCursorBar.TabIndex = 1;
			this.PreCursorBar.TickFrequency = 100;
			this.PreCursorBar.TickStyle = System.Windows.Forms.TickStyle.Both;
			this.toolTip.SetToolTip(this.PreCursorBar, "Pre-Cursor Coefficient. Note that moving the slider\r\nimmediately updates the har" +
        "dware");
			this.PreCursorBar.TopRightFloatValue = 100;
			this.PreCursorBar.Value = 500;
			this.PreCursorBar.Scroll += new System.EventHandler(this.CoefficientBarChange);
			// 
			// VoltageLevelsPage
			// 
			this.VoltageLevelsPage.BackColor = System.Drawing.SystemColors.Control;
			this.VoltageLevelsPage.Controls.Add(this.DeEmphasizedEdit);
			this.VoltageLevelsPage.Controls.Add(this.EmphasizedEdit);
			this.VoltageLevelsPage.Controls.Add(this.DeEmphasizedPreshootLabel);
			this.VoltageLevelsPage.Controls.Add(this.DeEmphasizedLabel);
			this.VoltageLevelsPage.Controls.Add(this.EmphasizedLabel);
			this.VoltageLevelsPage.Controls.Add(this.DeEmphasizedBar);
			this.VoltageLevelsPage.Controls.Add(this.EmphasizedBar);
			this.VoltageLevelsPage.Location = new System.Drawing.Point(4, 22);
			this.VoltageLevelsPage.Name = "VoltageLevelsPage";
			this.VoltageLevelsPage.Padding = new System.Windows.Forms.Padding(3);
			this.VoltageLevelsPage.Size = new System.Drawing.Size(128, 142);
			this.VoltageLevelsPage.TabIndex = 2;
			this.VoltageLevelsPage.Text = "Ampl.";
			// 
			// DeEmphasizedEdit
			// 
			this.DeEmphasizedEdit.EnterToConfirm = true;
			this.DeEmphasizedEdit.Location = new System.Drawing.Point(69, 104);
			this.DeEmphasizedEdit.Name = "DeEmphasizedEdit";
			this.DeEmphasizedEdit.ShowRoundedNumbers = true;
			this.DeEmphasizedEdit.Size = new System.Drawing.Size(56, 20);
			this.DeEmphasizedEdit.TabIndex = 6;
			this.DeEmphasizedEdit.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.toolTip.SetToolTip(this.DeEmphasizedEdit, "De-Emphasized differential output amplitude, in Volts");
			this.DeEmphasizedEdit.Value = null;
			this.DeEmphasizedEdit.ValueEntered += new System.EventHandler(this.VoltageEditChange);
			// 
			// EmphasizedEdit
			// 
			this.EmphasizedEdit.EnterToConfirm = true;
			this.EmphasizedEdit.Location = new System.Drawing.Point(3, 104);
			this.EmphasizedEdit.Name = "EmphasizedEdit";
			this.EmphasizedEdit.ShowRoundedNumbers = true;
			this.EmphasizedEdit.Size = new System.Drawing.Size(56, 20);
			this.EmphasizedEdit.TabIndex = 3;
			this.EmphasizedEdit.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.toolTip.SetToolTip(this.EmphasizedEdit, "Emphasized differential output amplitude, in Volts");
			this.EmphasizedEdit.Value = null;
			this.EmphasizedEdit.ValueEntered += new System.EventHandler(this.VoltageEditChange);
			// 
			// DeEmphasizedPreshootLabel
			// 
			this.DeEmphasizedPreshootLabel.Location = new System.Drawing.Point(0, 120);
			this.DeEmphasizedPreshootLabel.Name = "DeEmphasizedPreshootLabel";
			this.DeEmphasizedPreshootLabel.Size = new System.Drawing.Size(128, 24);
			this.DeEmphasizedPreshootLabel.TabIndex = 0;
			this.DeEmphasizedPreshootLabel.Text = "Preshoot voltage is 0 mV";
			this.DeEmphasizedPreshootLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// DeEmphasizedLabel
			// 
			this.DeEmphasizedLabel.Location = new System.Drawing.Point(64, 0);
			this.DeEmphasizedLabel.Name = "DeEmphasizedLabel";
			this.DeEmphasizedLabel.Size = new System.Drawing.Size(64, 24);
			this.DeEmphasizedLabel.TabIndex = 4;
			this.DeEmphasizedLabel.Text = "De-Emph.:";
			this.DeEmphasizedLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// EmphasizedLabel
			// 
			this.EmphasizedLabel.Location = new System.Drawing.Point(0, 0);
			this.EmphasizedLabel.Name = "EmphasizedLabel";
			this.EmphasizedLabel.Size = new System.Drawing.Size(64, 24);
			this.EmphasizedLabel.TabIndex = 0;
			this.EmphasizedLabel.Text = "Emphas.:";
			this.EmphasizedLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// DeEmphasizedBar
			// 
			this.DeEmphasizedBar.BottomLeftFloatValue = 0;
			this.DeEmphasizedBar.FloatValue = 50;
			this.DeEmphasizedBar.LargeChange = 100;
			this.DeEmphasizedBar.Location = new System.Drawing.Point(80, 24);
			this.DeEmphasizedBar.Maximum = 1000;
			this.DeEmphasizedBar.Name = "DeEmphasizedBar";
			this.DeEmphasizedBar.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.DeEmphasizedBar.Size = new System.Drawing.Size(45, 80);
			this.DeEmphasizedBar.TabIndex = 5;
			this.DeEmphasizedBar.TickFrequency = 100;
			this.DeEmphasizedBar.TickStyle = System.Windows.Forms.TickStyle.Both;
			this.toolTip.SetToolTip(this.DeEmphasizedBar, "De-Emphasized differential output amplitude. Note that moving\r\nthe slider immedia" +
        "tely updates the instruments.");
			this.DeEmphasizedBar.TopRightFloatValue = 100;
			this.DeEmphasizedBar.Value = 500;
			this.DeEmphasizedBar.Scroll += new System.EventHandler(this.VoltageBarChange);
			// 
			// EmphasizedBar
			// 
			this.EmphasizedBar.BottomLeftFloatValue = 0;
			this.EmphasizedBar.FloatValue = 50;
			this.EmphasizedBar.LargeChange = 100;
			this.EmphasizedBar.Location = new System.Drawing.Point(8, 24);
			this.EmphasizedBar.Maximum = 1000;
			this.EmphasizedBar.Name = "EmphasizedBar";
			this.EmphasizedBar.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.EmphasizedBar.Size = new System.Drawing.Size(45, 80);
			this.EmphasizedBar.TabIndex = 2;
			this.EmphasizedBar.TickFrequency = 100;
			this.EmphasizedBar.TickStyle = System.Windows.Forms.TickStyle.Both;
			this.toolTip.SetToolTip(this.EmphasizedBar, "Emphasized differential output amplitude. Note that moving\r\nthe slider immediatel" +
        "y updates the instruments.");
			this.EmphasizedBar.TopRightFloatValue = 100;
			this.EmphasizedBar.Value = 500;
			this.EmphasizedBar.Scroll += new System.EventHandler(this.VoltageBarChange);
			// 
			// EqualizationPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.Tabs);
			this.Name = "EqualizationPanel";
			this.Size = new System.Drawing.Size(137, 170);
			this.Load += new System.EventHandler(this.EqualizationPanel_Load);
			this.Tabs.ResumeLayout(false);
			this.EqualizationPage.ResumeLayout(false);
			this.EqualizationPage.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.PreshootBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.DeEmphasisBar)).EndInit();
			this.FirTapsPage.ResumeLayout(false);
			this.FirTapsPage.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.PostCursorBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.PreCursorBar)).EndInit();
			this.VoltageLevelsPage.ResumeLayout(false);
			this.VoltageLevelsPage.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.DeEmphasizedBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.EmphasizedBar)).EndInit();
			this.ResumeLayout(false);

		}
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TabControl Tabs;
		private System.Windows.Forms.TabPage EqualizationPage;
		private System.Windows.Forms.Label PreshootLabel;
		private System.Windows.Forms.Label DeEmphasisLabel;
		private System.Windows.Forms.TabPage VoltageLevelsPage;
		private System.Windows.Forms.Label DeEmphasizedLabel;
		private System.Windows.Forms.Label EmphasizedLabel;
		private System.Windows.Forms.TabPage FirTapsPage;
		private System.Windows.Forms.Label PreCursorLabel;
		private System.Windows.Forms.Label PostCursorLabel;
        private System.Windows.Forms.Label DeEmphasizedPreshootLabel;
        private FloatTrackBar DeEmphasisBar, PreshootBar;
        private FloatTrackBar PreCursorBar, PostCursorBar;
        private FloatTrackBar DeEmphasizedBar, EmphasizedBar;
        private TelbeRen.ValiFrame.UserInterface.VFValueTextBox PreshootEdit, DeEmphasisEdit, PostCursorEdit, PreCursorEdit, DeEmphasizedEdit, EmphasizedEdit;
        private System.Windows.Forms.Label CursorLabel;
		private System.Windows.Forms.ToolTip toolTip;
		private System.Windows.Forms.Label BoostLabel;
		#endregion
        public enum Tab { Equalization = 0, CursorCoefficients = 1, VoltageLevels = 2 }
    }
}

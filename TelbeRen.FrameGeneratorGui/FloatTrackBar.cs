using System;
using System.Windows.Forms;


namespace TelbeRen.FrameGeneratorGui
{
    /// <summary>
    /// A trackbar for floating point values
    /// </summary>
    internal class FloatTrackBar : TrackBar
    {
        #region UI
        /// <summary>
        /// Top right value of the trackbar
        /// </summary>
        [System.ComponentModel.Category("Float value")]
        public double TopRightFloatValue
        {
            // Returns the stored bound as set; the slider position is not consulted.
            get { return m_TopRightFloatValue; }
            set
            {
                //Set the new value and at the same time maintain the current value
                var oldvalue = FloatValue;
                // FloatValue is read before the bound changes, so the slider is moved to keep the
                // same float value under the new range, clamped if it now falls outside.
                m_TopRightFloatValue = value;
                SetFloatValue(oldvalue);
            }
        }
        double m_TopRightFloatValue = 100.0;
        /// <summary>
        /// Bottom left value of the trackbar
        /// </summary>
        [System.ComponentModel.Category("Float value")]
        public double BottomLeftFloatValue
        {
            get { return m_BottomLeftFloatValue; }
            set
            {
                //Set the new value and at the same time maintain the current value
                var oldvalue = FloatValue;
                m_BottomLeftFloatValue = value;
                SetFloatValue(oldvalue);
            }
        }
        double m_BottomLeftFloatValue;
        /// <summary>
        /// Current float value
        /// </summary>
        [System.ComponentModel.Category("Float value")]
        public double FloatValue
        {
            get { return GetFloatValue(); }
            set { SetFloatValue(value); }
        }
        #endregion //UI
        #region Logic
        /// <summary>
        /// Creates a new FloatTrackBar
        /// </summary>
        public FloatTrackBar()
        {
            // Places the slider at the position for 0.0, which with the default range 0..100 is
            // Minimum.
            SetFloatValue(0.0);
        }
        /// <summary>
        /// Helper to set float value from any thread
        /// </summary>
        /// <param name="NewFloatValue">The new value of the Trackbar</param>
        private void SetFloatValue(double NewFloatValue)
        {
            if (InvokeRequired)
            {
                // Invoke blocks until the UI thread has run the call, so the value is set when
                // this returns.
                Invoke(new MethodInvoker(delegate { SetFloatValue(NewFloatValue); })); 
                return;
            }
            int intvalue;
            // With equal bounds there is no range to scale over and dividing by zero would follow,
            // so the slider sits at Minimum.
            if (m_TopRightFloatValue == m_BottomLeftFloatValue)
            {
                intvalue = Minimum;
            }
            else if (m_TopRightFloatValue > m_BottomLeftFloatValue)
            {
                // Worked example: range 0..100 over Minimum 0, Maximum 10, value 37 gives 0 +
                // round(3.7) = 4.
                intvalue = Minimum + (int)Math.Round((NewFloatValue - m_BottomLeftFloatValue) / (m_TopRightFloatValue - m_BottomLeftFloatValue) * (Maximum - Minimum));
            }
            else
            {
                // Inverted range: the float axis runs the other way, so the offset is taken from
                // Maximum. For TopRight 0, BottomLeft 100, Maximum 10, value 30 gives 10 -
                // round(3) = 7.
                intvalue = Maximum - (int)Math.Round((NewFloatValue - m_TopRightFloatValue) / (m_BottomLeftFloatValue - m_TopRightFloatValue) * (Maximum - Minimum));
            }
            //Limit the value
            if (intvalue < Minimum)
            {
                Value = Minimum;
            }
            else if (intvalue > Maximum)
            {
                Value = Maximum;
            }
            else
            {
                Value = intvalue;
            }
        }
        /// <summary>
        /// Helper to get float value
        /// </summary>
        /// <returns>The current value or the lower float bound if the CurrentFloat value is not available</returns>
        private double GetFloatValue()
        {
            // An empty integer range would divide by zero, so the bottom-left bound is returned.
            if (Minimum == Maximum)
            {
                return m_BottomLeftFloatValue;
            }
            // This one formula serves both orientations because a negative span flips the
            // direction; with BottomLeft 100, TopRight 0 and Value 7 of 0..10 the result is 30.
            return m_BottomLeftFloatValue + (double)(Value - Minimum) / (Maximum - Minimum) * (m_TopRightFloatValue - m_BottomLeftFloatValue); 
        }
        #endregion //Logic
    }
}

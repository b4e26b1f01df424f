/*
 * Lets the user set up common-mode and differential-mode sinusoidal interference on a frame
 * generator and send it to the instrument. The generator's DisplayRequest event pushes parameter
 * values into the controls. A Connected entry makes ConnectionStatusChanged query the instrument's
 * capabilities, show or hide each mode's group, enforce exclusivity when both modes can't run
 * together, and resize the window. Apply and Reset copy the controls into m_Parameters on the UI
 * thread and then send the DM and CM settings, through the main form's progress dialog when a main
 * form is given. A user close only hides the dialog, so the same instance can be shown again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TelbeRen.ValiFrame.Base;
using TelbeRen.ValiFrame.Instruments;
using TelbeRen.ValiFrame.UserInterface;
using TelbeRen.FrameGeneratorGui.Properties;

namespace TelbeRen.FrameGeneratorGui
{
    public partial class InterferenceSetupDialog : Form
    {
        private FrameGenerator m_Generator;
        /// <summary>
        /// Set only by ConnectionStatusChanged. While it is false, which includes the time before
        /// the first Connected notification, ApplyInterferences sends nothing.
        /// </summary>
        private bool           m_CanInterference;
        /// <summary>
        /// Starts true, so no exclusivity is enforced until the instrument reports otherwise. Both
        /// CheckedChanged handlers read it.
        /// </summary>
        private bool           m_CanSimultaneousInterferences = true;
        /// <summary>
        /// Snapshot of the controls, written by UpdateParametersFromGui and read by
        /// ApplyInterferences. Being a struct field, its members are assigned in place.
        /// </summary>
        private InterferenceParameters m_Parameters;
        private MainForm       m_MainFormInst;
        /// <summary>
        /// Connected state as seen at the end of the previous ConnectionStatusChanged call, used to
        /// detect the disconnected-to-connected transition.
        /// </summary>
        private bool           m_WasConnected;

        public InterferenceSetupDialog(FrameGenerator generator, MainForm mainFormInst)
        {
            InitializeComponent();
            
            // Create a window handle so that FrameGenerator_DisplayRequest() will work, even if this dialog
            // is not shown at the moment
            CreateHandle();
            
            m_Generator = generator;
            m_Generator.DisplayRequest += FrameGenerator_DisplayRequest;

            m_MainFormInst = mainFormInst;
            
            // Fill all controls with some initial values.
            // They will change again later when the dialog gets shown and the instrument values are queried.
            CommonAmplitude.Value      = new VFValue(0.0, UnitType.Unit_mV_Amplitude, false);
            CommonFrequency.Value      = new VFValue(0.0, UnitType.Unit_MHz, false);
            DifferentialAmplitude.Value = new VFValue(0.0, UnitType.Unit_mV_Amplitude, false);
            DifferentialFrequency.Value = new VFValue(0.0, UnitType.Unit_MHz, false);
            
            // Move the window to where it resided during the last program start
            WindowStartupPosition.RestoreFormPosition(this, Properties.Settings.Default.InterferenceDialogLocation);
        }

        /// <summary>
        /// Returns true when the parameters were read and sent without an exception. Any exception
        /// from either step is shown in an error dialog and turns the result into false instead of
        /// propagating.
        /// </summary>
        public bool Apply()
        {
            bool Success = true;
            try
            {
                // Must run first so that ApplyInterferences sends what the controls currently
                // show.
                UpdateParametersFromGui();
                ApplyInterferences();
            }
            catch (Exception Exc)
            {
                Success = false;
                ErrorDialog.ShowError(this, 
                    "Error",
                    "Applying interference parameters to hardware failed. Last working parameter set is restored. "+
                    "Please check your inputs and the instrument connections and try again.",
                    Exc);
            }
            return Success;
        }

        private void ApplyInterferences()
        {
            // False when the instrument reports neither mode or before ConnectionStatusChanged has
            // run at all. Then nothing is sent, and Apply still reports success.
            if (!m_CanInterference)
            {
                return;
            }
            
            // Dm and Cm will depend on each other, so always set them both
            m_Generator.SetDmInterference(m_Parameters.DifferentialEnable, 
                m_Parameters.DifferentialAmplitude, 
                m_Parameters.DifferentialFrequency, 
                true);
            
            m_Generator.SetCmInterference(m_Parameters.CommonEnable,
                m_Parameters.CommonAmplitude, 
                m_Parameters.CommonFrequency,
                true);
        }

        /// <summary>
        /// Invoke is synchronous, so when a call from another thread returns, m_Parameters already
        /// holds the current control values and ApplyInterferences can read them right after. The
        /// handle created in the constructor lets InvokeRequired answer correctly even while the
        /// dialog is hidden.
        /// </summary>
        private void UpdateParametersFromGui()
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)(() => UpdateParametersFromGui()));
                return;
            }

            // A mode is sent as enabled when its checkbox is checked; the CheckedChanged handlers
            // clear the checkbox of a disabled group. The group's Enabled is not read here: it
            // also reads false while a modal dialog (the progress dialog this runs under) is shown.
            m_Parameters.CommonEnable     = CommonEnabled.Checked;
            m_Parameters.CommonAmplitude  = CommonAmplitude.Value.Value;
            m_Parameters.CommonFrequency  = CommonFrequency.Value.Value;
            m_Parameters.DifferentialEnable    = DifferentialEnabled.Checked;
            m_Parameters.DifferentialAmplitude = DifferentialAmplitude.Value.Value;
            m_Parameters.DifferentialFrequency = DifferentialFrequency.Value.Value;
        }

        /// <summary>
        /// Each key present in the dictionary updates only its own control, and absent keys leave
        /// their controls untouched. Values arrive as strings and are parsed with Boolean.Parse and
        /// Double.Parse, which throw on text they can't parse; nothing here catches that.
        /// </summary>
        private void FrameGenerator_DisplayRequest(FrameGeneratorParameters parameters)
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)(() => FrameGenerator_DisplayRequest(parameters)));
                return;
            }
            
            // Handled before the other keys so that visibility and the simultaneity rule are in
            // place before the enable flags below are set.
            if (parameters.ContainsKey(FrameGeneratorParameter.Connected))
            {
                ConnectionStatusChanged();
            }

            if (parameters.ContainsKey(FrameGeneratorParameter.CommonInterferenceEnable))
            {
                // Setting Checked raises CommonEnabled_CheckedChanged when the value changes,
                // which may clear the differential checkbox if the modes are exclusive.
                CommonEnabled.Checked = Boolean.Parse(parameters[FrameGeneratorParameter.CommonInterferenceEnable]);
                CommonPanel.Enabled = CommonEnabled.Checked;
            }
            if (parameters.ContainsKey(FrameGeneratorParameter.CommonInterferenceAmplitude))
            {
                CommonAmplitude.Value.Value = Double.Parse(parameters[FrameGeneratorParameter.CommonInterferenceAmplitude]);
            }
            if (parameters.ContainsKey(FrameGeneratorParameter.CommonInterferenceFrequency))
            {
                CommonFrequency.Value.Value = Double.Parse(parameters[FrameGeneratorParameter.CommonInterferenceFrequency]);
            }

            if (parameters.ContainsKey(FrameGeneratorParameter.DifferentialInterferenceEnable))
            {
                DifferentialEnabled.Checked = Boolean.Parse(parameters[FrameGeneratorParameter.DifferentialInterferenceEnable]);
                DifferentialPanel.Enabled = DifferentialEnabled.Checked;
            }
            if (parameters.ContainsKey(FrameGeneratorParameter.DifferentialInterferenceAmplitude))
            {
                DifferentialAmplitude.Value.Value = Double.Parse(parameters[FrameGeneratorParameter.DifferentialInterferenceAmplitude]);
            }
            if (parameters.ContainsKey(FrameGeneratorParameter.DifferentialInterferenceFrequency))
            {
                DifferentialFrequency.Value.Value = Double.Parse(parameters[FrameGeneratorParameter.DifferentialInterferenceFrequency]);
            }
        }

        /// <summary>
        /// Rebuilds the dialog for the current connection. Capabilities default to everything
        /// available and are replaced by the instrument's answer when connected. They then drive
        /// group visibility, the exclusivity rule, the Apply button and the window height.
        /// </summary>
        private void ConnectionStatusChanged()
        {
            FrameGenerator.InterferenceCapabilities Caps = new FrameGenerator.InterferenceCapabilities
            {
                CommonMode = true,
                DifferentialMode = true,
                Simultaneous = true
            };
            // When disconnected, no query is made and the all-true defaults are used, so both
            // groups stay visible while Apply stays disabled.
            if (m_Generator.Connected)
            {
                // Query interference capabilities from instrument
                try
                {
                    Caps = m_Generator.GetInterferenceCaps();
                }
                catch (Exception Exc)
                {
                    // Keep the safe default (everything available)
                    ErrorDialog.ShowError(this, 
                        "Error",
                        "Cannot query generator interference capabilities. " +
                        "Please check the instrument connections. It is recommended to disconnect the software and establish a new connection before trying again.",
                        Exc);
                }
            }
            
            // If the 'connected' state changed, get all current parameters from the instruments and refresh the UI.
            // If we did not connect, the instruments still carry the last set settings without changing,
            // so keep those too (why would we want to reset to  defaults then and lose the old ones?)
            if (m_Generator.Connected && !m_WasConnected)
            {
                // Runs only on the disconnected-to-connected transition. For example, a second
                // Connected notification while still connected finds m_WasConnected true and keeps
                // the user's checkbox states.
                CommonEnabled.Checked        = m_Generator.CommonInterferenceEnabled;
                DifferentialEnabled.Checked  = m_Generator.DifferentialInterferenceEnabled;
            }

            // Update UI visibility
            m_CanInterference = Caps.CommonMode || Caps.DifferentialMode;
            CommonGroup.Visible         = Caps.CommonMode;
            DifferentialGroup.Visible   = Caps.DifferentialMode;
            // The notice is shown exactly when m_CanInterference is false.
            NothingAvailableGroupBox.Visible = !Caps.CommonMode && !Caps.DifferentialMode;

            // Update constraints
            m_CanSimultaneousInterferences = Caps.Simultaneous;
            // m_CanSimultaneousInterferences is updated before this test because unchecking DM
            // fires DifferentialEnabled_CheckedChanged, which reads it. With both boxes checked,
            // common mode is the one kept.
            if (!m_CanSimultaneousInterferences && CommonEnabled.Checked && DifferentialEnabled.Checked)
            {
                // Enforce unchecking DM interference if Cm is checked, because combining them is not possible
                DifferentialEnabled.Checked = false;
            }
            // Greys out the value fields of each unchecked mode so they can't be edited.
            CommonPanel.Enabled       = CommonEnabled.Checked;
            DifferentialPanel.Enabled = DifferentialEnabled.Checked;
            
            // Update buttons
            ApplyButton.Enabled = (Caps.CommonMode || Caps.DifferentialMode) && m_Generator.Connected;
            
            // Resize window height to contain all elements
            // Do not set a fixed width or change the width, because setting/changing the height causes probles then,
            // and in the future this dialog might get wider layout if other form modes (e.g. free frame) are added,
            // and it should not have the same width as before in that case.
            LayoutPanel.Height = LayoutPanel.PreferredSize.Height;
            // Hidden controls take no space in the top-down, non-wrapping LayoutPanel, and all its
            // children have zero margins. With the designer sizes, both groups shown gives roughly
            // 5 padding + 75 + 72 + 51 = 203 pixels, and the nothing-available case gives 5 + 61 +
            // 51 = 117.
            ClientSize = new Size(ClientSize.Width, LayoutPanel.PreferredSize.Height);  // Just changing the layout panel height breaks, need to change the client area instead
            
            // Recorded last, so the next call compares against the state this call acted on.
            m_WasConnected = m_Generator.Connected;
        }

        /// <summary>
        /// Without a main form, the delegate runs directly and synchronously on the calling thread,
        /// with no progress dialog.
        /// </summary>
        private void RunWithProgressDialog(string progressDialogText, MethodInvoker methodDelegate, bool canAbort)
        {
            if (m_MainFormInst != null)
            {
                m_MainFormInst.RunWithProgressDialog(progressDialogText, methodDelegate, canAbort);
            }
            else
            {
                methodDelegate();
            }
        }

        /// <summary>
        /// Does nothing when there is no main form.
        /// </summary>
        private void UpdateProgressDialogText(string text)
        {
            if (m_MainFormInst != null)
            {
                m_MainFormInst.UpdateProgressDialogText(text);
            }
        }
        
        /// <summary>
        /// Reports no abort when there is no main form.
        /// </summary>
        private bool GetProgressDialogAbortStatus()
        {
            return m_MainFormInst != null && m_MainFormInst.GetProgressDialogAbortStatus();
        }

        /// <summary>
        /// canAbort is false, so the apply runs to completion. Apply's result is ignored here
        /// because Apply reports failures itself.
        /// </summary>
        private void ApplyButton_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            RunWithProgressDialog("Apply Interferences", () =>
            {
                Apply();
            }, false);
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Unchecking the other box here re-enters that box's handler with its Checked false, so
        /// its exclusivity branch doesn't fire and the recursion stops after one level. Clearing
        /// this box's own Checked likewise re-enters this handler once.
        /// </summary>
        private void CommonEnabled_CheckedChanged(object sender, EventArgs e)
        {
            // Checks whether Cm and DM are exclusive
            if (!m_CanSimultaneousInterferences && CommonEnabled.Checked)
            {
                DifferentialEnabled.Checked = false;
            }
            
            // Checks whether Cm is disabled because of hardware but still enabled in the GUI.
            // This can occur after a new instrument connection
            if (!CommonGroup.Enabled)
            {
                CommonEnabled.Checked = false;
            }
            if (!DifferentialGroup.Enabled)
            {
                DifferentialEnabled.Checked = false;
            }
            
            // Grey out if unchecked
            CommonPanel.Enabled       = CommonEnabled.Checked;
            DifferentialPanel.Enabled = DifferentialEnabled.Checked;
        }

        /// <summary>
        /// Mirrors CommonEnabled_CheckedChanged with the roles swapped. For example, with CM
        /// checked and no simultaneous support, checking DM sets CM to false, and the re-entered
        /// common handler then leaves DM checked.
        /// </summary>
        private void DifferentialEnabled_CheckedChanged(object sender, EventArgs e)
        {
            // Checks whether Cm and DM are exclusive
            if (!m_CanSimultaneousInterferences && DifferentialEnabled.Checked)
            {
                CommonEnabled.Checked = false;
            }
            
            // Checks whether Dm is disabled because of hardware but still enabled in the GUI.
            // This can occur after a new instrument connection
            if (!CommonGroup.Enabled)
            {
                CommonEnabled.Checked = false;
            }
            if (!DifferentialGroup.Enabled)
            {
                DifferentialEnabled.Checked = false;
            }
            
            // Grey out if unchecked
            CommonPanel.Enabled       = CommonEnabled.Checked;
            DifferentialPanel.Enabled = DifferentialEnabled.Checked;
        }

        private void ResetButton_Click(object sender, EventArgs e)
        {
            // Both modes off and every value back to its default, then applied as the Apply
            // button does.
            CommonEnabled.Checked = false;
            DifferentialEnabled.Checked = false;
            CommonAmplitude.Value.SetToDefault();
            CommonFrequency.Value.SetToDefault();
            DifferentialAmplitude.Value.SetToDefault();
            DifferentialFrequency.Value.SetToDefault();

            // Reuses the Apply path, so the reset state is sent through the progress dialog with
            // the same wait cursor handling.
            ApplyButton_Click(sender, e);
        }

        /// <summary>
        /// The list names exactly the six interference keys that FrameGenerator_DisplayRequest
        /// reads besides Connected. Because Connected is not requested, capabilities and group
        /// visibility are left as they are.
        /// </summary>
        private void InterferenceSetupDialog_VisibleChanged(object sender, EventArgs e)
        {
            // On showing and on hiding, the controls take the generator's values again, so
            // changes that were not applied before the dialog was closed are discarded, and
            // the main window's Apply does not send them.
            m_Generator.DisplaySpecificSettings(new[] {
                FrameGeneratorParameter.CommonInterferenceEnable,
                FrameGeneratorParameter.CommonInterferenceAmplitude,
                FrameGeneratorParameter.CommonInterferenceFrequency,
                FrameGeneratorParameter.DifferentialInterferenceEnable,
                FrameGeneratorParameter.DifferentialInterferenceAmplitude,
                FrameGeneratorParameter.DifferentialInterferenceFrequency });
        }

        /// <summary>
        /// Hides rather than closes, so the same instance, its DisplayRequest subscription and its
        /// handle remain for the next showing. The designer also makes this the CancelButton, so
        /// Escape does the same.
        /// </summary>
        private void CloseButton_Click(object sender, EventArgs e)
        {
            Hide();
            if (m_MainFormInst != null)
            {
                m_MainFormInst.Select();
            }
        }

        /// <summary>
        /// Saves the position for every close reason. Only a user close is turned into a hide;
        /// other reasons, such as the application exiting, let the form close.
        /// </summary>
        private void InterferenceSetupDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Store last dialog position to quickly restore later
            Properties.Settings.Default.InterferenceDialogLocation = Location;
            Properties.Settings.Default.Save();
            
            if (e.CloseReason == CloseReason.UserClosing)
            {
                Hide();
                if (m_MainFormInst != null)
                {
                    m_MainFormInst.Select();
                }
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Values handed from the controls to the generator. The doubles are the numbers held by
        /// the VFValue objects of the four value controls.
        /// </summary>
        private struct InterferenceParameters
        {
            public bool   CommonEnable;
            public double CommonAmplitude;
            public double CommonFrequency;
            public bool   DifferentialEnable;
            public double DifferentialAmplitude;
            public double DifferentialFrequency;
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            
            base.Dispose(disposing);
        }
        
        private System.Windows.Forms.GroupBox CommonGroup;
        private System.Windows.Forms.CheckBox CommonEnabled;
        private VFValueTextBox CommonFrequency;
        private VFValueTextBox CommonAmplitude;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Button ApplyButton;
        private System.Windows.Forms.Button CloseButton;
        private System.Windows.Forms.GroupBox DifferentialGroup;
        private System.Windows.Forms.CheckBox DifferentialEnabled;
        private VFValueTextBox DifferentialFrequency;
        private VFValueTextBox DifferentialAmplitude;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel CommonPanel;
        private System.Windows.Forms.Panel DifferentialPanel;
        private System.Windows.Forms.FlowLayoutPanel LayoutPanel;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox NothingAvailableGroupBox;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button ResetButton;

        /// <summary>
        /// Shows help texts after 100 ms and keeps them up for 60 seconds, as set in
        /// InitializeComponent.
        /// </summary>
        internal System.Windows.Forms.ToolTip QuickInfo;

        /// <summary>
        /// Builds the control tree and wires the CheckedChanged, Click, FormClosing and
        /// VisibleChanged handlers. LayoutPanel flows top-down without wrapping, which the height
        /// calculation in ConnectionStatusChanged depends on. The form's Location is both set from
        /// and bound to the saved InterferenceDialogLocation setting.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InterferenceSetupDialog));
            this.CommonGroup = new System.Windows.Forms.GroupBox();
            this.CommonPanel = new System.Windows.Forms.Panel();
            this.CommonFrequency = new TelbeRen.ValiFrame.UserInterface.VFValueTextBox();
            this.CommonAmplitude = new TelbeRen.ValiFrame.UserInterface.VFValueTextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.CommonEnabled = new System.Windows.Forms.CheckBox();
            this.ApplyButton = new System.Windows.Forms.Button();
            this.CloseButton = new System.Windows.Forms.Button();
            this.DifferentialGroup = new System.Windows.Forms.GroupBox();
            this.DifferentialPanel = new System.Windows.Forms.Panel();
            this.DifferentialFrequency = new TelbeRen.ValiFrame.UserInterface.VFValueTextBox();
            this.DifferentialAmplitude = new TelbeRen.ValiFrame.UserInterface.VFValueTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.DifferentialEnabled = new System.Windows.Forms.CheckBox();
            this.QuickInfo = new System.Windows.Forms.ToolTip(this.components);
            this.ResetButton = new System.Windows.Forms.Button();
            this.LayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.NothingAvailableGroupBox = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.CommonGroup.SuspendLayout();
            this.CommonPanel.SuspendLayout();
            this.DifferentialGroup.SuspendLayout();
            this.DifferentialPanel.SuspendLayout();
            this.LayoutPanel.SuspendLayout();
            this.NothingAvailableGroupBox.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // CommonGroup
            // 
            this.CommonGroup.Controls.Add(this.CommonPanel);
            this.CommonGroup.Controls.Add(this.CommonEnabled);
            this.CommonGroup.Location = new System.Drawing.Point(0, 5);
            this.CommonGroup.Margin = new System.Windows.Forms.Padding(0);
            this.CommonGroup.Name = "CommonGroup";
            this.CommonGroup.Size = new System.Drawing.Size(312, 75);
            this.CommonGroup.TabIndex = 0;
            this.CommonGroup.TabStop = false;
            this.CommonGroup.Text = "Co&mmon Mode";
            // 
            // CommonPanel
            // 
            this.CommonPanel.Controls.Add(this.CommonFrequency);
            this.CommonPanel.Controls.Add(this.CommonAmplitude);
            this.CommonPanel.Controls.Add(this.label6);
            this.CommonPanel.Controls.Add(this.label11);
            this.CommonPanel.Location = new System.Drawing.Point(96, 16);
            this.CommonPanel.Name = "CommonPanel";
            this.CommonPanel.Size = new System.Drawing.Size(208, 48);
            this.CommonPanel.TabIndex = 1;
            // 
            // CommonFrequency
            // 
            this.CommonFrequency.Location = new System.Drawing.Point(96, 24);
            this.CommonFrequency.Name = "CommonFrequency";
            this.CommonFrequency.Size = new System.Drawing.Size(112, 20);
            this.CommonFrequency.TabIndex = 3;
            this.QuickInfo.SetToolTip(this.CommonFrequency, "Common mode sinusoidal interference frequency");
            this.CommonFrequency.Value = null;
            // 
            // CommonAmplitude
            // 
            this.CommonAmplitude.Location = new System.Drawing.Point(96, 0);
            this.CommonAmplitude.Name = "CommonAmplitude";
            this.CommonAmplitude.ShowRoundedNumbers = true;
            this.CommonAmplitude.Size = new System.Drawing.Size(112, 20);
            this.CommonAmplitude.TabIndex = 1;
            this.QuickInfo.SetToolTip(this.CommonAmplitude, "Common mode sinusoidal interference amplitude, peak-peak");
            this.CommonAmplitude.Value = null;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(0, 0);
            this.label6.Name = "label6";
            this.label6.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.label6.Size = new System.Drawing.Size(86, 16);
            this.label6.TabIndex = 0;
            this.label6.Text = "Amplitude pk-pk:";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(0, 24);
            this.label11.Name = "label11";
            this.label11.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.label11.Size = new System.Drawing.Size(60, 16);
            this.label11.TabIndex = 2;
            this.label11.Text = "Frequency:";
            // 
            // CommonEnabled
            // 
            this.CommonEnabled.AutoSize = true;
            this.CommonEnabled.Location = new System.Drawing.Point(8, 16);
            this.CommonEnabled.Name = "CommonEnabled";
            this.CommonEnabled.Size = new System.Drawing.Size(65, 17);
            this.CommonEnabled.TabIndex = 0;
            this.CommonEnabled.Text = "Enabled";
            this.QuickInfo.SetToolTip(this.CommonEnabled, "Enable common mode sinusoidal interference");
            this.CommonEnabled.UseVisualStyleBackColor = true;
            this.CommonEnabled.CheckedChanged += new System.EventHandler(this.CommonEnabled_CheckedChanged);
            // 
            // ApplyButton
            // 
            this.ApplyButton.Location = new System.Drawing.Point(0, 8);
            this.ApplyButton.Name = "ApplyButton";
            this.ApplyButton.Size = new System.Drawing.Size(120, 32);
            this.ApplyButton.TabIndex = 0;
            this.ApplyButton.Text = "&Apply";
            this.QuickInfo.SetToolTip(this.ApplyButton, "Apply all interference parameters to the instruments");
            this.ApplyButton.UseVisualStyleBackColor = true;
            this.ApplyButton.Click += new System.EventHandler(this.ApplyButton_Click);
            // 
            // CloseButton
            // 
            this.CloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CloseButton.Location = new System.Drawing.Point(224, 8);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(88, 32);
            this.CloseButton.TabIndex = 2;
            this.CloseButton.Text = "&Close";
            this.QuickInfo.SetToolTip(this.CloseButton, "Close this dialog. Changes which are\r\nnot yet applied will be discarded.");
            this.CloseButton.UseVisualStyleBackColor = true;
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // DifferentialGroup
            // 
            this.DifferentialGroup.Controls.Add(this.DifferentialPanel);
            this.DifferentialGroup.Controls.Add(this.DifferentialEnabled);
            this.DifferentialGroup.Location = new System.Drawing.Point(0, 80);
            this.DifferentialGroup.Margin = new System.Windows.Forms.Padding(0);
            this.DifferentialGroup.Name = "DifferentialGroup";
            this.DifferentialGroup.Size = new System.Drawing.Size(312, 72);
            this.DifferentialGroup.TabIndex = 1;
            this.DifferentialGroup.TabStop = false;
            this.DifferentialGroup.Text = "&Differential Mode";
            // 
            // DifferentialPanel
            // 
            this.DifferentialPanel.Controls.Add(this.DifferentialFrequency);
            this.DifferentialPanel.Controls.Add(this.DifferentialAmplitude);
            this.DifferentialPanel.Controls.Add(this.label1);
            this.DifferentialPanel.Controls.Add(this.label2);
            this.DifferentialPanel.Location = new System.Drawing.Point(96, 16);
            this.DifferentialPanel.Name = "DifferentialPanel";
            this.DifferentialPanel.Size = new System.Drawing.Size(208, 48);
            this.DifferentialPanel.TabIndex = 1;
            // 
            // DifferentialFrequency
            // 
            this.DifferentialFrequency.Location = new System.Drawing.Point(96, 24);
            this.DifferentialFrequency.Name = "DifferentialFrequency";
            this.DifferentialFrequency.ShowRoundedNumbers = true;
            this.DifferentialFrequency.Size = new System.Drawing.Size(112, 20);
            this.DifferentialFrequency.TabIndex = 3;
            this.QuickInfo.SetToolTip(this.DifferentialFrequency, "Differential mode sinusoidal interference frequency");
            this.DifferentialFrequency.Value = null;
            // 
            // DifferentialAmplitude
            // 
            this.DifferentialAmplitude.Location = new System.Drawing.Point(96, 0);
            this.DifferentialAmplitude.Name = "DifferentialAmplitude";
            this.DifferentialAmplitude.ShowRoundedNumbers = true;
            this.DifferentialAmplitude.Size = new System.Drawing.Size(112, 20);
            this.DifferentialAmplitude.TabIndex = 1;
            this.QuickInfo.SetToolTip(this.DifferentialAmplitude, "Differential mode sinusoidal interference amplitude, peak-peak");
            this.DifferentialAmplitude.Value = null;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.label1.Size = new System.Drawing.Size(86, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "Amplitude pk-pk:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(0, 24);
            this.label2.Name = "label2";
            this.label2.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.label2.Size = new System.Drawing.Size(60, 16);
            this.label2.TabIndex = 2;
            this.label2.Text = "Frequency:";
            // 
            // DifferentialEnabled
            // 
            this.DifferentialEnabled.AutoSize = true;
            this.DifferentialEnabled.Location = new System.Drawing.Point(8, 16);
            this.DifferentialEnabled.Name = "DifferentialEnabled";
            this.DifferentialEnabled.Size = new System.Drawing.Size(65, 17);
            this.DifferentialEnabled.TabIndex = 0;
            this.DifferentialEnabled.Text = "Enabled";
            this.QuickInfo.SetToolTip(this.DifferentialEnabled, "Enable differential mode sinusoidal interference");
            this.DifferentialEnabled.UseVisualStyleBackColor = true;
            this.DifferentialEnabled.CheckedChanged += new System.EventHandler(this.DifferentialEnabled_CheckedChanged);
            // 
            // QuickInfo
            // 
            this.QuickInfo.AutoPopDelay = 60000;
            this.QuickInfo.InitialDelay = 100;
            this.QuickInfo.ReshowDelay = 100;
            this.QuickInfo.ShowAlways = true;
            // 
            // ResetButton
            // 
            this.ResetButton.Location = new System.Drawing.Point(128, 8);
            this.ResetButton.Name = "ResetButton";
            this.ResetButton.Size = new System.Drawing.Size(88, 32);
            this.ResetButton.TabIndex = 1;
            this.ResetButton.Text = "&Reset";
            this.QuickInfo.SetToolTip(this.ResetButton, "Reset all interference parameters and apply to the instruments\r\n");
            this.ResetButton.UseVisualStyleBackColor = true;
            this.ResetButton.Click += new System.EventHandler(this.ResetButton_Click);
            // 
            // LayoutPanel
            // 
            this.LayoutPanel.Controls.Add(this.CommonGroup);
            this.LayoutPanel.Controls.Add(this.DifferentialGroup);
            this.LayoutPanel.Controls.Add(this.NothingAvailableGroupBox);
            this.LayoutPanel.Controls.Add(this.panel1);
            this.LayoutPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.LayoutPanel.Location = new System.Drawing.Point(8, 0);
            this.LayoutPanel.Name = "LayoutPanel";
            this.LayoutPanel.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.LayoutPanel.Size = new System.Drawing.Size(320, 336);
            this.LayoutPanel.TabIndex = 0;
            this.LayoutPanel.WrapContents = false;
            // 
            // NothingAvailableGroupBox
            // 
            this.NothingAvailableGroupBox.Controls.Add(this.label7);
            this.NothingAvailableGroupBox.Location = new System.Drawing.Point(0, 152);
            this.NothingAvailableGroupBox.Margin = new System.Windows.Forms.Padding(0);
            this.NothingAvailableGroupBox.Name = "NothingAvailableGroupBox";
            this.NothingAvailableGroupBox.Size = new System.Drawing.Size(312, 61);
            this.NothingAvailableGroupBox.TabIndex = 2;
            this.NothingAvailableGroupBox.TabStop = false;
            this.NothingAvailableGroupBox.Text = "Interference";
            // 
            // label7
            // 
            this.label7.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.label7.Location = new System.Drawing.Point(8, 16);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(296, 40);
            this.label7.TabIndex = 0;
            this.label7.Text = "Interference is not available with your current instrument setup";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.CloseButton);
            this.panel1.Controls.Add(this.ResetButton);
            this.panel1.Controls.Add(this.ApplyButton);
            this.panel1.Location = new System.Drawing.Point(0, 213);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(312, 51);
            this.panel1.TabIndex = 3;
            // 
            // InterferenceSetupDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CloseButton;
            this.ClientSize = new System.Drawing.Size(328, 335);
            this.Controls.Add(this.LayoutPanel);
            this.DataBindings.Add(new System.Windows.Forms.Binding("Location", global::TelbeRen.FrameGeneratorGui.Properties.Settings.Default, "InterferenceDialogLocation", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = global::TelbeRen.FrameGeneratorGui.Properties.Settings.Default.InterferenceDialogLocation;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InterferenceSetupDialog";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Sinusoidal Interferences Setup";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.InterferenceSetupDialog_FormClosing);
            this.VisibleChanged += new System.EventHandler(this.InterferenceSetupDialog_VisibleChanged);
            this.CommonGroup.ResumeLayout(false);
            this.CommonGroup.PerformLayout();
            this.CommonPanel.ResumeLayout(false);
            this.CommonPanel.PerformLayout();
            this.DifferentialGroup.ResumeLayout(false);
            this.DifferentialGroup.PerformLayout();
            this.DifferentialPanel.ResumeLayout(false);
            this.DifferentialPanel.PerformLayout();
            this.LayoutPanel.ResumeLayout(false);
            this.NothingAvailableGroupBox.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}

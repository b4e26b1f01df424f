/*
 * Handles the main window's menu and button actions (saving and loading settings, restoring
 * defaults, connecting, applying, pattern download, manual trigger, expert mode, shutdown) and
 * drives two parallel sets of output voltage controls: the main outputs and the LsGen outputs.
 * Instrument work goes through m_FrameGenerator and is mostly wrapped in RunWithProgressDialog.
 * Each level panel edits the GuiOutputLevels entry in m_Parameters.Levels or
 * m_Parameters.LsGenLevels picked by its channel combo box. Display*VoltageLevels fills the two
 * text boxes, then calls a text box Enter handler, which sets the slider target field and rescales
 * the track bar. Scrolling the track bar writes the value back to the text box, the level object
 * and the hardware.
 */
using System;
using System.Windows.Forms;
using System.Threading;

using TelbeRen.ValiFrame.Base;
using TelbeRen.ValiFrame.Instruments;
using TelbeRen.ValiFrame.Framework.UserInterface;
using TelbeRen.ValiFrame.Instruments.FrameGeneratorGui;


namespace TelbeRen.FrameGeneratorGui
{
    /// <summary>
    /// Main window of the frame generator application.
    /// </summary>
    public partial class MainForm : Form
    {
        #region ApplicationMenu

        /// <summary>
        /// Saves the current settings to a XML file by user selection in a save dialog.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments.</param>
        private void SaveSettingsMenuItem_Click(object sender, System.EventArgs e)
        {
            // Starts true so the save dialog still opens if the delegate never assigns a result;
            // Apply's return value decides whether the current settings are saved.
            bool success = true;

            RunWithProgressDialog("Apply ", delegate()
            {
                success = Apply(false);

            }, ExpertMode);

            // The file dialog is shown only after a successful Apply, so the saved file matches
            // what was just sent to the instruments.
            if (success)
            {
                try
                {
                    // Cancelling the dialog skips the save silently; any exception from the dialog
                    // or from SaveSettings is reported instead of being rethrown.
                    if (SaveSettingsFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        // locally save instrument settings
                        m_FrameGenerator.SaveSettings(SaveSettingsFileDialog.FileName);
                    }
                }
                catch (UnauthorizedAccessException ex)
                {
                    // UnauthorizedAccessException is caught before the general handler so the user
                    // sees a specific message; with the catch order reversed this branch could not
                    // be reached.
                    ErrorDialog.ShowError(this, "Error", "Saving the settings failed: unauthorized access.", ex);
                }
                catch (Exception ex)
                {
                    ErrorDialog.ShowError(this, "Error", "Saving the settings failed.", ex);
                }
            }
        }

        /// <summary>
        /// Loads settings from a XML file by user selection in an open dialog.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments.</param>
        private void LoadSettingsMenuItem_Click(object sender, System.EventArgs e)
        {
            // Set again on every path below; Apply(true) runs only when LoadSettings did not
            // throw.
            bool success;

            // Nothing is loaded or applied when the open dialog is cancelled.
            if (LoadSettingsFileDialog.ShowDialog() == DialogResult.OK)
            {
                success = false;
                // A failed load shows the error and returns without applying, so the instruments
                // keep their previous settings.
                try
                {
                    // locally load instrument settings
                    m_FrameGenerator.LoadSettings(LoadSettingsFileDialog.FileName);
                    success = true;
                }
                catch (Exception ex)
                {
                    success = false;
                    ErrorDialog.ShowError(this, "Error", "Loading settings failed. Please make sure that you selected a valid file and try again.", ex);
                }

                if (success == true)
                {
                    // Apply is called with true here, whereas the Apply menu item and the save
                    // path pass false.
                    RunWithProgressDialog("Apply ", delegate()
                    {
                        success = Apply(true);

                    }, ExpertMode);
                }
            }
        }

        /// <summary>
        /// Close raises FormClosing, so polling shutdown and disconnect in MainForm_FormClosing
        /// also run from this path.
        /// </summary>
        private void ExitMenuItem_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void AboutMenuItem_Click(object sender, System.EventArgs e)
        {
            // The info form is shown modally with this window as owner and gets the application
            // control object it displays.
            InfoForm infoForm = new InfoForm(m_ApplicationControl);
            infoForm.ShowDialog(this);
        }

        private void DefaultSettingsMenuItem_Click(object sender, System.EventArgs e)
        {
            // Without a connection the menu item does nothing, not even the confirmation prompt.
            if (!m_FrameGenerator.Connected)
                return;

            // The reset goes ahead only when the user confirms with OK; Cancel leaves all settings
            // untouched.
            if (Services.UserInteraction.ShowMessage(
                    "All parameters in the " + ProgramInformation.Name + " will now be reset into their default state and applied to the instruments.",
                    "Restore Defaults", UserInteraction.OptionsE.OKCancel, UserInteraction.IconE.Information) == UserInteraction.ResultE.OK)
            {
                // Defaults are restored in three places, in this order: this form, the frame
                // generator and the application control. Only after that are the values shown and
                // sent to the hardware.
                RestoreDefaultSettings();
                m_FrameGenerator.RestoreDefaultSettings();
                m_ApplicationControl.RestoreDefaultSettings();
                // required for expert mode restore default, but here we need to display all settings, because the progress dialog 
                // would cover all controls belonging to non specific settings
                m_FrameGenerator.DisplayAllSettings();
                // reset custom settings (needs a set of settings)
                m_FrameGenerator.DisplayCustomParameters(new FrameGeneratorParameters(FrameGeneratorParameter.DefaultClockTable, ""));

                // Instruments are initialized in a separate progress step (third argument false)
                // before Apply sends the restored defaults.
                RunWithProgressDialog("Reset", delegate()
                {
                    InitializeInstruments();
                }, false);

                // Apply's return value is ignored here, unlike in the save path.
                RunWithProgressDialog("Apply", delegate()
                {
                    Apply(true);
                }, ExpertMode);
            }
        }

        #endregion

        private void CloseButton_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void ConnectMenuItem_Click(object sender, System.EventArgs e)
        {
            // The dialog is modal. Connected and ApplySetting are read only after it closes, and
            // the dialog is disposed once they are read.
            ConnectionDialog connectionDialog = new ConnectionDialog(m_FrameGenerator, m_ApplicationControl);
            // The dialog copies the tooltip active state from this window so its hints behave the
            // same way.
            connectionDialog.QuickInfo.Active = this.QuickInfo.Active;
            connectionDialog.Owner = this;
            connectionDialog.ShowDialog();

            // Initialization runs only when the dialog left a live connection and its ApplySetting
            // flag is set; a cancelled or failed connect skips it.
            if (m_FrameGenerator.Connected && connectionDialog.ApplySetting)
            {
                RunWithProgressDialog("Initialization", delegate()
                {
                    InitializeInstruments();
                }, ExpertMode);
            }
            // Disposed here, after Connected and ApplySetting have been read and the optional
            // initialization has finished.
            connectionDialog.Dispose();
            // Runs whether or not the connection attempt succeeded.
            ResetBERValuesOnInstrument();
        }

        private void DisconnectMenuItem_Click(object sender, System.EventArgs e)
        {
            // The display refresh below runs only after Disconnect returns; if Disconnect throws,
            // the exception leaves this handler.
            m_FrameGenerator.Disconnect();
            // sets all user content fields of the instruments; user input of IP/serial number will be kept
            m_FrameGenerator.DisplaySpecificSettings(new FrameGeneratorParameter[] {FrameGeneratorParameter.InstrumentType});
        }

        private void ApplyMenuItem_Click(object sender, System.EventArgs e)
        {
            // Passes false to Apply, unlike the load and restore paths, which pass true.
            RunWithProgressDialog("Apply ", delegate()
            {
                Apply(false);
            }, ExpertMode);
        }

        private void DownloadPatternMenuItem_Click(object sender, System.EventArgs e)
        {
            // DownloadPattern runs under the same progress dialog and ExpertMode flag as Apply.
            RunWithProgressDialog("Pattern Download", delegate()
            {
                DownloadPattern();
            }, ExpertMode);
        }

        /// <summary>
        /// One button with three actions: connect when disconnected, pattern download when Shift is
        /// held, otherwise Apply. PerformClick runs the menu item's own Click handler, so each path
        /// behaves exactly like the menu.
        /// </summary>
        private void ConnectApplyButton_Click(object sender, System.EventArgs e)
        {
            if (!m_FrameGenerator.Connected)
            {
                ConnectMenuItem.PerformClick();
                return;
            }
            // ModifierKeys is read when the click is handled, so Shift must be held at that
            // moment; it has no effect while disconnected, because the connect branch returns
            // first.
            if ((ModifierKeys & Keys.Shift) != 0)
            {
                DownloadPatternMenuItem.PerformClick();
                return;
            }

            ApplyMenuItem.PerformClick();
        }

        /// <summary>
        /// Handles form closing process.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments.</param>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // save main form position
            Properties.Settings.Default.MainFormLocation = this.Location;
            // The window position is persisted before the polling threads are stopped, so it is
            // saved even if a later step throws.
            Properties.Settings.Default.Save();

            // Each polling thread gets the same shutdown sequence: make sure its abort event
            // exists, signal it, then wait until the thread ends.
            if (m_BerPollingThread != null)
            {
                // Creates the event if it has not been created yet, so Set below never runs on a
                // null reference.
                if (m_AbortErrorRatioPolling == null)
                    m_AbortErrorRatioPolling = new ManualResetEvent(false);
                m_AbortErrorRatioPolling.Set();
                // Busy-waits while pumping window messages with Application.DoEvents, so the UI
                // thread keeps processing messages while the thread finishes; a plain Join would
                // block those messages.
                while (m_BerPollingThread.IsAlive)
                    Application.DoEvents();
            }

            // Same stop-and-wait sequence for the sequencer polling thread.
            if (m_SequencerPollingThread != null)
            {
                if (m_AbortSequencerPolling == null)
                    m_AbortSequencerPolling = new ManualResetEvent(false);
                m_AbortSequencerPolling.Set();
                while (m_SequencerPollingThread.IsAlive)
                    Application.DoEvents();
            }

            // Same stop-and-wait sequence for the output state polling thread; all three have
            // stopped before Disconnect runs.
            if (m_OutputStatePollingThread != null)
            {
                if (m_AbortOutputStatePolling == null)
                    m_AbortOutputStatePolling = new ManualResetEvent(false);
                m_AbortOutputStatePolling.Set();
                while (m_OutputStatePollingThread.IsAlive)
                    Application.DoEvents();
            }

            // disconnect hardware
            try { m_FrameGenerator.Disconnect(); }
            catch { }
        }

        private void ManualTriggerButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The state name from before the break is the baseline for telling whether the
                // sequencer has moved on.
                String globalSequenceState = m_FrameGenerator.GetSequencerStateName(m_FrameGenerator.GetSequencerState());

                // Breaking the loop should move the sequencer to its next state; the loop below
                // checks for that.
                m_FrameGenerator.BreakSequencerLoop();

                // wait not longer than 1 second for finished transition
                DateTime tSetQueryTime = DateTime.Now;
                // Sleeps at least once, then polls every 100 ms until the state name changes or
                // more than one second has passed. Example: if the state changes after 300 ms, the
                // loop exits after about three sleeps.
                do
                {
                    Thread.Sleep(100);
                }
                while (!(DateTime.Now - tSetQueryTime > TimeSpan.FromSeconds(1)) && m_FrameGenerator.GetSequencerStateName(m_FrameGenerator.GetSequencerState()) == globalSequenceState);

                // Read once more after the wait; an unchanged name or an empty name means the
                // transition was not seen, and the sequencer is restarted.
                String updatedGlobalSequenceState = m_FrameGenerator.GetSequencerStateName(m_FrameGenerator.GetSequencerState());
                if (updatedGlobalSequenceState == globalSequenceState || updatedGlobalSequenceState == "") // the state "" is set by the PRBSgenV6 if the state query fails, which can happen if the FPGA is somehow busy, e.g. if there is a pending transition
                {
                    // reactivate sequencer (recover case)
                    m_FrameGenerator.RestartSequencer();
                }
            }
            catch (Exception ex)
            {
                ErrorDialog.ShowError(this, "Error", "Sending the manual-trigger command to the sequencer hardware failed. Please check the instrument connections and try again.", ex);
            }
        }

        private void ExpertModeMenuItem_Click(object sender, EventArgs e)
        {
            // Leaving expert mode asks for confirmation first, and Cancel keeps expert mode on;
            // entering it needs no confirmation.
            if (ExpertMode == true) // leaving expert mode
            {
                if (Services.UserInteraction.ShowMessage(
                              "You are leaving Expert Mode. Expert Mode settings will be reset into their default state.",
                              "Leave Expert Mode", UserInteraction.OptionsE.OKCancel, UserInteraction.IconE.Warning) == UserInteraction.ResultE.OK)
                {
                    // The mode is switched by sending a custom parameter whose value is the bool's
                    // string form, "False" here.
                    m_FrameGenerator.DisplayCustomParameters(new FrameGeneratorParameters(FrameGeneratorParameter.ExpertMode, false.ToString()));
                }
            }
            else
            {
                // Same mechanism with "True".
                m_FrameGenerator.DisplayCustomParameters(new FrameGeneratorParameters(FrameGeneratorParameter.ExpertMode, true.ToString()));
            }
        }

        private void SetPatternPathMenuItem_Click(object sender, System.EventArgs e)
        {
            // DownloadPattern writes the pattern files into this folder at each download.
            string folder = SelectFolder("Folder the pattern files are written to at each pattern download", m_PatternPath);
            // A null from SelectFolder keeps the current pattern path unchanged.
            if (folder != null)
            {
                m_PatternPath = folder;
            }
        }

        #region Classlevel Declarations

        // links slider target to text box
        private LevelSliderTargetE m_LevelSliderTarget = LevelSliderTargetE.High;
        /// <summary>
        /// Separate slider target for the LsGen panel, so the two panels keep independent slider
        /// state; both start on High.
        /// </summary>
        private LevelSliderTargetE m_LsGenLevelSliderTarget = LevelSliderTargetE.High;
        #endregion

        #region Voltage Levels

        /// <summary>
        /// Sets the track bar range and position for the current slider target. The track bar works
        /// in integer millivolts, so volts are multiplied by 1000 on the way in and divided by 1000
        /// on the way out.
        /// </summary>
        private void InitLevelsScrollBar()
        {
            // An empty level table means there is no selected level to read, so nothing is
            // touched.
            if (m_Parameters.Levels.Count == 0)
                return;

            GuiOutputLevels outputLevels = SelectedOutputLevel;
            double selectedLevel = 0;

            // In high/low mode each single-ended level bounds the other. The high slider cannot go
            // below the current low level, and the low slider cannot go above the current high
            // level. Differential amplitude spans 0 to 1 V and offset spans −1 to +1 V.
            switch (m_LevelSliderTarget)
            {
                case LevelSliderTargetE.High:
                    VoltageTrackBar.Maximum = 1000;
                    // Example: a low level of 0.2 V gives Minimum 200 and Maximum 1000, so the
                    // high level can be set between 0.2 V and 1.0 V.
                    VoltageTrackBar.Minimum = (int)(Math.Round(outputLevels.SingleEndedLowLevel * 1000));
                    selectedLevel = HighLevelTextBox.Value.Value;
                    break;
                case LevelSliderTargetE.Low:
                    // Example: a high level of 0.8 V gives Maximum 800 and Minimum −1000.
                    VoltageTrackBar.Maximum = (int)(Math.Round(outputLevels.SingleEndedHighLevel * 1000));
                    VoltageTrackBar.Minimum = -1000;
                    selectedLevel = LowLevelTextBox.Value.Value;
                    break;
                case LevelSliderTargetE.DiffAmpl:
                    // In amplitude/offset mode the upper text box holds the differential
                    // amplitude, so the value is read from HighLevelTextBox.
                    VoltageTrackBar.Maximum = 1000;
                    VoltageTrackBar.Minimum = 0;
                    selectedLevel = HighLevelTextBox.Value.Value;
                    break;
                case LevelSliderTargetE.Offset:
                    VoltageTrackBar.Maximum = 1000;
                    VoltageTrackBar.Minimum = -1000;
                    selectedLevel = LowLevelTextBox.Value.Value;
                    break;
            }

            // The end labels show the range bounds converted back to volts, e.g. 1000 becomes 1 V.
            VFValue scrollBarTopValue = new VFValue((((double)(VoltageTrackBar.Maximum)) / 1000), UnitType.Volt, false);
            VFValue scrollBarBottomValue = new VFValue((((double)(VoltageTrackBar.Minimum)) / 1000), UnitType.Volt, false);
            VoltageTopLabel.Text = scrollBarTopValue.ToString();
            VoltageBottomLabel.Text = scrollBarBottomValue.ToString();
            // The text box value is clamped into the range because setting TrackBar.Value outside
            // Minimum..Maximum throws. Example: 1.25 V gives 1250, which is shown as 1000.
            int sliderPos = (int)Math.Round(selectedLevel * 1000);
            if (sliderPos < VoltageTrackBar.Minimum)
                sliderPos = VoltageTrackBar.Minimum;
            if (sliderPos > VoltageTrackBar.Maximum)
                sliderPos = VoltageTrackBar.Maximum;
            VoltageTrackBar.Value = sliderPos;
        }

        /// <summary>
        /// LsGen copy of InitLevelsScrollBar with the same scaling, bounds and clamping, applied to
        /// the LsGen controls and m_LsGenLevelSliderTarget.
        /// </summary>
        private void InitLsGenLevelsScrollBar()
        {
            if (m_Parameters.LsGenLevels.Count == 0)
                return;

            GuiOutputLevels outputLevels = LsGenSelectedOutputLevel;
            double selectedLevel = 0;

            switch (m_LsGenLevelSliderTarget)
            {
                case LevelSliderTargetE.High:
                    LsGenVoltageTrackBar.Maximum = 1000;
                    LsGenVoltageTrackBar.Minimum = (int)(Math.Round(outputLevels.SingleEndedLowLevel * 1000));
                    selectedLevel = LsGenHighLevelTextBox.Value.Value;
                    break;
                case LevelSliderTargetE.Low:
                    LsGenVoltageTrackBar.Maximum = (int)(Math.Round(outputLevels.SingleEndedHighLevel * 1000));
                    LsGenVoltageTrackBar.Minimum = -1000;
                    selectedLevel = LsGenLowLevelTextBox.Value.Value;
                    break;
                case LevelSliderTargetE.DiffAmpl:
                    LsGenVoltageTrackBar.Maximum = 1000;
                    LsGenVoltageTrackBar.Minimum = 0;
                    selectedLevel = LsGenHighLevelTextBox.Value.Value;
                    break;
                case LevelSliderTargetE.Offset:
                    LsGenVoltageTrackBar.Maximum = 1000;
                    LsGenVoltageTrackBar.Minimum = -1000;
                    selectedLevel = LsGenLowLevelTextBox.Value.Value;
                    break;
            }

            VFValue scrollBarTopValue = new VFValue((((double)(LsGenVoltageTrackBar.Maximum)) / 1000), UnitType.Volt, false);
            VFValue scrollBarBottomValue = new VFValue((((double)(LsGenVoltageTrackBar.Minimum)) / 1000), UnitType.Volt, false);
            LsGenVoltageTopLabel.Text = scrollBarTopValue.ToString();
            LsGenVoltageBottomLabel.Text = scrollBarBottomValue.ToString();
            int sliderPos = (int)Math.Round(selectedLevel * 1000);
            if (sliderPos < LsGenVoltageTrackBar.Minimum)
                sliderPos = LsGenVoltageTrackBar.Minimum;
            if (sliderPos > LsGenVoltageTrackBar.Maximum)
                sliderPos = LsGenVoltageTrackBar.Maximum;
            LsGenVoltageTrackBar.Value = sliderPos;
        }

        /// <summary>
        /// Loads the selected channel's levels into the two text boxes, in the representation
        /// chosen by the radio button. Then it calls an Enter handler so that the slider target and
        /// range match the new mode.
        /// </summary>
        private void DisplayVoltageLevels()
        {
            if (m_Parameters.Levels.Count == 0)
                return;

            GuiOutputLevels level = SelectedOutputLevel;
            // Checked means single-ended high/low values; otherwise the same boxes show
            // differential amplitude and offset.
            if (HighLowLevelRadioButton.Checked)
            {
                HighLevelTextBox.Value.Value = level.SingleEndedHighLevel;
                LowLevelTextBox.Value.Value = level.SingleEndedLowLevel;
                HighLevelLabel.Text = LevelScrollBarLabel.Text = "High Level:";
                LowLevelLabel.Text = "Low Level:";
            }
            else
            {
                HighLevelTextBox.Value.Value = level.DifferentialAmplitude;
                LowLevelTextBox.Value.Value = level.Offset;
                HighLevelLabel.Text = LevelScrollBarLabel.Text = "Diff. Ampl.:";
                LowLevelLabel.Text = "Offset:";
            }

            SetEqualizationVoltageHint();

            // Keeps the slider on the same text box after a mode switch. Example: target High with
            // the radio button now set to amplitude/offset makes HighLevelTextBox_Enter choose
            // DiffAmpl.
            if (m_LevelSliderTarget == LevelSliderTargetE.High || m_LevelSliderTarget == LevelSliderTargetE.DiffAmpl)
                HighLevelTextBox_Enter(this, new EventArgs());
            else
                LowLevelTextBox_Enter(this, new EventArgs());
        }

        /// <summary>
        /// LsGen copy of DisplayVoltageLevels; unlike the main panel it does not refresh an
        /// equalization hint.
        /// </summary>
        private void DisplayLsGenVoltageLevels()
        {
            if (m_Parameters.LsGenLevels.Count == 0)
                return;

            GuiOutputLevels level = LsGenSelectedOutputLevel;
            if (LsGenHighLowLevelRadioButton.Checked)
            {
                LsGenHighLevelTextBox.Value.Value = level.SingleEndedHighLevel;
                LsGenLowLevelTextBox.Value.Value = level.SingleEndedLowLevel;
                LsGenHighLevelLabel.Text = LsGenLevelScrollBarLabel.Text = "High Level:";
                LsGenLowLevelLabel.Text = "Low Level:";
            }
            else
            {
                LsGenHighLevelTextBox.Value.Value = level.DifferentialAmplitude;
                LsGenLowLevelTextBox.Value.Value = level.Offset;
                LsGenHighLevelLabel.Text = LsGenLevelScrollBarLabel.Text = "Diff. Ampl.:";
                LsGenLowLevelLabel.Text = "Offset:";
            }

            if (m_LsGenLevelSliderTarget == LevelSliderTargetE.High || m_LsGenLevelSliderTarget == LevelSliderTargetE.DiffAmpl)
                LsGenHighLevelTextBox_Enter(this, new EventArgs());
            else
                LsGenLowLevelTextBox_Enter(this, new EventArgs());
        }

        /// <summary>
        /// Parses the channel combo box and stores the selected data channel.
        /// </summary>
        private FrameGeneratorChannel SelectedOutputChannel
        {
            // Normalizes the combo text so it parses as an enum name: "Ref. Clock" becomes
            // "RefClock", and both "Data" and "Data." become "Data", which is mapped to Data0.
            get
            {
                // Combobox contains entries "Data0", "Data1", "Data", "Data.", "Ref. Clock". Remove blank and dot.
                string input = LevelChannelComboBox.Text.Replace(" ", "").Replace(".", "");
                if (input == "Data")
                    input = "Data0";

                FrameGeneratorChannel channel;
                // Any text that does not parse falls back to Data0 when there is a single data
                // output, and to Data1 otherwise.
                if (!VFUtilities.TryParseEnum(input, out channel))
                {
                    if (m_OutputCaps.DataOutputCount == 1)
                        channel = FrameGeneratorChannel.Data0;
                    else
                        channel = FrameGeneratorChannel.Data1;
                }

                return channel;
            }
            // Inverse of the getter: RefClock is written as "Ref. Clock", and Data0 is written as
            // "Data" when there is only one data output; any other channel uses its enum name.
            set
            {
                if (value == FrameGeneratorChannel.RefClock)
                    LevelChannelComboBox.Text = "Ref. Clock";
                else if (m_OutputCaps.DataOutputCount == 1 && value == FrameGeneratorChannel.Data0)
                    LevelChannelComboBox.Text = "Data";
                else
                    LevelChannelComboBox.Text = value.ToString();
            }
        }

        /// <summary>
        /// Parses the channel combo box and stores the selected data channel.
        /// </summary>
        private FrameGeneratorChannel LsGenSelectedOutputChannel
        {
            // LsGen copy of SelectedOutputChannel; its parse fallback depends on
            // LsGenDataOutputCount instead of DataOutputCount.
            get
            {
                // Combobox contains entries "Data0", "Data1", "Data", "Data.", "Ref. Clock". Remove blank and dot.
                string input = LsGenLevelChannelComboBox.Text.Replace(" ", "").Replace(".", "");
                if (input == "Data")
                    input = "Data0";

                FrameGeneratorChannel channel;
                if (!VFUtilities.TryParseEnum(input, out channel))
                {
                    if (m_OutputCaps.LsGenDataOutputCount == 1)
                        channel = FrameGeneratorChannel.Data0;
                    else
                        channel = FrameGeneratorChannel.Data1;
                }

                return channel;
            }
            // Same text mapping as the main setter, again keyed on LsGenDataOutputCount.
            set
            {
                if (value == FrameGeneratorChannel.RefClock)
                    LsGenLevelChannelComboBox.Text = "Ref. Clock";
                else if (m_OutputCaps.LsGenDataOutputCount == 1 && value == FrameGeneratorChannel.Data0)
                    LsGenLevelChannelComboBox.Text = "Data";
                else
                    LsGenLevelChannelComboBox.Text = value.ToString();
            }
        }

        /// <summary>
        /// Gets the output levels of the currently selected GUI combo box channel.
        /// </summary>
        /// <returns>Output levels instance at the selected channel.</returns>
        private GuiOutputLevels SelectedOutputLevel
        {
            // Looks up the levels by the channel parsed from the combo box on every access, so
            // changing the combo selection changes which object this returns.
            get
            {
                return m_Parameters.Levels[this.SelectedOutputChannel];
            }
        }

        /// <summary>
        /// Gets the output levels of the currently selected GUI combo box channel.
        /// </summary>
        /// <returns>Output levels instance at the selected channel.</returns>
        private GuiOutputLevels LsGenSelectedOutputLevel
        {
            get
            {
                return m_Parameters.LsGenLevels[this.LsGenSelectedOutputChannel];
            }
        }

        /// <summary>
        /// Checks whether the level table has an entry for the channel, so callers can avoid
        /// looking up a channel that is not there.
        /// </summary>
        private bool IsOutputChannelDefined(FrameGeneratorChannel channel)
        {
            return m_Parameters.Levels.ContainsKey(channel);
        }

        private bool IsLsGenOutputChannelDefined(FrameGeneratorChannel channel)
        {
            return m_Parameters.LsGenLevels.ContainsKey(channel);
        }

        /// <summary>
        /// Checks if the data channel requested currenty is displayed in the channel combo box. If yes,
        /// displays the respective equalization value in the according label.
        /// </summary>
        private void SetEqualizationVoltageHint()
        {
            // For a non-data selection such as the reference clock, the hint uses a data channel
            // instead: Data1 when there are several data outputs, Data0 when there is one.
            FrameGeneratorChannel channel = SelectedOutputChannel;
            if (!channel.ToString().StartsWith("Data"))
            {
                if (m_OutputCaps.DataOutputCount > 1)
                    channel = FrameGeneratorChannel.Data1;
                else
                    channel = FrameGeneratorChannel.Data0;
            }
            // The equalization panel is updated only if the chosen data channel has a level entry;
            // otherwise it keeps whatever it showed before.
            if (this.IsOutputChannelDefined(channel))
            {
                EqPanel.DifferentialVoltage = m_Parameters.Levels[channel].DifferentialAmplitude;
                EqPanel.Display();
            }
        }

        /// <summary>
        /// Switching representation reloads the text boxes and retargets the slider.
        /// </summary>
        private void HighLowLevelRadioButton_CheckedChanged(object sender, System.EventArgs e)
        {
            DisplayVoltageLevels();
        }

        private void LsGenHighLowLevelRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            DisplayLsGenVoltageLevels();
        }

        /// <summary>
        /// Entering the upper text box points the slider at high level or differential amplitude,
        /// depending on the mode, and rescales the track bar.
        /// </summary>
        private void HighLevelTextBox_Enter(object sender, EventArgs e)
        {
            if (HighLowLevelRadioButton.Checked)
            {
                LevelScrollBarLabel.Text = "High Level:";
                m_LevelSliderTarget = LevelSliderTargetE.High;
            }
            else
            {
                LevelScrollBarLabel.Text = "Diff. Ampl.:";
                m_LevelSliderTarget = LevelSliderTargetE.DiffAmpl;
            }
            InitLevelsScrollBar();
        }

        /// <summary>
        /// LsGen copy of HighLevelTextBox_Enter.
        /// </summary>
        private void LsGenHighLevelTextBox_Enter(object sender, EventArgs e)
        {
            if (LsGenHighLowLevelRadioButton.Checked)
            {
                LsGenLevelScrollBarLabel.Text = "High Level:";
                m_LsGenLevelSliderTarget = LevelSliderTargetE.High;
            }
            else
            {
                LsGenLevelScrollBarLabel.Text = "Diff. Ampl.:";
                m_LsGenLevelSliderTarget = LevelSliderTargetE.DiffAmpl;
            }
            InitLsGenLevelsScrollBar();
        }

        /// <summary>
        /// Entering the lower text box points the slider at low level or offset and rescales the
        /// track bar.
        /// </summary>
        private void LowLevelTextBox_Enter(object sender, EventArgs e)
        {
            if (HighLowLevelRadioButton.Checked)
            {
                LevelScrollBarLabel.Text = "Low Level:";
                m_LevelSliderTarget = LevelSliderTargetE.Low;
            }
            else
            {
                LevelScrollBarLabel.Text = "Offset:";
                m_LevelSliderTarget = LevelSliderTargetE.Offset;
            }
            InitLevelsScrollBar();
        }

        /// <summary>
        /// LsGen copy of LowLevelTextBox_Enter.
        /// </summary>
        private void LsGenLowLevelTextBox_Enter(object sender, EventArgs e)
        {
            if (LsGenHighLowLevelRadioButton.Checked)
            {
                LsGenLevelScrollBarLabel.Text = "Low Level:";
                m_LsGenLevelSliderTarget = LevelSliderTargetE.Low;
            }
            else
            {
                LsGenLevelScrollBarLabel.Text = "Offset:";
                m_LsGenLevelSliderTarget = LevelSliderTargetE.Offset;
            }
            InitLsGenLevelsScrollBar();
        }

        /// <summary>
        /// Applies the slider position live while it moves: converts millivolts to volts, updates
        /// the matching text box and level property, refreshes the equalization hint, then writes
        /// to hardware.
        /// </summary>
        private void VoltageTrackBar_Scroll(object sender, System.EventArgs e)
        {
            if (m_Parameters.Levels.Count == 0)
                return;

            // Dividing by 1000.0 gives a fractional result; with integer division by 1000, 750
            // would become 0 instead of 0.75 V.
            double selectedLevel = VoltageTrackBar.Value / 1000.0;

            // The slider target decides both which text box and which level property get the
            // value; high and differential amplitude share the upper box, low and offset share the
            // lower one.
            switch (m_LevelSliderTarget)
            {
                case LevelSliderTargetE.High:
                    HighLevelTextBox.Value.Value = selectedLevel;
                    SelectedOutputLevel.SingleEndedHighLevel = selectedLevel;
                    break;
                case LevelSliderTargetE.DiffAmpl:
                    HighLevelTextBox.Value.Value = selectedLevel;
                    SelectedOutputLevel.DifferentialAmplitude = selectedLevel;
                    break;
                case LevelSliderTargetE.Low:
                    LowLevelTextBox.Value.Value = selectedLevel;
                    SelectedOutputLevel.SingleEndedLowLevel = selectedLevel;
                    break;
                case LevelSliderTargetE.Offset:
                    LowLevelTextBox.Value.Value = selectedLevel;
                    SelectedOutputLevel.Offset = selectedLevel;
                    break;
            }

            SetEqualizationVoltageHint();

            try
            {
                // When ForceAmplitudeCheckBox is checked, scrolling only changes the displayed and
                // stored values, and nothing is sent to the hardware.
                if (!ForceAmplitudeCheckBox.Checked)
                {
                    // A collection level is written through ApplyLevels; a single level is written
                    // for just the selected channel, and outputs are enabled afterwards.
                    if (SelectedOutputLevel.IsCollection)
                        ApplyLevels();
                    else
                        m_FrameGenerator.SetLevels(SelectedOutputChannel, SelectedOutputLevel.OutputLevels, true);

                    m_FrameGenerator.EnableOutputs(true);
                }
            }
            catch (Exception exc)
            {
                ErrorDialog.ShowError(this, "Error", "Applying voltage level to hardware failed. Last working parameter set is restored. " +
                                               "Please check your inputs and the instrument connections and try again.", exc);
            }
        }

        /// <summary>
        /// LsGen copy of VoltageTrackBar_Scroll. Unlike the main slider it has no force-amplitude
        /// check and no equalization hint, so each scroll step is written to the hardware.
        /// </summary>
        private void LsGenVoltageTrackBar_Scroll(object sender, EventArgs e)
        {
            if (m_Parameters.LsGenLevels.Count == 0)
                return;

            double selectedLevel = LsGenVoltageTrackBar.Value / 1000.0;

            switch (m_LsGenLevelSliderTarget)
            {
                case LevelSliderTargetE.High:
                    LsGenHighLevelTextBox.Value.Value = selectedLevel;
                    LsGenSelectedOutputLevel.SingleEndedHighLevel = selectedLevel;
                    break;
                case LevelSliderTargetE.DiffAmpl:
                    LsGenHighLevelTextBox.Value.Value = selectedLevel;
                    LsGenSelectedOutputLevel.DifferentialAmplitude = selectedLevel;
                    break;
                case LevelSliderTargetE.Low:
                    LsGenLowLevelTextBox.Value.Value = selectedLevel;
                    LsGenSelectedOutputLevel.SingleEndedLowLevel = selectedLevel;
                    break;
                case LevelSliderTargetE.Offset:
                    LsGenLowLevelTextBox.Value.Value = selectedLevel;
                    LsGenSelectedOutputLevel.Offset = selectedLevel;
                    break;
            }

            try
            {
                if (LsGenSelectedOutputLevel.IsCollection)
                    ApplyLsGenLevels();
                else
                    m_FrameGenerator.SetLsGenLevels(LsGenSelectedOutputChannel, LsGenSelectedOutputLevel.OutputLevels, true);
                m_FrameGenerator.EnableLsGenOutputs(true);
            }
            catch (Exception exc)
            {
                ErrorDialog.ShowError(this, "Error", "Applying voltage level to hardware failed. Last working parameter set is restored. " +
                                               "Please check your inputs and the instrument connections and try again.", exc);
            }
        }

        /// <summary>
        /// Applies levels first and equalization second, within one progress dialog.
        /// </summary>
        private void ApplyLevelsButton_Click(object sender, EventArgs e)
        {
            RunWithProgressDialog("Apply Levels", delegate()
            {
                ApplyLevels();
                ApplyEqualization();
            }, false);
        }

        /// <summary>
        /// The LsGen panel applies only its levels; it has no equalization step.
        /// </summary>
        private void LsGenApplyLevelsButton_Click(object sender, EventArgs e)
        {
            RunWithProgressDialog("Apply Levels", delegate()
            {
                ApplyLsGenLevels();
            }, false);
        }

        /// <summary>
        /// On a channel change the text boxes and termination mode are reloaded from that channel's
        /// entry; the guard avoids lookups into an empty table.
        /// </summary>
        private void ChannelComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_Parameters.Levels.Count == 0)
                return;

            DisplayVoltageLevels();
            DisplayTerminationMode();
            SelectedOutputLevel.AlignContainedLevels();
        }

        /// <summary>
        /// LsGen copy of ChannelComboBox_SelectedIndexChanged.
        /// </summary>
        private void LsGenChannelComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_Parameters.LsGenLevels.Count == 0)
                return;

            DisplayLsGenVoltageLevels();
            DisplayLsGenTerminationMode();
            LsGenSelectedOutputLevel.AlignContainedLevels();
        }

        /// <summary>
        /// Configures the termination mode combo box to display value of the selected channel.
        /// </summary>
        private void DisplayTerminationMode()
        {
            // check if settings for respective channel are contained in level definition
            if (SelectedOutputLevel.Terminated == null || SelectedOutputLevel.Terminated == true && SelectedOutputLevel.HasTerminationVoltage == null)
            {
                // The termination combo is cleared when Terminated is null, or when Terminated is
                // true but HasTerminationVoltage is null; since && binds before ||, that is the
                // condition tested above.
                TerminationModeComboBox.SelectedIndex = -1;
                return;
            }
            // Terminated with a termination voltage maps to unterminatedGNDTermination50 only when
            // the frame generator uses 50 Ω to GND termination; any other terminated case maps to
            // floating, and not terminated maps to unterminated.
            if (SelectedOutputLevel.Terminated == true)
            {
                if (SelectedOutputLevel.HasTerminationVoltage == true && m_FrameGenerator.Use50OhmToGNDTermination)
                    m_TerminationMode.Value = TerminationModeE.unterminatedGNDTermination50;
                else
                    m_TerminationMode.Value = TerminationModeE.floating;
            }
            else
                m_TerminationMode.Value = TerminationModeE.unterminated;
        }

        /// <summary>
        /// Configures the termination mode combo box to display value of the selected channel.
        /// </summary>
        private void DisplayLsGenTerminationMode()
        {
            // check if settings for respective channel are contained in level definition
            if (LsGenSelectedOutputLevel.Terminated == null || LsGenSelectedOutputLevel.Terminated == true && LsGenSelectedOutputLevel.HasTerminationVoltage == null)
            {
                // LsGen copy of the termination display: the same null checks clear the combo, and
                // the mapping below uses the same rules.
                LsGenTerminationModeComboBox.SelectedIndex = -1;
                return;
            }
            if (LsGenSelectedOutputLevel.Terminated == true)
            {
                if (LsGenSelectedOutputLevel.HasTerminationVoltage == true && m_FrameGenerator.Use50OhmToGNDTermination)
                    m_LsGenTerminationMode.Value = TerminationModeE.unterminatedGNDTermination50;
                else
                    m_LsGenTerminationMode.Value = TerminationModeE.floating;
            }
            else
                m_LsGenTerminationMode.Value = TerminationModeE.unterminated;
        }

        #endregion
    }
}

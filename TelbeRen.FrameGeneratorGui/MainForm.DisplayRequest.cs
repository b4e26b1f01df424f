/*
 * Refreshes the main form when the frame generator reports changed parameters. A keyed parameter
 * set arrives and is moved onto the UI thread. Each group of keys it contains refreshes only the
 * labels, panels and cached m_Parameters values that depend on it, mostly by reading current
 * values back from m_FrameGenerator. The received-frames, ratio-mode, validation and connection
 * keys are handled on every request, while the remaining groups are skipped whenever
 * m_RequestedDisplayInternally is set. Helper methods rebuild the termination choices,
 * level-channel lists, voltage-level tabs and per-channel output levels from m_FrameGenerator and
 * m_OutputCaps, and start or stop a background output-state polling thread.
 */
using TelbeRen.ValiFrame.Base;
using TelbeRen.ValiFrame.Instruments;
using TelbeRen.ValiFrame.UserInterface;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace TelbeRen.FrameGeneratorGui
{
    public partial class MainForm : Form
    {
        #region "---Form Loading Related Functions---"
        /// <summary>
        /// Most sections test only whether a key is present and then reread the live value from
        /// m_FrameGenerator. The values carried in parameters are parsed only for DeEmphasis,
        /// Preshoot, ExpertMode and the two interference keys.
        /// </summary>
        private void FrameGenerator_DisplayRequest(FrameGeneratorParameters parameters)
        {
            // When raised off the UI thread, the method calls itself again through Invoke, which
            // blocks the caller until the form has run it. The return stops the body from also
            // running on the calling thread.
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)delegate {
                    FrameGenerator_DisplayRequest(parameters);
                });
                return;
            }

            if (parameters.ContainsKey(FrameGeneratorParameter.ReceivedFrames))
            {
                ReceivedTextBox.Text = "0"; // When a new frame is loaded to generator, reset ReceivedTextBox.
            }

            if (parameters.ContainsKey(FrameGeneratorParameter.RatioMode))
            {
                ReadErrorRatioMode();
            }

            if (parameters.ContainsKey(FrameGeneratorParameter.ValidationStatus))
            {
                // A validation status change reruns Apply(false) under a progress dialog, with
                // ExpertMode passed as the dialog's third argument.
                RunWithProgressDialog("Apply ", () => Apply(false), ExpertMode);
            }
            
            if (parameters.ContainsKey(FrameGeneratorParameter.ConnectionStatus))
            {
                ConnectionStatusChanged();
            }

            // Control the flag and if not the formload DisplayRequest returns.
            if (m_RequestedDisplayInternally)
            {
                return;
            }

            #region Updating Output Levels

            // Each output-level key triggers OutputLevelChanged for the channel named in its
            // branch, and the LsGen keys below do the same through LsGenOutputLevelChanged.
            if (parameters.ContainsKey(FrameGeneratorParameter.OutputDataAVoltageHigh))
            {
                OutputLevelChanged(FrameGeneratorChannel.RefClock);
            }
            if (parameters.ContainsKey(FrameGeneratorParameter.OutputDataAVoltageLow))
            {
                OutputLevelChanged(FrameGeneratorChannel.Data0);
            }
            if (parameters.ContainsKey(FrameGeneratorParameter.OutputDataBVoltageHigh))
            {
                OutputLevelChanged(FrameGeneratorChannel.Data1);
            }
            if (parameters.ContainsKey(FrameGeneratorParameter.OutputDataBVoltageLow))
            {
                OutputLevelChanged(FrameGeneratorChannel.Data2);
            }
            if (parameters.ContainsKey(FrameGeneratorParameter.OutputDataCVoltageHigh))
            {
                OutputLevelChanged(FrameGeneratorChannel.Data3);
            }

            if (parameters.ContainsKey(FrameGeneratorParameter.LsGenOutputDataAVoltageHigh))
            {
                LsGenOutputLevelChanged(FrameGeneratorChannel.RefClock);
            }
            if (parameters.ContainsKey(FrameGeneratorParameter.LsGenOutputDataAVoltageLow))
            {
                LsGenOutputLevelChanged(FrameGeneratorChannel.Data0);
            }
            if (parameters.ContainsKey(FrameGeneratorParameter.LsGenOutputDataBVoltageHigh))
            {
                LsGenOutputLevelChanged(FrameGeneratorChannel.Data1);
            }
            if (parameters.ContainsKey(FrameGeneratorParameter.LsGenOutputDataBVoltageLow))
            {
                LsGenOutputLevelChanged(FrameGeneratorChannel.Data2);
            }
            if (parameters.ContainsKey(FrameGeneratorParameter.LsGenOutputDataCVoltageHigh))
            {
                LsGenOutputLevelChanged(FrameGeneratorChannel.Data3);
            }
            #endregion

            #region Updating Equalization Panel

            if (parameters.ContainsKey(FrameGeneratorParameter.DeEmphasis) ||
                parameters.ContainsKey(FrameGeneratorParameter.Preshoot))
            {
                if (parameters.ContainsKey(FrameGeneratorParameter.DeEmphasis))
                {
                    // double.Parse uses the current culture and throws on a malformed string; a
                    // value such as "3.5" becomes 3.5. The chained assignment stores it in both
                    // m_Parameters and EqPanel.
                    EqPanel.DeEmphasis = m_Parameters.DeEmphasis = double.Parse(parameters[FrameGeneratorParameter.DeEmphasis]);
                }
                if (parameters.ContainsKey(FrameGeneratorParameter.Preshoot))
                {
                    EqPanel.Preshoot = m_Parameters.PreShoot = double.Parse(parameters[FrameGeneratorParameter.Preshoot]);
                }
                // Display runs once, after either or both values have been set, so a request that
                // carries both keys redraws the panel only once.
                EqPanel.Display();
            }
            #endregion

            #region Updating Jitter Status
            // Any jitter-related key triggers a full recount over all sources rather than a read
            // of the one changed value.
            if (parameters.ContainsKey(FrameGeneratorParameter.RjOn) ||
                parameters.ContainsKey(FrameGeneratorParameter.DjOn) ||
                parameters.ContainsKey(FrameGeneratorParameter.ReversePositionEnabled) ||
                parameters.ContainsKey(FrameGeneratorParameter.PerformPreProcessing) ||
                parameters.ContainsKey(FrameGeneratorParameter.SjOn) ||
                parameters.ContainsKey(FrameGeneratorParameter.PjOn))
            {
                var jitterSources = m_FrameGenerator.GetJitterSourcesCopy();

                var isJitterActive = false;
                // The loop stops at the first enabled source. The label shows "on" if any source
                // is enabled and "off" if none are or the list is empty.
                foreach (var source in jitterSources)
                {
                    if (source.Enabled)
                    {
                        isJitterActive = true;
                        break;
                    }
                }
                JitterIsActiveLabel.Text = isJitterActive ? "on" : "off";
            }
            #endregion
            
            #region Updating Expert Mode
            if (parameters.ContainsKey(FrameGeneratorParameter.ExpertMode))
            {
                // bool.Parse accepts "true" or "false" in any letter case and throws on anything
                // else. The parsed value is copied into three places so that the property, the
                // menu check mark and the field stay in step.
                ExpertMode = bool.Parse(parameters[FrameGeneratorParameter.ExpertMode]);
                ExpertModeMenuItem.Checked = ExpertMode;
                m_ExpertModeEnabled = ExpertMode;
            }
            #endregion
            
            #region Updating Interference Status
            if (parameters.ContainsKey(FrameGeneratorParameter.CommonInterference))
            {
                // The flags are fields, so they outlast a single request. A request that carries
                // only one interference key is still combined with the last known value of the
                // other.
                m_CommonInterferenceOn = bool.Parse(parameters[FrameGeneratorParameter.CommonInterference]);
            }
            if (parameters.ContainsKey(FrameGeneratorParameter.DifferentialInterference))
            {
                m_DifferentialInterferenceOn = bool.Parse(parameters[FrameGeneratorParameter.DifferentialInterference]);
            }

            if (parameters.ContainsKey(FrameGeneratorParameter.CommonInterference) ||
                parameters.ContainsKey(FrameGeneratorParameter.DifferentialInterference))
            {
                // The label reads "on" when either interference type is on. For example, common
                // off and differential on gives "on".
                InterferenceIsActiveLabel.Text = (m_CommonInterferenceOn || m_DifferentialInterferenceOn) ? "on" : "off";
            }
            #endregion
            
            #region Updating Timing Status
            if (parameters.ContainsKey(FrameGeneratorParameter.AutoExternalDataRate) ||
                parameters.ContainsKey(FrameGeneratorParameter.DataRate) ||
                parameters.ContainsKey(FrameGeneratorParameter.DataRateDeviation) ||
                parameters.ContainsKey(FrameGeneratorParameter.GeneratorClockSource) ||
                parameters.ContainsKey(FrameGeneratorParameter.ReferenceClockSource) ||
                parameters.ContainsKey(FrameGeneratorParameter.ReferenceClockAdjustment) ||
                parameters.ContainsKey(FrameGeneratorParameter.UseClockRecovery) ||
                parameters.ContainsKey(FrameGeneratorParameter.CustomClockRecovery) ||
                parameters.ContainsKey(FrameGeneratorParameter.CdrTrackSsc) ||
                parameters.ContainsKey(FrameGeneratorParameter.UsePwmMode) ||
                parameters.ContainsKey(FrameGeneratorParameter.PwmDataRate) ||
                parameters.ContainsKey(FrameGeneratorParameter.PwmRatio) ||
                parameters.ContainsKey(FrameGeneratorParameter.PwmModeRatioType))
            {
                // The shown rate is the nominal rate scaled by the deviation in millionths. For
                // example, 8,000,000,000 Hz with a deviation of 100 gives 8e9 × 1.0001 =
                // 8,000,800,000 Hz.
                var actualDataRateVfValue = new VFValue("", m_FrameGenerator.DataRate * (1 + m_FrameGenerator.DataRateDeviation * 0.000001), UnitType.Hertz);
                var referenceClockVfValue = new VFValue("", m_FrameGenerator.ReferenceClockAdjusted, UnitType.MegaHertz);
                var pwmDataRateVfValue = new VFValue("", m_FrameGenerator.PwmDataRate, UnitType.Hertz);
                var pwmRatioVfValue = new VFValue("", m_FrameGenerator.PwmRatio, UnitType.Percentage);
                var cdrEnabled = m_FrameGenerator.UseClockRecovery;
                var customCdrEnabled = m_FrameGenerator.CustomClockRecovery;
                var cdrTrackSsc = m_FrameGenerator.CdrTrackSsc;

                // The capability flags decide which of the optional lines (reference clock,
                // analyzer clock, PWM) are added to the status text.
                var appCapabilities = m_ApplicationControl.GetApplicationCapabilities();
                var timingStatus = new StringBuilder();
                timingStatus.Append("Data Rate: ");
                // Auto replaces the numeric rate entirely, so the deviation is not shown in that
                // mode.
                if (m_FrameGenerator.AutoExternalDataRate)
                {
                    timingStatus.Append("Auto");
                }
                else
                {
                    timingStatus.Append(actualDataRateVfValue.ToFormattedNumberString());
                }

                //ExtClk
                if (m_FrameGenerator.GeneratorClockSource == FrameGeneratorClockSource.FRAME_GENERATOR_CLOCK_EXTERNAL)
                {
                    // A clock-source suffix follows the rate. Sources other than the three named
                    // here add no suffix.
                    timingStatus.Append(" ext.");
                }
                else if (m_FrameGenerator.GeneratorClockSource == FrameGeneratorClockSource.FRAME_GENERATOR_CLOCK_EXTERNAL_PHASE_LOCKED_TO_INTERNAL)
                {
                    timingStatus.Append(" PLL");
                }
                else if (m_FrameGenerator.GeneratorClockSource == FrameGeneratorClockSource.FRAME_GENERATOR_CLOCK_EXTERNAL_MULTIPLIER)
                {
                    timingStatus.Append(" ClkMult");
                }

                // Each capability is tested with a bitwise AND, so several flags can be set at
                // once and each adds its own line.
                if((appCapabilities & ApplicationCapabilities.ReferenceClockSource) != 0)
                {
                    timingStatus.Append("\r\nReference Clock: " + referenceClockVfValue.ToFormattedNumberString());
                }

                if((appCapabilities & ApplicationCapabilities.CdrAvailability) != 0)
                {
                    // The line is built from three flags. CDR on, custom off and SSC tracking on
                    // gives "CDR + SSC"; custom on gives "custom CDR". With CDR off it reads
                    // "external clock" whatever the other two flags hold.
                    timingStatus.Append("\r\nAnalyzer Clock: " + (cdrEnabled ? 
                        (customCdrEnabled ? "custom CDR" : "CDR") + (cdrTrackSsc ? " + SSC" : "") : "external clock"));
                }

                if((appCapabilities & ApplicationCapabilities.PwmAvailability) != 0)
                {
                    // The PWM rate goes through the formatted string, while the ratio is appended
                    // as its raw Value.
                    timingStatus.Append("\r\nPWM: " + pwmDataRateVfValue.ToFormattedNumberString() + " ," + pwmRatioVfValue.Value);
                }

                // Lines are joined with "\r\n", so the label shows one status item per line.
                TimingStatusLabel.Text = timingStatus.ToString();
            }
            #endregion

            #region Updating Data Amplitude
            if (parameters.ContainsKey(FrameGeneratorParameter.UseForceAmplitudeLevel) ||
                parameters.ContainsKey(FrameGeneratorParameter.ForceAmplitudeLevel) ||
                parameters.ContainsKey(FrameGeneratorParameter.ForceAmplitudeEnabled))
            {
                // These values are read back from the generator, not from the request. They are
                // written both to the controls and to m_Parameters so the two agree.
                ForceAmplitudePanel.Visible = m_FrameGenerator.UseForceAmplitudeLevel;
                ForceAmplitudeTextBox.Value.Value = m_Parameters.ForceAmplitudeLevel = m_FrameGenerator.ForceAmplitudeLevel;
                m_Parameters.ForceAmplitudeEnabled = ForceAmplitudeCheckBox.Checked = m_FrameGenerator.ForceAmplitudeEnabled;
            }
            #endregion

            #region Updating Termination Mode
            // Either termination key rebuilds both the main and the LsGen termination lists.
            if (parameters.ContainsKey(FrameGeneratorParameter.Use50OhmToGNDTermination) || parameters.ContainsKey(FrameGeneratorParameter.UseUnterminatedTermination))
            {
                LoadTerminationMode();
                LoadLsGenTerminationMode();
            }
            #endregion

            #region Updating Sequencer
            if (parameters.ContainsKey(FrameGeneratorParameter.UseSequencer))
            {
                SequencerGroupBox.Visible = m_FrameGenerator.UseSequencer;
            }
            #endregion
        }

        /// <summary>
        /// Sets which termination modes m_TerminationMode offers, based on the standard name and
        /// the generator's termination flags.
        /// </summary>
        private void LoadTerminationMode()
        {
            //UT-50GND-DCC
            if (ProgramInformation.Standard.ToLower().Contains("mphy"))
            {
                // For a standard whose name contains "mphy" (any letter case), the list starts
                // with floating and adds at most one more mode. Unterminated wins when both flags
                // are set, so both true gives [floating, unterminated].
                List<TerminationModeE> terminationList = new List<TerminationModeE>();
                terminationList.Add(TerminationModeE.floating);
                if (m_FrameGenerator.UseUnterminatedTermination)
                {
                    terminationList.Add(TerminationModeE.unterminated);
                }
                else if (m_FrameGenerator.Use50OhmToGNDTermination)
                {
                    terminationList.Add(TerminationModeE.unterminatedGNDTermination50);
                }
                m_TerminationMode.SetVisibleEnumValues(terminationList);
                // This return keeps the general lists below from overwriting the mphy list.
                return;
            }

            // Outside mphy, the 50 Ω-to-ground option is offered only when the generator flag is
            // set. The order is unterminated, 50 Ω to ground, floating.
            if (m_FrameGenerator.Use50OhmToGNDTermination)
            {
                m_TerminationMode.SetVisibleEnumValues(new[] { TerminationModeE.unterminated, TerminationModeE.unterminatedGNDTermination50, TerminationModeE.floating });
            }
            else
            {
                m_TerminationMode.SetVisibleEnumValues(new[] { TerminationModeE.unterminated, TerminationModeE.floating });
            }
        }

        /// <summary>
        /// Same rule as the general branch of LoadTerminationMode, applied to the LsGen list
        /// without the mphy special case.
        /// </summary>
        private void LoadLsGenTerminationMode()
        {
            if (m_FrameGenerator.Use50OhmToGNDTermination)
            {
                m_LsGenTerminationMode.SetVisibleEnumValues(new[] { TerminationModeE.unterminated, TerminationModeE.unterminatedGNDTermination50, TerminationModeE.floating });
            }
            else
            {
                m_LsGenTerminationMode.SetVisibleEnumValues(new[] { TerminationModeE.unterminated, TerminationModeE.floating });
            }
        }

        /// <summary>
        /// Polling runs only for a connected M8000 generator. In every other case the indicator is
        /// hidden and any running poller is told to stop and waited for.
        /// </summary>
        private void ActivateOutputStatePolling()
        {
            if (m_FrameGenerator.GeneratorIsM8000 && m_FrameGenerator.Connected)
            {
                OutputIndicatorPanel.Visible = true;

                // The event is created lazily, so it exists before the first Set.
                if (m_AbortOutputStatePolling == null)
                    m_AbortOutputStatePolling = new ManualResetEvent(false);
                // The event is set before the wait and reset only after it, so the running poller
                // sees the stop signal for the whole time it is being waited on.
                m_AbortOutputStatePolling.Set();

                if (m_OutputStatePollingThread != null && m_OutputStatePollingThread.IsAlive)
                {
                    // The field is passed by ref into WaitOnThread, and the wait runs under a
                    // non-expert progress dialog.
                    RunWithProgressDialog("Waiting On Thread", () => WaitOnThread(ref m_OutputStatePollingThread), false);
                }

                if (m_AbortOutputStatePolling == null)
                    m_AbortOutputStatePolling = new ManualResetEvent(false);
                // The event is cleared before the new thread starts, so the new poller does not
                // see a stale stop signal.
                m_AbortOutputStatePolling.Reset();

                m_OutputStatePollingThread = new Thread(PollOutputStateAsync);
                // The UI thread's culture and UI culture are copied so the poller formats and
                // parses values the same way the form does.
                m_OutputStatePollingThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
                m_OutputStatePollingThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                m_OutputStatePollingThread.Name = "Output State Polling Thread";
                // A background thread does not keep the process alive after the form closes.
                m_OutputStatePollingThread.IsBackground = true;
                m_OutputStatePollingThread.Start();
            }
            else
            {
                OutputIndicatorPanel.Visible = false;

                // The null check covers the case where polling was never started, so the event was
                // never created.
                if (m_AbortOutputStatePolling != null)
                    m_AbortOutputStatePolling.Set();

                if (m_OutputStatePollingThread != null && m_OutputStatePollingThread.IsAlive)
                {
                    RunWithProgressDialog("Waiting On Thread", () => WaitOnThread(ref m_OutputStatePollingThread), false);
                }
            }
        }

        /// <summary>
        /// Both tab pages are removed first, so the branches below can add pages without creating
        /// duplicates.
        /// </summary>
        private void UpdateVoltageLevelsControls()
        {
            if (VoltageLevelsTabControl.Contains(MainGeneratorVoltageLevelsTabPage))
                VoltageLevelsTabControl.TabPages.Remove(MainGeneratorVoltageLevelsTabPage);
            if (VoltageLevelsTabControl.Contains(LsGeneratorVoltageLevelsTabPage))
                VoltageLevelsTabControl.TabPages.Remove(LsGeneratorVoltageLevelsTabPage);

            // A single-page layout uses flat buttons with a fixed 0×1 item size, which collapses
            // the tab header so only the page content shows.
            if (m_FrameGenerator.ConnectionInfo.BertConfig == GenericSystemConfigE.M8020)
            {
                VoltageLevelsTabControl.TabPages.Add(MainGeneratorVoltageLevelsTabPage);
                VoltageLevelsTabControl.Appearance = TabAppearance.FlatButtons;
                VoltageLevelsTabControl.ItemSize = new Size(0, 1);
                VoltageLevelsTabControl.SizeMode = TabSizeMode.Fixed;
            }
            else if (m_FrameGenerator.ConnectionInfo.DsgaAvailable)
            {
                // Only the DSGA case shows both pages, with a normal 68×18 tab header so the user
                // can switch between main and LsGen levels.
                VoltageLevelsTabControl.TabPages.Add(MainGeneratorVoltageLevelsTabPage);
                VoltageLevelsTabControl.TabPages.Add(LsGeneratorVoltageLevelsTabPage);
                VoltageLevelsTabControl.Appearance = TabAppearance.Normal;
                VoltageLevelsTabControl.ItemSize = new Size(68, 18);
                VoltageLevelsTabControl.SizeMode = TabSizeMode.Normal;
            }
            else
            {
                VoltageLevelsTabControl.TabPages.Add(MainGeneratorVoltageLevelsTabPage);
                VoltageLevelsTabControl.Appearance = TabAppearance.FlatButtons;
                VoltageLevelsTabControl.ItemSize = new Size(0, 1);
                VoltageLevelsTabControl.SizeMode = TabSizeMode.Fixed;
            }

            //UT-50GND-DCC
            if (ProgramInformation.Standard.ToLower().Contains("sata"))
            {
                // For a standard whose name contains "sata", termination is locked and levels can
                // be entered only as amplitude and offset. The high/low radio button is unchecked
                // and disabled, and the low-level box is disabled.
                TerminationModeComboBox.Enabled = false;
                HighLowLevelRadioButton.Checked = false;
                HighLowLevelRadioButton.Enabled = false;
                AmplitudeOffsetRadioButton.Checked = true;
                LowLevelTextBox.Enabled = false;
            }
        }

        private void LoadLevelsChannel()
        {
            // Clearing Items drops the current selection, so the selected channel is saved here
            // and restored at the end.
            FrameGeneratorChannel preserveChannel = SelectedOutputChannel;

            LevelChannelComboBox.Items.Clear();

            if (m_OutputCaps.HasClockOutput)
            {
                LevelChannelComboBox.Items.Add("Ref. Clock");
            }

            // A single data output is listed as plain "Data" with no DataAll entry. For example,
            // three outputs plus a clock give "Ref. Clock", "Data0", "Data1", "Data2", "DataAll".
            if (m_OutputCaps.DataOutputCount == 1)
            {
                LevelChannelComboBox.Items.Add("Data");
            }
            else
            {
                for (int i = 0; i < m_OutputCaps.DataOutputCount; i++)
                {
                    LevelChannelComboBox.Items.Add("Data" + i);
                }
                LevelChannelComboBox.Items.Add("DataAll");
            }

            SelectedOutputChannel = preserveChannel;
        }

        private void LoadLsGenLevelsChannel()
        {
            // Same as LoadLevelsChannel, but the list is built from the LsGen capability counts
            // and uses the LsGen selection.
            FrameGeneratorChannel preserveChannel = LsGenSelectedOutputChannel;

            LsGenLevelChannelComboBox.Items.Clear();

            if (m_OutputCaps.LsGenHasClockOutput)
            {
                LsGenLevelChannelComboBox.Items.Add("Ref. Clock");
            }

            if (m_OutputCaps.LsGenDataOutputCount == 1)
            {
                LsGenLevelChannelComboBox.Items.Add("Data");
            }
            else
            {
                for (int i = 0; i < m_OutputCaps.LsGenDataOutputCount; i++)
                {
                    LsGenLevelChannelComboBox.Items.Add("Data" + i);
                }
                LsGenLevelChannelComboBox.Items.Add("DataAll");
            }

            LsGenSelectedOutputChannel = preserveChannel;
        }

        private void CheckAnalyzerCapabilities()
        {
            // The BERT control and error-ratio groups are shown only when the generator reports an
            // analyzer.
            BertControlGroupBox.Visible = m_FrameGenerator.HasAnalyzer();
            ErrorRatioGroupBox.Visible = m_FrameGenerator.HasAnalyzer();
        }

        /// <summary>
        /// Brings m_Parameters.Levels in line with m_OutputCaps. Entries are added for outputs that
        /// exist and removed for those that do not, while existing entries are left unchanged.
        /// </summary>
        private void UpdateOutputLevelsDictionary()
        {
            List<OutputLevels> outputLevelsList = new List<OutputLevels>();

            // Initialize Data voltages.  
            for (FrameGeneratorChannel channel = FrameGeneratorChannel.Data0; channel <= FrameGeneratorChannel.Data3; channel++)
            {
                // A data channel is kept when its numeric enum value is below DataOutputCount.
                // Otherwise its entry is removed.
                if ((int)channel < m_OutputCaps.DataOutputCount)
                {
                    // Only missing channels get defaults of 0.2 V high and -0.2 V low, terminated
                    // with a termination voltage. Channels already present keep their current
                    // levels.
                    if (!IsOutputChannelDefined(channel))
                    {
                        OutputLevels defaultLevels = new OutputLevels();
                        defaultLevels.SetLevels(0.2, -0.2);
                        defaultLevels.Terminated = true;
                        defaultLevels.HasTerminationVoltage = true;
                        m_Parameters.Levels.Add(channel, new GuiOutputLevels(defaultLevels));
                    }
                    // The level objects of each kept data channel are collected here so DataAll
                    // can be built from them.
                    outputLevelsList.Add(m_Parameters.Levels[channel].OutputLevels);
                }
                else
                {
                    m_Parameters.Levels.Remove(channel);
                }
            }
            // DataAll groups the data channels' level objects and is made only when there are at
            // least two; otherwise an earlier DataAll entry is removed with the channels it grouped.
            if (outputLevelsList.Count > 1)
            {
                m_Parameters.Levels[FrameGeneratorChannel.DataAll] = new GuiOutputLevels(outputLevelsList);
            }
            else
            {
                m_Parameters.Levels.Remove(FrameGeneratorChannel.DataAll);
            }

            // Initialize clock voltages.
            FrameGeneratorChannel referenceChannel = FrameGeneratorChannel.RefClock;
            // The reference clock gets the same default levels as the data channels when a clock
            // output exists, and its entry is removed when there is none.
            if (m_OutputCaps.HasClockOutput)
            {
                if (!IsOutputChannelDefined(referenceChannel))
                {
                    OutputLevels defaultClockLevels = new OutputLevels();
                    defaultClockLevels.SetLevels(0.2, -0.2);
                    defaultClockLevels.Terminated = true;
                    defaultClockLevels.HasTerminationVoltage = true;
                    m_Parameters.Levels.Add(referenceChannel, new GuiOutputLevels(defaultClockLevels));
                }
            }
            else
            {
                m_Parameters.Levels.Remove(referenceChannel);
            }
        }
        #endregion
    }
}

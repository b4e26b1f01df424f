using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Soap;
using System.Threading;
using System.Windows.Forms;
using TelbeRen.ValiFrame.Base;
using TelbeRen.ValiFrame.Instruments;
using Resources = TelbeRen.FrameGeneratorGui.Properties.Resources;

namespace TelbeRen.FrameGeneratorGui
{
	public partial class MainForm : Form
	{
		#region LS Gen Methods

		private void UpdateLsGenOutputLevelsDictionary()
		{
			List<OutputLevels> outputList = new List<OutputLevels>();

			// Allways keep four levels defined
			for (FrameGeneratorChannel channel = FrameGeneratorChannel.Data0; channel <= FrameGeneratorChannel.Data3; channel++)
			{
				// Only channels whose numeric value is below the instrument's LS-Gen data output
				// count are kept. Higher ones are removed, so the dictionary never holds levels
				// for connectors the hardware lacks.
				if ((int)channel < m_OutputCaps.LsGenDataOutputCount)
				{
					// When the collection is first created, all four connectors need an item: 1, 2, 3 and 4
					if (!(IsLsGenOutputChannelDefined(channel)))
					{
						// Create a dummy entry
						OutputLevels outputLevels = new OutputLevels();
						// Defaults for a newly seen connector are +0.2 V high and -0.2 V low,
						// terminated with a termination voltage. Existing entries are never
						// overwritten, so user values survive repeated calls.
						outputLevels.SetLevels(0.2, -0.2);
						outputLevels.Terminated = true;
						outputLevels.HasTerminationVoltage = true;
						m_Parameters.LsGenLevels.Add(channel, new GuiOutputLevels(outputLevels));
					}

					outputList.Add(m_Parameters.LsGenLevels[channel].OutputLevels);
				}
				else
				{
					// Always remove the connectors we don't need
					m_Parameters.LsGenLevels.Remove(channel);
				}
			}

			// If there are several levels in the list, save them in the dictionary as a combined collection
			if (outputList.Count > 1)
			{
				// The combined entry is marked as a collection. The apply loops skip it, so it
				// never reaches the hardware as its own channel.
				m_Parameters.LsGenLevels[FrameGeneratorChannel.DataAll] = new GuiOutputLevels(outputList);
			}
			else
			{
				m_Parameters.LsGenLevels.Remove(FrameGeneratorChannel.DataAll);
			}

			// Same for the clock channel
			FrameGeneratorChannel clockChannel = FrameGeneratorChannel.RefClock;
			// The clock entry is handled apart from the data channels and never joins the
			// DataAll collection.
			if (m_OutputCaps.LsGenHasClockOutput)
			{
				// Save the clock level separately
				if (!(IsLsGenOutputChannelDefined(clockChannel)))
				{
					// Create a dummy entry
					OutputLevels outputLevels = new OutputLevels();
					outputLevels.SetLevels(0.2, -0.2);
					outputLevels.Terminated = true;
					outputLevels.HasTerminationVoltage = true;
					m_Parameters.LsGenLevels.Add(clockChannel, new GuiOutputLevels(outputLevels));
				}
			}
			else
			{
				m_Parameters.LsGenLevels.Remove(clockChannel);
			}
		}
		
		private void OutputLevelChanged(FrameGeneratorChannel channel)
		{
			if (IsOutputChannelDefined(channel))
			{
				// The instrument's current levels are read back and copied into the parameters.
				// The GUI then shows what the hardware accepted, not what was typed.
				OutputLevels levels = m_FrameGenerator.GetLevels(channel);
				m_Parameters.Levels[channel].Terminated = levels.Terminated;
				m_Parameters.Levels[channel].HasTerminationVoltage = levels.HasTerminationVoltage;
				m_Parameters.Levels[channel].SetLevels(levels.SingleEndedHighLevel, levels.SingleEndedLowLevel);

				DisplayVoltageLevels();
				DisplayTerminationMode();
			}
		}

		private void LsGenOutputLevelChanged(FrameGeneratorChannel channel)
		{
			if (IsLsGenOutputChannelDefined(channel))
			{
                // Same read-back as for the main outputs, but against the LS-Gen level set.
                OutputLevels levels = m_FrameGenerator.GetLsGenLevels(channel);
                m_Parameters.LsGenLevels[channel].Terminated = levels.Terminated;
                m_Parameters.LsGenLevels[channel].HasTerminationVoltage = levels.HasTerminationVoltage;
                m_Parameters.LsGenLevels[channel].SetLevels(levels.SingleEndedHighLevel, levels.SingleEndedLowLevel);

				DisplayLsGenVoltageLevels();
				DisplayLsGenTerminationMode();
			}
		}

		#endregion

		#region Control Methods

		private void InitializeInstruments()
		{
			if (!(m_FrameGenerator.Connected))
			{
				return;
			}

			try
			{
				// Checked before touching the hardware, so an abort raised earlier skips
				// initialization entirely.
				if (GetProgressDialogAbortStatus())
				{
					return;
				}
				UpdateProgressDialogText("Initializing instruments...");

				// On failure the method returns before the wait and counter reset below, so stale
				// counts may stay on screen.
				m_FrameGenerator.InitializeInstruments(true);
			}
			catch (Exception ex)
			{
				ErrorDialog.ShowError(this,
					"Error", 
					"Initializing the connected instruments into default-state failed. Please check the instrument connections. It is recommended to disconnect the software and establish a new connection before trying again.",
					ex);
				return;
			}

			// herefore we need to wait for instruments to get ready before reading error-ratio
			// tracker PM2946 (VF-42)
			WaitForInstruments();
			// after initialization we don't want to show error-counts from previous period 
			// referring to m_LastMeasurementResult we show the reset of analyzer
			ResetBERValuesOnInstrument();
		}

		/// <summary>
		/// Reset the values of error-ratio, received and errors while initializing the instruments
		/// </summary>
		private void ResetBERValuesOnInstrument()
		{
			if (InvokeRequired)
			{
				// This may be called from the progress-dialog worker thread, and the controls
				// below belong to the UI thread.
				Invoke(new MethodInvoker(() => ResetBERValuesOnInstrument()));
				return;
			}

			// After initialization the button reads "Reset" rather than "Start". The cached
			// counters are zeroed, so the next poll is compared against zero.
			StartErrorRatioMeasurementButton.Text = "Reset " + m_ErrorRatioMode + "\r\nMeasurement";
			m_LastMeasurementResult.ReceivedCounter = 0;
			m_LastMeasurementResult.ErrorCounter = 0;
		}

		private bool Apply(bool continueOnError)
		{
			if (!(m_FrameGenerator.Connected))
			{
				return true;
			}

			// Every step below is gated on (noError | continueOnError). Once a step fails, later
			// steps still run only when continueOnError is true, and an abort stops them either
			// way.
			bool noError = true;
			// GUI values are copied into m_Parameters first, so every step below works on the same
			// snapshot.
			UpdateParametersFromGui();

			// We put pre-apply handling here, so we can be sure that the presets
			// from the script types are already loaded into the Gui when pre-apply runs.
			// Whenever the parameters of an inactive ApplicationControl are affected
			// by any pre-apply action the inactive control will be marked dirty
			// and its pre-apply actions be executed automatically the next time it becomes active.
			try
			{
				if ((noError | continueOnError) && !GetProgressDialogAbortStatus())
				{
					UpdateProgressDialogText("Applying " + ProgramInformation.StandardLabelShort + " presets...");
					// Presets must be applied before timing, levels and the rest, because
					// pre-apply may change the parameters those steps use.
					m_ApplicationControl.PreApply();
				}

				if ((noError | continueOnError) && !GetProgressDialogAbortStatus())
				{
					UpdateProgressDialogText("Applying timing...");
					
					if (m_TimingSetupDialog != null)
					{
						noError &= m_TimingSetupDialog.Apply();
					}
				}

				if ((noError | continueOnError) && !GetProgressDialogAbortStatus())
				{
					UpdateProgressDialogText("Applying levels...");

					noError &= ApplyLevels();
				}

				// LS-Gen levels only exist when the connection reports that hardware as available.
				if ((noError | continueOnError) && !GetProgressDialogAbortStatus() && m_FrameGenerator.ConnectionInfo.DsgaAvailable)
				{
					UpdateProgressDialogText("Applying levels...");

					noError &= ApplyLsGenLevels();
				}

				// Equalization is skipped while its panel is hidden.
				if ((noError | continueOnError) && !GetProgressDialogAbortStatus() && EqPanel.Visible)
				{
					UpdateProgressDialogText("Applying equalization...");

					noError &= ApplyEqualization();
				}

				if ((noError | continueOnError) && !GetProgressDialogAbortStatus())
				{
					UpdateProgressDialogText("Applying jitter...");

					if (m_JitterSetupDialog != null)
					{
						noError &= m_JitterSetupDialog.Apply();
					}
				}

				if ((noError | continueOnError) && !GetProgressDialogAbortStatus())
				{
					UpdateProgressDialogText("Applying interferences...");

					if (m_InterferenceSetupDialog != null)
					{
						noError &= m_InterferenceSetupDialog.Apply();
					}
				}

				if ((noError | continueOnError) && !GetProgressDialogAbortStatus())
				{
					// The pattern is downloaded before the application parameters are applied, and
					// the sequencer is restarted last, after everything is in place.
					noError &= DownloadPattern();
				}

				if ((noError | continueOnError) && !GetProgressDialogAbortStatus())
				{
					UpdateProgressDialogText("Applying " + ProgramInformation.StandardLabelShort + " parameters...");
					m_ApplicationControl.Apply();
				}

				if ((noError | continueOnError) && !GetProgressDialogAbortStatus())
				{
					UpdateProgressDialogText("Restarting sequencer...");
					
					m_FrameGenerator.RestartSequencer();
				}
			}
			catch (PlaintextApplicationControlException exception)
			{
				ErrorDialog.ShowError(this,
					"Error",
					exception.Message + ". Last working parameter set is restored. Please check your inputs and the instrument connections and try again.",
					exception);
				noError = false;
			}
			catch (Exception ex)
			{
				ErrorDialog.ShowError(this,
					"Error",
					"Applying all parameters to hardware failed. Last working parameter set is restored. Please check your inputs and the instrument connections and try again.",
					ex);
				noError = false;
			}

			// The wait runs even after a failure, so the instruments settle before the caller
			// continues.
			WaitForInstruments();

			// An abort during the sequence counts as failure even if every step succeeded.
			return (noError && !GetProgressDialogAbortStatus());
		}
		
		private bool ApplyLevels()
		{
			if (!(m_FrameGenerator.Connected))
			{
				return true;
			}

			if (m_Parameters.Levels.Count == 0)
			{
				return true;
			}
			
			bool noError = true;

			try
			{
				UpdateProgressDialogText("Applying levels...");

				// In force-amplitude mode the per-channel levels and EnableOutputs are bypassed.
				// The early return also skips the WaitForInstruments call below.
				if (ForceAmplitudeCheckBox.Checked)
				{
					m_FrameGenerator.SetForceAmplitude(false, ForceAmplitudeTextBox.Value.Value);
					return true;
				}
				else
				{
					foreach (KeyValuePair<FrameGeneratorChannel, GuiOutputLevels> channelOutputLevels in m_Parameters.Levels)
					{
						// Collection entries such as DataAll only group other channels.
						// Sending them would apply the same levels twice or hit an unknown
						// channel.
						if (channelOutputLevels.Value.IsCollection)
						{
							// These levels are just instructions to us, so don't check them against the instrument's properties.
							continue;
						}

						m_FrameGenerator.SetLevels(channelOutputLevels.Key, channelOutputLevels.Value.OutputLevels, true);
					}
				}

				// Outputs are switched on only after every channel has its levels, so no
				// intermediate level reaches the device under test.
				m_FrameGenerator.EnableOutputs(true);
			}
			catch (Exception ex)
			{
				noError = false;
				
				ErrorDialog.ShowError(this,
					"Error",
					"Applying voltage levels to hardware failed. Last working parameter set is restored. Please check your inputs and the instrument connections and try again.",
					ex);
			}

			WaitForInstruments();

			// If we got an abort request during the process, this may have left the instruments is a bad state.
			if (noError)
			{
				return !GetProgressDialogAbortStatus();
			}
			else
			{
				return false;
			}
		}

		private bool ApplyLsGenLevels()
		{
			if (!(m_FrameGenerator.Connected))
			{
				return true;
			}

			if (m_Parameters.LsGenLevels.Count == 0)
			{
				return true;
			}
			
			bool noError = true;

			try
			{
				UpdateProgressDialogText("Applying levels...");
				
					foreach (KeyValuePair<FrameGeneratorChannel, GuiOutputLevels> channelOutputLevels in m_Parameters.LsGenLevels)
					{
						if (channelOutputLevels.Value.IsCollection)
						{
							// These levels are just instructions to us, so don't check them against the instrument's properties.
							continue;
						}

						m_FrameGenerator.SetLsGenLevels(channelOutputLevels.Key, channelOutputLevels.Value.OutputLevels, true);
					}

				m_FrameGenerator.EnableLsGenOutputs(true);
				
			}
			catch (Exception ex)
			{
				noError = false;
				
				ErrorDialog.ShowError(this,
					"Error",
					"Applying voltage levels to hardware failed. Last working parameter set is restored. Please check your inputs and the instrument connections and try again.",
					ex);
			}

			WaitForInstruments();

			// If we got an abort request during the process, this may have left the instruments is a bad state.
			return (noError && !GetProgressDialogAbortStatus());
		}

        private bool ApplyEqualization()
		{
			bool noError = true;

			UpdateProgressDialogText("Applying equalization...");
			// The parameters are refreshed again here because this method is also called directly
			// from the equalization panel, outside Apply.
			UpdateParametersFromGui();

			try
			{
				m_FrameGenerator.SetGeneratorEqualization(m_Parameters.PreShoot, m_Parameters.DeEmphasis, true);
			}
			catch (Exception ex)
			{
				noError = false;

				ErrorDialog.ShowError(this,
					"Error",
					"Applying equalization to hardware failed. Last working parameter set is restored. Please check your inputs and the instrument connections and try again.",
					ex);
			}
			// Unlike the level methods, this one does not wait for the instruments afterwards.
			return (noError && !GetProgressDialogAbortStatus());
		}

		private bool DownloadPattern()
		{
			if (!(m_FrameGenerator.Connected))
			{
				return true;
			}
			
			bool noError = true;

			try
			{
				if (!GetProgressDialogAbortStatus())
				{
					UpdateProgressDialogText("Processing " + ProgramInformation.StandardLabelShort + " script...");
					UpdateParametersFromGui();
					// The script is pre-processed first, then sequences are generated, then
					// downloaded. A failure in either of the first two stages returns at once, so
					// no pattern is downloaded.
					m_FrameGenerator.PreProcessScripts(m_ApplicationControl);
				}
			}
			catch (PlaintextScriptException scriptException)
			{
				ErrorDialog.ShowError(this,
					"Syntax Error",
					"Processing the " + ProgramInformation.StandardLabelShort + " script failed: " + scriptException.Plaintext + ". Please make sure the script is valid and try again.",
					scriptException);
				
				return false;
			}
			catch (Exception ex)
			{
				ErrorDialog.ShowError(this,
					"Error",
					"Processing the " + ProgramInformation.StandardLabelShort + " script failed. Please make sure the script is valid and try again.",
					ex);
				
				return false;
			}

			try
			{
				UpdateProgressDialogText("Processing generic script...");
				if (!GetProgressDialogAbortStatus())
				{
					m_FrameGenerator.GeneratePatternSequences();
				}
			}
			catch (PlaintextScriptException genericScriptException)
			{
				ErrorDialog.ShowError(this,
					"Syntax Error",
					"Processing the generic script failed: " + genericScriptException.Plaintext + ". Please make sure the script is valid and try again.",
					genericScriptException);

				return false;
			}
			catch (Exception ex)
			{
				ErrorDialog.ShowError(this,
					"Error",
					"Processing the generic script failed. Please make sure the script is valid and try again.",
					ex);

				return false;
			}

			try
			{
				if (!GetProgressDialogAbortStatus())
				{
					UpdateProgressDialogText("Downloading pattern and sequence...");
					UpdateParametersFromGui();
					// A download failure only clears noError, so the wait below still runs before
					// reporting.
					m_FrameGenerator.DownloadSequences(m_PatternPath);
				}
			}
			catch (PlaintextScriptException scriptException)
			{
				noError = false;
				
				ErrorDialog.ShowError(this,
					"Syntax Error",
					"Error while downloading the pattern to hardware: " + scriptException.Plaintext + ". Last working parameter set is restored. Please check your inputs and the instrument connections and try again.",
					scriptException);
			}
			catch (Exception ex)
			{
				noError = false;
				
				ErrorDialog.ShowError(this,
					"Error",
					"Downloading the pattern to hardware failed. Last working parameter set is restored. Please check your inputs and the instrument connections and try again.",
					ex);
			}

			WaitForInstruments();

			// If we got an abort request during the process, this may have left the instruments is a bad state.
			if (noError)
			{
				return !GetProgressDialogAbortStatus();
			}
			else
			{
				return false;
			}
		}
		
		private void AutoAlign()
		{
			if (!(m_FrameGenerator.Connected))
			{
				return;
			}

			bool didSucceed = false;
			bool abortRequested = false;
			
			try
			{
				UpdateProgressDialogText("Performing Auto-Align...");

				// The default timeout is three minutes unless an override is configured.
				TimeSpan autoAlignTimeOut = new TimeSpan(0, 3, 0);
				if (m_OverrideAutoAlignTimeOut)
				{
					autoAlignTimeOut = m_AutoAlignTimeOut;
				}
				// The abort callback is handed to the instrument layer, so the user can cancel the
				// align while it runs.
				m_FrameGenerator.AutoAlign( autoAlignTimeOut , out didSucceed, out abortRequested, m_ProgressDialog.AbortButtonClicked);
				
				// An aborted align is not reported as a failure.
				if (!didSucceed && !abortRequested)
				{
					Services.UserInteraction.ShowMessage(
						"Auto-align failed.\r\n\r\nYou could try to:\r\n- reset and re-train the DUT\r\n- reduce signal impairments\r\n- modify the training sequence",
						"Auto-Align Failed", 
						UserInteraction.OptionsE.Ok,
						UserInteraction.IconE.Error);
				}
			}
			catch (Exception ex)
			{
				ErrorDialog.ShowError(this,
					"Error",
					"Auto-align failed. Please check your inputs and the instrument connections and try again.",
					ex);
			}

			WaitForInstruments();
		}

		private void WaitForInstruments()
		{
			// Any exception from the wait is swallowed. Callers use it only to let the hardware
			// settle, and a failure here must not mask the result they are returning.
			try
			{
				// Tell the user we are waiting.
				UpdateProgressDialogText("Waiting for instruments to get ready...");


				// There seems to be a synchronization problem when running DownloadPattern().
				// It runs on the main thread, but the instrument query takes place on a separate thread, and this has effects of o.a. the screen updating.
				m_FrameGenerator.WaitUntilInstrumentsAreReady();
			}
			catch
			{
			}
		}
		#endregion

		#region Gui Methods

		public void UpdateParametersFromGui()
		{
			if (InvokeRequired)
			{
				Invoke(new MethodInvoker(UpdateParametersFromGui));
				return;
			}

			m_Parameters.DeEmphasis = EqPanel.DeEmphasis;
			m_Parameters.PreShoot = EqPanel.Preshoot;

			// The visible equalization tab is kept so it can be restored later.
			m_EqualizationTab.Value = EqPanel.VisibleTab;

			m_Parameters.ForceAmplitudeEnabled = ForceAmplitudeCheckBox.Checked;
			// This reads .Value, so ForceAmplitudeTextBox is expected to hold a value whenever
			// this runs.
			m_Parameters.ForceAmplitudeLevel = ForceAmplitudeTextBox.Value.Value;
		}

		private void SetTooltipsEnabled(bool enable)
		{
			if (InvokeRequired)
			{
				Invoke(new MethodInvoker(() => SetTooltipsEnabled(enable)));
				return;
			}

			// We need to save the new value directly here
			// so that we can load it to another process using it: EyeComparator.exe
			Properties.Settings.Default.ShowTooltips = enable;
			Properties.Settings.Default.Save();

			// The stored value is read back, so the menu, tooltips and dialogs all follow the
			// persisted setting.
			var areEnabled = Properties.Settings.Default.ShowTooltips;
			ShowTooltipsMenuItem.Checked = areEnabled;
			QuickInfo.Active = areEnabled;
			m_ApplicationControl.ShowTooltips = areEnabled;
			
			// The type checks skip dialogs of other types that have no QuickInfo to toggle.
			if (m_TimingSetupDialog is TimingSetupDialog)
			{
				((TimingSetupDialog)m_TimingSetupDialog).QuickInfo.Active = areEnabled;
			}

			if (m_JitterSetupDialog is JitterSetupDialog)
			{
				((JitterSetupDialog)m_JitterSetupDialog).QuickInfo.Active = areEnabled;
			}
			
			m_InterferenceSetupDialog.QuickInfo.Active = areEnabled;
		}

		private void UpdateErrorRatioModeLabels()
		{
			//Update GUI
			ErrorRatioGroupBox.Text = m_ErrorRatioUnit + " Error Ratio Measurement";
			StartErrorRatioMeasurementButton.Text = "Start " + m_ErrorRatioMode + "\r\nMeasurement";
			ErrorRatioTextBox.Text = m_ErrorRatioMode + " n/a";
			ReceivedLabel.Text = m_ErrorRatioUnit + "s:";
		}

		private void RestoreDefaultSettings()
		{
			//EqualizationTab
			m_EqualizationTab.Value = EqualizationPanel.Tab.Equalization;
		}
		
		#endregion

		#region Progress Dialog Methods
		
		public void RunWithProgressDialog(string progressDialogText, MethodInvoker methodDelegate, bool canAbort)
		{
			// If we are already using a progress dialog, just run the thread.
			if (m_ProgressDialog != null)
			{
				methodDelegate();
				return;
			}

			try
			{
				m_ProgressDialog = new ProgressDialog();
				
				if (canAbort)
				{
					m_ProgressDialog.RunAbortableTask(progressDialogText, methodDelegate);
				}
				else
				{
					m_ProgressDialog.RunTask(progressDialogText, methodDelegate);
				}
			}
			catch (Exception ex)
			{
				ErrorDialog.ShowError(null,
					"Critical Error",
					"An unknown error occurred. Please contact TelbeRen with the details below (press Ctrl+C to copy to clipboard).",
					ex);
			}
			finally
			{
				// The field is cleared, also when the task threw, so that later calls run with a
				// fresh dialog and abort checks stop reporting the old one.
				m_ProgressDialog = null;
			}
		}
		
		public void UpdateProgressDialogText(string text)
		{
			if (m_ProgressDialog != null)
			{
				m_ProgressDialog.UpdateLabel(text);
			}
		}

		internal bool GetProgressDialogAbortStatus()
		{
			// Without an open dialog there is nothing to abort, so this returns false.
			return (m_ProgressDialog != null && m_ProgressDialog.AbortButtonClicked());
		}
		
		#endregion

		#region Thread Methods

		private bool WaitOnThread(ref Thread thread)
		{
			while (thread != null && thread.IsAlive)
			{
				// Messages are pumped while waiting. The polling threads update the GUI through
				// synchronous Invoke, and without the pump they would block forever and never
				// exit.
				Application.DoEvents();
				Thread.Sleep(0);
			}

			// The caller's field is cleared so a new polling thread can be created afterwards.
			thread = null;
			
			return (thread == null || !thread.IsAlive);
		}
		
		#endregion

		#region Sequencer Methods

		private void PollSequencerAsync()
		{
			try
			{
				DateTime referenceTime = DateTime.Now;
				int sequencerState = 0;
				string sequencerStateName = "";

				// The loop ends when the abort event is set. It also ends if the event is null,
				// since the loop condition requires it to exist.
				while (m_AbortSequencerPolling != null && !(m_AbortSequencerPolling.WaitOne(0)))
				{
					// Poll the hardware for the new state
					if (m_FrameGenerator.Connected)
					{
						try
						{
							sequencerState = m_FrameGenerator.GetSequencerState();
							sequencerStateName = m_FrameGenerator.GetSequencerStateName(sequencerState);
						}
						catch
						{
							// a reset may be in progress: ignore the problem
							if (m_FrameGenerator.Connected)
							{
								throw;
							}
						}
					}

					// Update the Gui showing the results we have (even though they may be old)
					ShowSequencer(sequencerState, sequencerStateName);

					// Wait until the next update is needed
					while (DateTime.Now.Subtract(referenceTime).TotalMilliseconds < SequencerPollIntervalMs)
					{
						Thread.Sleep(25);
					}
					referenceTime = DateTime.Now;
				}
			}
			catch (ThreadAbortException)
			{
				// The thead was requested to stop, ignore the exception.
			}
			catch (Exception ex)
			{
				ErrorDialog.ShowError(this,
					"Error",
					"Sequencer status polling failed and will be disabled. Please check the instrument connections before re-starting the sequencer state polling (via the \"Options\" menu).",
					ex);
			}
			finally
			{
				try
				{
					// Delete the old results and also disable the feature.
					ShowSequencer(0, "");
					// BeginInvoke is used because this runs on the polling thread, and
					// SetSequencerPollingEnabled touches controls. Passing save=false leaves the
					// user's stored preference unchanged.
					BeginInvoke(new MethodInvoker(() => SetSequencerPollingEnabled(false, false)));
				}
				catch
				{ }
			}
		}

		private void ShowSequencer(int state, string stateName)
		{
			if (InvokeRequired)
			{
				Invoke(new MethodInvoker(() => ShowSequencer(state, stateName)));
				return;
			}

			// An empty name means no state was read yet or polling stopped, so it shows as "not
			// available".
			if (stateName == "")
			{
				stateName = "not available";
			}

			SequencerStateLabel.Text = "State: " + stateName + " (" + state.ToString() + ")";

			// might be NOP; it checks on its own
			m_ApplicationControl.SetSequencerState(true, SequencerStateLabel.Text);

		}

		private void SetSequencerPollingEnabled(bool enabled, bool save = true)
		{
			try
			{
				PollSequencerStatusMenuItem.Checked = enabled;
				SequencerStateLabel.Visible = enabled;
				m_ApplicationControl.SetSequencerState(enabled, SequencerStateLabel.Text);

				if (save) {
					// Only a user-initiated change updates the stored preference. The shutdown
					// path passes save=false.
					m_StatePollingEnabled = enabled;
				}
				
				if (enabled)
				{
					//If there is a thread running, stop it.
					if (m_AbortSequencerPolling == null)
					{
						m_AbortSequencerPolling = new ManualResetEvent(false);
					}
					
					// The event is signalled first, so any running loop sees it and exits before
					// the new thread starts.
					m_AbortSequencerPolling.Set();
					bool killedSuccessfully = true;
					if ((m_SequencerPollingThread != null) && m_SequencerPollingThread.IsAlive)
					{
						RunWithProgressDialog("Waiting On Thread", delegate { killedSuccessfully = WaitOnThread(ref m_SequencerPollingThread); }, false);
					}

					if (!killedSuccessfully)
					{
						return;
					}

					if (m_AbortSequencerPolling == null)
					{
						m_AbortSequencerPolling = new ManualResetEvent(false);
					}
					
					// The event must be reset before the new thread starts. Otherwise the new loop
					// would see it set and exit immediately.
					m_AbortSequencerPolling.Reset();

					m_SequencerPollingThread = new Thread(PollSequencerAsync);
					// The worker gets the UI thread's culture, so the number formatting it
					// triggers matches the rest of the GUI.
					m_SequencerPollingThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
					m_SequencerPollingThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
					m_SequencerPollingThread.Name = "Sequencer Polling Thread";
					// As a background thread it does not keep the process alive on exit.
					m_SequencerPollingThread.IsBackground = true;
					m_SequencerPollingThread.Start();
				}
				else
				{
					if (m_AbortSequencerPolling == null)
					{
						m_AbortSequencerPolling = new ManualResetEvent(false);
					}
					
					m_AbortSequencerPolling.Set();
				}
			}
            catch
			{
			}
		}

		#endregion

		#region ErrorRatio Methods

		private void PollErrorRatioAsync()
		{
			try
			{
				DateTime referenceTime = DateTime.Now;
				ErrorRatioMeasurementResult measurementResult = new ErrorRatioMeasurementResult();
				AnalyzerState analyzerState = AnalyzerState.Normal;

				while (m_AbortErrorRatioPolling != null && !(m_AbortErrorRatioPolling.WaitOne(0)))
				{
					// Poll the hardware for the new state
					if (m_FrameGenerator.Connected)
					{
						try
						{
							// Get values from counter  
							measurementResult = m_FrameGenerator.GetErrorRatioMeasurement();
                            
							// Get output state
							analyzerState = m_FrameGenerator.GetAnalyzerState();
						}
						catch
						{
							// a reset may be in progress: ignore the problem
							if (m_FrameGenerator.Connected)
								throw;
						}
					}

					// Update the Gui showing the results we have (even though they may be old)
					ShowErrorRatio(measurementResult, analyzerState);

					// Wait until the next update is needed
					while (DateTime.Now.Subtract(referenceTime).TotalMilliseconds < BerPollIntervalMs)
					{
						Thread.Sleep(25);
					}
					referenceTime = DateTime.Now;
				}
			}
			catch (ThreadAbortException)
			{
				// The thead was requested to stop, ignore the exception.
			}
			catch (Exception ex)
			{
				ErrorDialog.ShowError(this, "Error", "Access to error ratio counters failed. Error ratio polling was disabled. Please check the instrument connections before re-starting the error ratio measurement.", ex);
			}
			finally
			{
				try
				{
					// Disable the feature.
					BeginInvoke(new MethodInvoker(() => StopErrorRatioMeasurementButton.PerformClick()));
				}
				catch
				{ }

			}
		}

		private void ShowErrorRatio(ErrorRatioMeasurementResult measurementResult, AnalyzerState analyzerState)
		{
			if (InvokeRequired)
			{
				Invoke(new MethodInvoker(() => ShowErrorRatio(measurementResult, analyzerState)));
				return;
			}

			// If the received counter moved since the last poll, bits are still arriving. A clock
			// or sync loss reported by the analyzer is then not shown, and the ratio is displayed
			// instead.
			bool receivedCounterChanged = !(measurementResult.ReceivedCounter == m_LastMeasurementResult.ReceivedCounter);
			m_LastMeasurementResult = measurementResult;
			if (analyzerState == AnalyzerState.ClockLoss && receivedCounterChanged == false)
			{
				ErrorRatioTextBox.Text = "Clock Loss";
			}
			else if (analyzerState == AnalyzerState.SyncLoss && receivedCounterChanged == false)
			{
				ErrorRatioTextBox.Text = "Sync Loss";
			}
			else
			{
				var ratio = CurrentErrorRatioCheckBox.Checked
					? measurementResult.CurrentErrorRatio
					: measurementResult.CalculateErrorRatio();

				// Changed for PM3012 (VF-111 not all zeros)

				// Show "n/a" in the error ratio if there are no valid measurements (bits received) and we show the total bit error ratio
				// Because, the bit error ratio is either lesser than the reciprocal of total received bits or none of the bits are actually received.
				if ((measurementResult.ReceivedCounter <= 0) && (!CurrentErrorRatioCheckBox.Checked))
				{
					ErrorRatioTextBox.Text = m_ErrorRatioMode + " n/a";
				}
				else if (ratio == 0.0)
				{
					ErrorRatioTextBox.Text = "0.000";
				}
				else if (ratio >= 1.0)
				{
					ErrorRatioTextBox.Text = "1.000";
				}
				else if (ratio > 0.1)
				{
					// Ratios above 0.1 use fixed notation, for example 0.25 becomes "0.250".
					// Smaller ratios use exponent notation, for example 0.00012 becomes
					// "1.200E-4".
					ErrorRatioTextBox.Text = ratio.ToString("0.000");
				}
				else
				{
					ErrorRatioTextBox.Text = ratio.ToString("0.000E0");
				}
			}

			// changed for PM2255
			if (measurementResult.ReceivedCounter >= 100000000000) // 10 raised to 11 
			{
				ReceivedTextBox.Text = measurementResult.ReceivedCounter.ToString("0.000E0");
			}
			else
			{
				ReceivedTextBox.Text = measurementResult.ReceivedCounter.ToString("#,##0");
			}
			// changed for PM2255
			if (measurementResult.ErrorCounter >= 10000000000) // 10 raised to 10 
			{
				ErrorsTextBox.Text = (measurementResult.ErrorCounter).ToString("0.000E0");
			}
			else
			{
				ErrorsTextBox.Text = (measurementResult.ErrorCounter).ToString("#,##0");
			}
		}
		#endregion

		#region OutputState Methods

		private void PollOutputStateAsync()
		{
			try
		{
			DateTime referenceTime = DateTime.Now;
			bool enabled = true;
		
			while (m_AbortOutputStatePolling != null && !(m_AbortOutputStatePolling.WaitOne(0)))
			{
				// Poll the hardware for the new state
				if (m_FrameGenerator.Connected)
				{
					try
					{
						// Get output state
						enabled = m_FrameGenerator.GetOverallOutputState();
						}
					catch
					{
						// a reset may be in progress: ignore the problem
						if (m_FrameGenerator.Connected)
							throw;
					}
				}

				// Update the Gui showing the results we have (even though they may be old)
				ShowOutputState(enabled);

					// Wait until the next update is needed
					while (DateTime.Now.Subtract(referenceTime).TotalMilliseconds < 250)
					{
						Thread.Sleep(25);
					}
					referenceTime = DateTime.Now;
				}
			}
			catch (ThreadAbortException)
			{
				// The thead was requested to stop, ignore the exception.
			}
			catch (Exception ex)
			{
				ErrorDialog.ShowError(this,
					"Error",
					"Sequencer status polling failed and will be disabled. Please check the instrument connections before re-starting the sequencer state polling (via the \"Options\" menu).",
					ex);
			}
			finally
			{
				try
				{
					// Delete the old results
					BeginInvoke(new MethodInvoker(() => ShowOutputState(false)));
				}
				catch
				{ }

			}
		}

		private void ShowOutputState(bool enabled)
		{
			if (InvokeRequired)
			{
				// BeginInvoke keeps the polling thread from blocking on the UI.
				BeginInvoke(new MethodInvoker(() => ShowOutputState(enabled)));
				return;
			}

            // On a slow PC the operation "toggle" of outputs fails because of
			// overwriting the indicator here from polling. Therefore display is
			// only changed if no mouse-down was registered.
            if (! m_MouseDown)
            {
                if (enabled)
                {
                    OutputIndicatorPanel.BackgroundImage = Resources.OutputGreenIndicator;
                    m_OutputStateToolTip.SetToolTip(OutputIndicatorPanel, "The outputs are turned on");
                }
                else
                {
                    OutputIndicatorPanel.BackgroundImage = Resources.OutputRedIndicator;
                    m_OutputStateToolTip.SetToolTip(OutputIndicatorPanel, "The outputs are turned off");
                }

                OutputIndicatorPanel.BackgroundImageLayout = ImageLayout.Stretch;
            }
		}

        private void OutputIndicatorPanel_MouseDown(object sender, MouseEventArgs e)
        {
            m_MouseDown = true;
            // The pressed state shows its own indicator image until the next poll after release.
            OutputIndicatorPanel.BackgroundImage = Resources.OutputSaturatedIndicator;
        }

        private void OutputIndicatorPanel_MouseUp(object sender, MouseEventArgs e)
        {
            // The toggle is based on the state read back from the hardware, not on the indicator
            // image. m_MouseDown is cleared only afterwards, so polling cannot repaint while the
            // toggle is in progress.
            var enabled = m_FrameGenerator.GetOverallOutputState();
            m_FrameGenerator.SetOverallOutputState(!enabled);
            m_MouseDown = false;
        }
        
        #endregion

		#region Misc Events

		private void MainForm_Shown(object sender, EventArgs e)
		{
			if (CheckCommandLineSwitch(false, "-connect"))
			{
				ConnectMenuItem.PerformClick();
			}
		}
		
		private void EqPanel_InstantChange(object sender, EventArgs e)
        {
            if (ReferenceEquals(m_FrameGenerator, null))
            {
                return;
            }

            // The flag is set only around this call, so handlers reacting to the display request
            // can tell it came from here.
            m_RequestedDisplayInternally = true;
            m_FrameGenerator.DisplayCustomParameters(new FrameGeneratorParameters(FrameGeneratorParameter.DeEmphasis, EqPanel.DeEmphasis.ToString(), FrameGeneratorParameter.Preshoot, EqPanel.Preshoot.ToString()));
            m_RequestedDisplayInternally = false;
            
			// Directly apply the changes
			ApplyEqualization();
        }

        private void EqPanel_NonInstantChange(object sender, EventArgs e)
        {
            m_RequestedDisplayInternally = true;
            m_FrameGenerator.DisplayCustomParameters(new FrameGeneratorParameters(FrameGeneratorParameter.DeEmphasis, EqPanel.DeEmphasis.ToString(), FrameGeneratorParameter.Preshoot, EqPanel.Preshoot.ToString()));
            m_RequestedDisplayInternally = false;
        }
        #endregion
    }
}

/*
 * Event handlers for the main form's controls. The level handlers write the entered values into
 * the selected output level, for the main generator or the low-speed one, and the radio buttons
 * decide which properties the values mean. The button handlers open the modeless jitter,
 * interference and timing dialogs. The error-ratio handlers start and stop a background BER
 * polling thread and share the m_AbortErrorRatioPolling event with it. The menu handlers turn the
 * GUI settings into generic scripts, post-process them per instrument and then show them, save
 * them or write them to files.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Runtime.Versioning;
using System.Security;
using System.Security.Permissions;
using System.Text;
using System.Threading;
using TelbeRen.ValiFrame.Base;
using TelbeRen.ValiFrame.Instruments;
using TelbeRen.ValiFrame.UserInterface;


namespace TelbeRen.FrameGeneratorGui{
  public partial class MainForm : Form
  {
    #region Control events

    void HighLevelTextBox_ValueEntered(Object sender, EventArgs e)
    {
      if (m_Parameters.Levels.Count == 0) // may crash if count==0
        return;
      // When checked, the two boxes hold single-ended high and low levels; when cleared, they hold
      // differential amplitude and offset, so one entry means different quantities in the two
      // modes.
      if (HighLowLevelRadioButton.Checked) // LH mode
        SelectedOutputLevel.SingleEndedHighLevel = HighLevelTextBox.Value.Value;
      else // VOD mode
        SelectedOutputLevel.DifferentialAmplitude = HighLevelTextBox.Value.Value;
      // The equalization voltage hint depends on the current levels, so it is refreshed after each
      // change.
      SetEqualizationVoltageHint();
    }
    void LsGenHighLevelTextBox_ValueEntered(Object sender, EventArgs e)
    {
      if (m_Parameters.LsGenLevels.Count == 0) // may crash if count==0
        return;
      // Same mapping as the main generator, but on the low-speed generator's selected level. No
      // equalization hint is refreshed here.
      if (LsGenHighLowLevelRadioButton.Checked) // LH mode
        LsGenSelectedOutputLevel.SingleEndedHighLevel = LsGenHighLevelTextBox.Value.Value;
      else // VOD mode
        LsGenSelectedOutputLevel.DifferentialAmplitude = LsGenHighLevelTextBox.Value.Value;
    }

    void LowLevelTextBox_ValueEntered(Object sender, EventArgs e)
    {
      if (m_Parameters.Levels.Count == 0) // may crash if count==0
        return;
      // In VOD mode the low box carries the offset, not a level.
      if (HighLowLevelRadioButton.Checked) // LH mode
        SelectedOutputLevel.SingleEndedLowLevel = LowLevelTextBox.Value.Value;
      else // VOD mode
        SelectedOutputLevel.Offset = LowLevelTextBox.Value.Value;
      SetEqualizationVoltageHint();
    }

    void LsGenLowLevelTextBox_ValueEntered(Object sender, EventArgs e)
    {
      if (m_Parameters.LsGenLevels.Count == 0) // may crash if count==0
        return;
      if (LsGenHighLowLevelRadioButton.Checked) // LH mode
        LsGenSelectedOutputLevel.SingleEndedLowLevel = LsGenLowLevelTextBox.Value.Value;
      else // VOD mode
        LsGenSelectedOutputLevel.Offset = LsGenLowLevelTextBox.Value.Value;
    }

    /// <summary>
    /// Maps the three termination choices onto two flags: unterminated gives Terminated=false and
    /// HasTerminationVoltage=false, GND 50 gives true and true, and any other value (AC) gives true
    /// and false.
    /// </summary>
    void TerminationMode_ValueChanged(Object sender, EventArgs e)
    {
      if (m_Parameters.Levels.Count == 0) // may crash if count==0
        return;
      // read GUI and update parameters
      if (m_TerminationMode.Value == TerminationModeE.unterminated)
      {
        SelectedOutputLevel.Terminated = false;
        SelectedOutputLevel.HasTerminationVoltage = false;
      }
      else if (m_TerminationMode.Value == TerminationModeE.unterminatedGNDTermination50)
      {
        SelectedOutputLevel.Terminated = true;
        SelectedOutputLevel.HasTerminationVoltage = true;
      }
      else // AC
      {
        SelectedOutputLevel.Terminated = true;
        SelectedOutputLevel.HasTerminationVoltage = false;
      }
      // update GUI (default low/high level if necessary)
      DisplayVoltageLevels();
    }

    /// <summary>
    /// Low-speed counterpart of TerminationMode_ValueChanged, with the same three-way mapping of
    /// flags.
    /// </summary>
    void LsGenTerminationMode_ValueChanged(Object sender, EventArgs e)
    {
      if (m_Parameters.LsGenLevels.Count == 0) // may crash if count==0
        return;
      // read GUI and update parameters
      if (m_LsGenTerminationMode.Value == TerminationModeE.unterminated)
      {
        LsGenSelectedOutputLevel.Terminated = false;
        LsGenSelectedOutputLevel.HasTerminationVoltage = false;
      }
      else if (m_LsGenTerminationMode.Value == TerminationModeE.unterminatedGNDTermination50)
      {
        LsGenSelectedOutputLevel.Terminated = true;
        LsGenSelectedOutputLevel.HasTerminationVoltage = true;
      }
      else // AC
      {
        LsGenSelectedOutputLevel.Terminated = true;
        LsGenSelectedOutputLevel.HasTerminationVoltage = false;
      }
      // update GUI (default low/high level if necessary)
      DisplayLsGenVoltageLevels();
    }

    void ForceAmplitudeCheckBox_CheckedChanged(Object sender, EventArgs e)
    {
      // The parameters must be read from the GUI first, so the apply step that follows sends the
      // new checkbox state and not the old one.
      UpdateParametersFromGui();
      ApplyLevelsButton_Click(sender, e);
    }

    #region Jitter tab events

    #region Jitter dialog events

    /// <summary>
    /// Creates the jitter dialog on first use only and keeps it. Later clicks reuse the same
    /// instance, so its state lasts between openings.
    /// </summary>
    void JitterSscButton_Click(Object sender, EventArgs e)
    {
      if (m_JitterSetupDialog == null)
      {
        m_JitterSetupDialog = new JitterSetupDialog(m_FrameGenerator, this);

        // Passes on the main form's tooltip setting, so the new dialog shows quick info the same
        // way.
        if (m_JitterSetupDialog is JitterSetupDialog)
          ((JitterSetupDialog)m_JitterSetupDialog).QuickInfo.Active = this.QuickInfo.Active;

        // Called only when the dialog has just been created, before it is shown for the first
        // time.
        m_FrameGenerator.DisplayAllSettings();
      }
      // A dialog that is already open is raised rather than shown a second time. Show(this) opens
      // it modeless and owned by the main form.
      if (m_JitterSetupDialog.Visible)
        m_JitterSetupDialog.BringToFront();
      else
        m_JitterSetupDialog.Show(this);
    }

    #endregion

    #region Interference tab events (InterferenceSetupDialog)

    /// <summary>
    /// Same lazy create-once-then-show pattern as the jitter dialog, for interference settings.
    /// </summary>
    void InterferenceButton_Click(Object sender, EventArgs e)
    {
      if (m_InterferenceSetupDialog == null)
      {
        m_InterferenceSetupDialog = new InterferenceSetupDialog(m_FrameGenerator, this);
        m_InterferenceSetupDialog.QuickInfo.Active = this.QuickInfo.Active;

        m_FrameGenerator.DisplayAllSettings();
      }
      if (m_InterferenceSetupDialog.Visible)
        m_InterferenceSetupDialog.BringToFront();
      else
        m_InterferenceSetupDialog.Show(this);
    }

    #endregion
    
    #endregion

    #region Pattern tab events
    #region File menu event

    void ResourceUsageInfoMenuItem_Click(Object sender, EventArgs e)
    {
      using (var process = System.Diagnostics.Process.GetCurrentProcess())
      {
        StringBuilder message = new StringBuilder();
        // Shifting right by 20 divides the byte count by 2^20 and drops the remainder, so
        // 52,428,800 bytes shows as 50 MB.
        message.Append("Working set:\t" + (process.WorkingSet64 >> 20) + " MB\r\n");
        message.Append("Private memory:\t" + (process.PrivateMemorySize64 >> 20) + " MB\r\n");
        // GetTotalMemory(false) returns the current estimate without forcing a collection first,
        // so this reading does not itself change the heap.
        message.Append("Managed heap:\t" + (GC.GetTotalMemory(false) >> 20) + " MB\r\n");
        message.Append("Handles:\t" + process.HandleCount + "\r\n");
        message.Append("Threads:\t" + process.Threads.Count);
        Services.UserInteraction.ShowMessage(message.ToString(), "Resource Usage Information", UserInteraction.OptionsE.Ok, UserInteraction.IconE.Information);
      }
    }

    void CollectGarbageMenuItem_Click(Object sender, EventArgs e)
    {
      // Objects freed by finalizers are collected in the second pass.
      GC.Collect();
      GC.WaitForPendingFinalizers();
      GC.Collect();
    }

    /// <summary>
    /// Lets the user pick a folder, starting at selectedPath or else at the current directory;
    /// null when cancelled.
    /// </summary>
    string SelectFolder(string description, string selectedPath)
    {
      using (var dialog = new FolderBrowserDialog())
      {
        dialog.Description = description;
        // An empty start path falls back to the process's current directory.
        dialog.SelectedPath = selectedPath != "" ? selectedPath : Environment.CurrentDirectory;
        // Returns null on cancel; callers use that to abort.
        return dialog.ShowDialog(this) == DialogResult.OK ? dialog.SelectedPath : null;
      }
    }

    #endregion

    #region Error ratio tab events

    /// <summary>
    /// Acts as both start and reset. While Stop is enabled a measurement is already running, so
    /// only the counters are reset. Otherwise the measurement is enabled and a new polling thread
    /// is started.
    /// </summary>
    void StartBerMeasurementButton_Click(Object sender, EventArgs e)
    {
      try
      {
        if (StopErrorRatioMeasurementButton.Enabled)
        {
          m_FrameGenerator.ResetBerMeasurement();
        }
        else
        {
          m_FrameGenerator.EnableBerMeasurement(true);
          m_FrameGenerator.ResetBerMeasurement();
          StartErrorRatioMeasurementButton.Text = "Reset " + m_ErrorRatioMode + "\r\nMeasurement";
          // Clears the stored last result, so the new run begins from zero.
          m_LastMeasurementResult.ReceivedCounter = 0;
          m_LastMeasurementResult.ErrorCounter = 0;
          if (m_AbortErrorRatioPolling == null)
          {
            m_AbortErrorRatioPolling = new ManualResetEvent(false);
          }
          // Signals any earlier polling thread to end before a new one is made.
          m_AbortErrorRatioPolling.Set();
          bool done = true;
          if (m_BerPollingThread != null && m_BerPollingThread.IsAlive)
          {
            // The wait runs under a progress dialog. If WaitOnThread reports false, the old thread
            // did not finish, and the start is cancelled through the stop handler.
            RunWithProgressDialog("Waiting On Thread", delegate { done = WaitOnThread(ref m_BerPollingThread); }, false);
          }
          if (!done)
          {
            StopErrorRatioMeasurementButton.PerformClick();
            return;
          }

          if (m_AbortErrorRatioPolling == null)
          {
            m_AbortErrorRatioPolling = new ManualResetEvent(false);
          }

          // Must be cleared after the old thread has ended. Otherwise the new thread would see the
          // abort signal and exit at once.
          this.m_AbortErrorRatioPolling.Reset();

          m_BerPollingThread = new Thread(PollErrorRatioAsync);
          // Copies the UI thread's cultures, so numbers formatted by the polling thread match the
          // rest of the GUI.
          m_BerPollingThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
          m_BerPollingThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
          m_BerPollingThread.Name = "BER Polling Thread";
          // A background thread does not keep the process alive when the form closes.
          m_BerPollingThread.IsBackground = true;
          m_BerPollingThread.Start();

          // Enabling Stop also marks the measurement as running for the next click on Start. The
          // result boxes switch from greyed to normal text.
          this.StopErrorRatioMeasurementButton.Enabled = true;
          this.ErrorRatioTextBox.ForeColor = SystemColors.ControlText;
          this.ErrorsTextBox.ForeColor = SystemColors.ControlText;
          this.ReceivedTextBox.ForeColor = SystemColors.ControlText;
        }
      }
      catch (Exception exception)
      {
        // Any failure rolls the GUI back through the stop handler before the error is shown.
        StopErrorRatioMeasurementButton.PerformClick();
        // The message text is matched to tell a missing user pattern apart from other failures.
        if (exception.Message.Contains("only user pattern are allowed on error detector"))
        {
          ErrorDialog.ShowError(this, "Error", "Cannot start error polling with no valid test pattern applied. BER polling was disabled. Please apply the pattern to the generator and try again.", exception);
        }
        else
        {
          ErrorDialog.ShowError(this, "Error", "Starting the BER polling thread failed. BER polling was disabled. Please check the instrument connections before re-starting the BER measurement.", exception);
        }
      }
    }

    /// <summary>
    /// Signals the polling thread to end and disables the measurement on the instrument. The GUI is
    /// reset to stopped even when that call throws, because these lines come after the catch.
    /// </summary>
    void BerStopButton_Click(Object sender, EventArgs e)
    {
      try
      {
        if (m_AbortErrorRatioPolling == null)
        {
          m_AbortErrorRatioPolling = new ManualResetEvent(false);
        }
        m_AbortErrorRatioPolling.Set();
        m_FrameGenerator.EnableBerMeasurement(false);
      }
      catch (Exception exception)
      {
        ErrorDialog.ShowError(this, "Error", "Stopping the BER polling thread failed. Please check the instrument connections before re-starting the BER measurement.", exception);
      }
      this.StopErrorRatioMeasurementButton.Enabled = false;
      this.ErrorRatioTextBox.ForeColor = SystemColors.ControlDark;
      this.ErrorsTextBox.ForeColor = SystemColors.ControlDark;
      this.ReceivedTextBox.ForeColor = SystemColors.ControlDark;
      // Restores the Start caption that StartBerMeasurementButton_Click changed to Reset.
      StartErrorRatioMeasurementButton.Text = "Start " + m_ErrorRatioMode + "\r\nMeasurement";
    }

    void CopyBerMenuItem_Click(Object sender, EventArgs e)
    {
      StringBuilder message = new StringBuilder();
      // Copies the displayed text of the three result boxes, not the raw counters, as
      // tab-separated label and value lines.
      message.Append("Total " + m_ErrorRatioUnit + "s:\t" + this.ReceivedTextBox.Text + "\r\n");
      message.Append("Erroneous " + m_ErrorRatioUnit + "s:\t" + this.ErrorsTextBox.Text + "\r\n");
      message.Append(m_ErrorRatioUnit + " error rate:\t" + this.ErrorRatioTextBox.Text);
      Clipboard.SetText(message.ToString());
    }

    void GenerateJBertFilesMenuItem_Click(Object sender, EventArgs e)
    {
      // Uses the pattern path as the starting folder. Cancelling the folder choice ends the
      // command with nothing written.
      string folder = SelectFolder("Folder the post-processed script and the pattern files are written to", m_PatternPath);
      if (folder == null)
        return;

      bool scriptsWritten = false;
      RunWithProgressDialog("Generating J-BERT files...", delegate
      {
        try
        {
          UpdateParametersFromGui();
          // One script per instrument, as the post-processed script viewer makes them.
          string[] names = m_FrameGenerator.InstrumentNames;
          // With no instrument names, one script is made for a null name, and its file gets no
          // name suffix.
          if (names == null || names.Length == 0)
            names = new string[] { null };

          var scriptMaker = new SequenceScriptMaker();
          scriptMaker.EnforceSeparateSequences = true;
          foreach (string name in names)
          {
            string script = GetScript(name);
            // A null script or sequence returns from the delegate before scriptsWritten is set, so
            // no pattern download or message follows.
            if (script == null)
              return;

            UpdateProgressDialogText("Post-processing script...");
            // The instrument that matches the low-speed generator name gets the low-speed sequence
            // generator; every other instrument gets the normal one.
            PatternSequence sequence = (!string.IsNullOrEmpty(name) && name == m_FrameGenerator.LowSpeedGeneratorName)
              ? m_FrameGenerator.GenerateLowSpeedGeneratorPatternSequence(script)
              : m_FrameGenerator.GeneratePatternSequence(script);
            if (sequence == null)
              return;

            // For example, an instrument named A is written as PostProcessedScript_A.txt, and the
            // null-name case as PostProcessedScript.txt.
            File.WriteAllText(Path.Combine(folder, "PostProcessedScript" + (name == null ? "" : "_" + name) + ".txt"),
              scriptMaker.GenerateSequenceScript(sequence));
          }
          scriptsWritten = true;
        }
        catch (PlaintextScriptException exception)
        {
          ErrorDialog.ShowError(this, "Syntax Error", "Generating the post-processed script failed: " + exception.Plaintext + ".", exception);
        }
        catch (Exception exception)
        {
          ErrorDialog.ShowError(this, "Error", "Writing the post-processed script files failed.", exception);
        }

        // The pattern files are written by the pattern download, which needs the instruments.
        if (scriptsWritten && m_FrameGenerator.Connected)
        {
          // m_PatternPath is pointed at the chosen folder for the duration of the download, so the
          // pattern files land there, and then it is set back.
          string patternPath = m_PatternPath;
          m_PatternPath = folder;
          DownloadPattern();
          m_PatternPath = patternPath;
        }
      }, false);

      // Checked after the progress dialog closes, so the user learns why no pattern files
      // appeared.
      if (scriptsWritten && !m_FrameGenerator.Connected)
      {
        Services.UserInteraction.ShowMessage("The post-processed script was written to " + folder + ". " +
          "The pattern files are written at a pattern download only: connect to the instruments to get them too.",
          "Generate J-BERT Files", UserInteraction.OptionsE.Ok, UserInteraction.IconE.Information);
      }
    }

    void GenerateValiFrameScriptFilesMenuItem_Click(Object sender, EventArgs e)
    {
      // The script files are made per connected instrument, so nothing is asked of the user until
      // a connection exists.
      if (!m_FrameGenerator.Connected)
      {
        Services.UserInteraction.ShowMessage("The ValiFrame script files are written one for each connected instrument: connect to the instruments first.",
          "Generate ValiFrame Script Files", UserInteraction.OptionsE.Ok, UserInteraction.IconE.Information);
        return;
      }
      // An empty start path makes SelectFolder begin at the current directory.
      string folder = SelectFolder("Folder the ValiFrame script files are written to", "");
      if (folder == null)
        return;

      try
      {
        this.Cursor = Cursors.WaitCursor;
        GenerateValiFrameScripts(folder);
      }
      catch (PlaintextScriptException exception)
      {
        ErrorDialog.ShowError(this, "Syntax Error", "Generating the ValiFrame script files failed: " + exception.Plaintext + ".", exception);
      }
      catch (Exception exception)
      {
        ErrorDialog.ShowError(this, "Error", "Generating the ValiFrame script files failed.", exception);
      }
      finally
      {
        // The finally block restores the cursor on success and on every failure.
        this.Cursor = Cursors.Default;
      }
    }

    #endregion

    #endregion

    #region Timing tab events

    void TimingDialogButton_Click(Object sender, EventArgs e)
    {
      if (m_TimingSetupDialog == null)
      {
        // Unlike the other two dialogs, this one also receives the application control.
        m_TimingSetupDialog = new TimingSetupDialog(m_FrameGenerator, m_ApplicationControl, this);

        if (m_TimingSetupDialog is TimingSetupDialog)
          ((TimingSetupDialog)m_TimingSetupDialog).QuickInfo.Active = this.QuickInfo.Active;

        m_FrameGenerator.DisplayAllSettings();
      }
      if (m_TimingSetupDialog.Visible)
        m_TimingSetupDialog.BringToFront();
      else
        m_TimingSetupDialog.Show(this);
    }

    #endregion

    #region Control tab events
    #region Enhanced menu event

    void RestartSequencerMenuItem_Click(Object sender, EventArgs e)
    {
      try
      {
        m_FrameGenerator.RestartSequencer();
      }
      catch (Exception exception)
      {
        ErrorDialog.ShowError(this, "Error", "Restarting the sequencer hardware failed. Please check the instrument connections and try again.", exception);
      }
    }

    #endregion

    #region File menu events

    void InsertErrorButton_Click(Object sender, EventArgs e)
    {
      try
      {
        // Inserts one error; the meaning of the false argument is not shown here.
        m_FrameGenerator.InsertError(1, false);
      }
      catch (Exception exception)
      {
        ErrorDialog.ShowError(this, "Error", "Inserting a single error to the generated data failed. Please check the instrument connections and try again.", exception);
      }
    }

    void AutoAlignButton_Click(Object sender, EventArgs e)
    {
      // AutoAlign runs under a progress dialog; the third argument is true here, where the other
      // callers pass false.
      RunWithProgressDialog("Auto Align", AutoAlign, true);
    }

    /// <summary>
    /// Builds a small modal prompt in code. The entered seconds become an override of the
    /// auto-align timeout.
    /// </summary>
    void SetAutoAlignTimeoutMenuItem_Click(Object sender, EventArgs e)
    {
      using (Form prompt = new Form())
      {
        NumericUpDown secondsBox = new NumericUpDown();
        Button okButton = new Button();
        Button cancelButton = new Button();
        Label label = new Label();

        prompt.SuspendLayout();
        prompt.ClientSize = new Size(260, 90);
        prompt.FormBorderStyle = FormBorderStyle.FixedDialog;
        prompt.MaximizeBox = false;
        prompt.MinimizeBox = false;
        prompt.ShowInTaskbar = false;
        prompt.StartPosition = FormStartPosition.CenterParent;
        prompt.Text = "Set Auto-Align Timeout";

        label.Location = new Point(10, 10);
        label.Size = new Size(240, 20);
        label.Text = "Timeout in seconds (0: the default of 3 minutes):";

        secondsBox.Location = new Point(10, 32);
        secondsBox.Size = new Size(100, 20);
        // Caps the entry at 3600 seconds, one hour.
        secondsBox.Maximum = 3600;
        // Shows the current override when one is active, and 0 when none is.
        secondsBox.Value = m_OverrideAutoAlignTimeOut ? (decimal)m_AutoAlignTimeOut.TotalSeconds : 0;

        okButton.Text = "&OK";
        okButton.Location = new Point(95, 60);
        okButton.DialogResult = DialogResult.OK;
        cancelButton.Text = "&Cancel";
        cancelButton.Location = new Point(175, 60);
        cancelButton.DialogResult = DialogResult.Cancel;

        prompt.Controls.AddRange(new Control[] { label, secondsBox, okButton, cancelButton });
        prompt.AcceptButton = okButton;
        prompt.CancelButton = cancelButton;
        // AcceptButton and CancelButton let Enter and Escape close the prompt with OK or Cancel.
        prompt.ResumeLayout(true);

        if (prompt.ShowDialog(this) == DialogResult.OK)
        {
          // Entering 90 sets the override flag and a timeout of 90 s. Entering 0 clears the flag
          // and leaves m_AutoAlignTimeOut unchanged, since only the flag is then consulted.
          m_OverrideAutoAlignTimeOut = secondsBox.Value > 0;
          if (m_OverrideAutoAlignTimeOut)
            m_AutoAlignTimeOut = TimeSpan.FromSeconds((double)secondsBox.Value);
        }
      }
    }

    void ShowPropertiesFileMenuItem_Click(Object sender, EventArgs e)
    {
      // Shows where the exe configuration and the per-user roaming-and-local settings files live,
      // as paths resolved by ConfigurationManager.
      Services.UserInteraction.ShowMessage(
        "Application configuration:\r\n" + System.Configuration.ConfigurationManager.OpenExeConfiguration(System.Configuration.ConfigurationUserLevel.None).FilePath +
        "\r\n\r\nUser settings:\r\n" + System.Configuration.ConfigurationManager.OpenExeConfiguration(System.Configuration.ConfigurationUserLevel.PerUserRoamingAndLocal).FilePath,
        "Application Config Files", UserInteraction.OptionsE.Ok, UserInteraction.IconE.Information);
    }

    void PollSequencerStatusMenuItem_Click(Object sender, EventArgs e)
    {
      // Toggles sequencer state polling relative to its current state.
      SetSequencerPollingEnabled(!m_StatePollingEnabled, true);
    }

    void ViewPostProcessedScriptMenuItem_Click(Object sender, EventArgs e)
    {
      // One output slot per instrument, or a single slot when there are no names. This array is
      // filled only after all sequences are made.
      string[] postProcessedScript = (m_FrameGenerator.InstrumentNames == null || m_FrameGenerator.InstrumentNames.Length == 0)
                ? new string[1]
                : new string[m_FrameGenerator.InstrumentNames.Length];

      UpdateParametersFromGui();
      RunWithProgressDialog("Generating script...", delegate
      {
        try
        {
          // Reads the GUI again inside the delegate, after the read just before it.
          UpdateParametersFromGui();
          string[] script;
          int lowSpeedGeneratorIndex = -1;
          if (m_FrameGenerator.InstrumentNames == null || m_FrameGenerator.InstrumentNames.Length == 0)
          {
            script = new string[1];
            script[0] = GetScript(null);
          }
          else
          {
            script = new string[m_FrameGenerator.InstrumentNames.Length];
            for (int i = 0; i < m_FrameGenerator.InstrumentNames.Length; i++)
            {
              string name = m_FrameGenerator.InstrumentNames[i];
              script[i] = GetScript(name);
              // Records which index belongs to the low-speed generator. It stays -1 when the name
              // is empty or no instrument matches, and then every script uses the normal
              // generator.
              if (!string.IsNullOrEmpty(m_FrameGenerator.LowSpeedGeneratorName) && m_FrameGenerator.InstrumentNames[i] == m_FrameGenerator.LowSpeedGeneratorName)
                lowSpeedGeneratorIndex = i;
            }
          }
          // Only the first script is checked for null here; a null from a later script reaches
          // sequence generation.
          if (script[0] == null)
            return;

          UpdateProgressDialogText("Processing generic script...");
          PatternSequence[] sequence = new PatternSequence[script.Length];
          for (int sequenceIndex = 0; sequenceIndex < script.Length; sequenceIndex++)
          {
            if (sequenceIndex == lowSpeedGeneratorIndex)
              sequence[sequenceIndex] = m_FrameGenerator.GenerateLowSpeedGeneratorPatternSequence(script[sequenceIndex]);
            else
              sequence[sequenceIndex] = m_FrameGenerator.GeneratePatternSequence(script[sequenceIndex]);
            // A null sequence leaves the delegate while every output slot is still empty, so the
            // viewer below does not open.
            if (sequence[sequenceIndex] == null)
              return;
          }

          UpdateProgressDialogText("Post-processing script...");
          var scriptMaker = new SequenceScriptMaker();
          scriptMaker.EnforceSeparateSequences = true;
          for (int sequenceIndex = 0; sequenceIndex < sequence.Length; sequenceIndex++)
          {
            postProcessedScript[sequenceIndex] = scriptMaker.GenerateSequenceScript(sequence[sequenceIndex]);
          }
        }
        catch (PlaintextScriptException exception)
        {
          ErrorDialog.ShowError(this, "Syntax Error", "Generating the post-processed script failed: " + exception.Plaintext + ".", exception);
        }
        catch (Exception exception)
        {
          ErrorDialog.ShowError(this, "Error", "Generating the post-processed script failed, an unknown error occurred.", exception);
        }
      }, false);

      // The viewer opens only if at least the first post-processed script was produced. After an
      // exception, slot 0 stays null.
      if (postProcessedScript != null && postProcessedScript[0] != null)
      {
        var dialog = new PatternEditorForm(m_FrameGenerator);
        dialog.InstrumentNames = m_FrameGenerator.InstrumentNames;
        dialog.ViewScript(this, "Post-Processed Script Viewer", postProcessedScript, false);
      }
    }

    void SaveScriptMenuItem_Click(Object sender, EventArgs e)
    {
      if (SaveScriptDialog.ShowDialog() != DialogResult.OK)
        return;

      string script = null;
      // The unprocessed script for the null instrument name is generated under a progress dialog
      // before the file is written.
      RunWithProgressDialog("Processing", delegate { script = GetUnprocessedScript(null); }, false);

      try
      {
        this.Cursor = Cursors.WaitCursor;
        File.WriteAllText(SaveScriptDialog.FileName, script);
      }
      catch (Exception exception)
      {
        ErrorDialog.ShowError(this, "Save Script Error", "Saving the script to file failed", exception);
      }
      finally
      {
        this.Cursor = Cursors.Default;
      }
    }

    void ShowConnectionMenuItem_Click(Object sender, EventArgs e)
    {
      if (!m_FrameGenerator.Connected)
        return;

      // Shown only while connected, since the dialog displays the current connection info.
      m_ApplicationControl.ShowConnectionDialog(m_FrameGenerator.ConnectionInfo);
    }

    void ShowTooltipsMenuItem_Click(Object sender, EventArgs e)
    {
      // Flips the saved tooltip setting and applies it.
      SetTooltipsEnabled(!Properties.Settings.Default.ShowTooltips);
    }

    /// <summary>
    /// Switches the label between the current and the accumulated ratio. The shown ratio is reset
    /// to n/a because the old value was of the other kind.
    /// </summary>
    void CurrentBerCheckBox_CheckedChanged(object sender, EventArgs e)
    {
      if (CurrentErrorRatioCheckBox.Checked)
      {
        CurrentErrorRatioCheckBox.Text = "Current:";
      }
      else
      {
        CurrentErrorRatioCheckBox.Text = "Accum.:";
      }
      ErrorRatioTextBox.Text = m_ErrorRatioMode + " n/a";
    }

    #endregion

    #region Deembedding Settings

    /// <summary>
    /// May be raised from a non-UI thread. In that case it re-invokes itself synchronously on the
    /// UI thread and returns, so the control changes below always run on the UI thread.
    /// </summary>
    void OnM8000CouplingModeChanged(Object sender, EventArgs e)
    {
      if (this.InvokeRequired)
      {
        this.Invoke(new MethodInvoker(delegate { OnM8000CouplingModeChanged(sender, e); }));
        return;
      }
      // The low-level controls and the high/low radio button are enabled only in logical-high
      // coupling. In other modes the high box is left as the only input.
      bool isLH = ((VFParameter<M8000CouplingE>)m_FrameGenerator.M8000CouplingMode).Value == M8000CouplingE.LogicalHigh;
      HighLowLevelRadioButton.Enabled = isLH;
      LowLevelLabel.Enabled = isLH;
      LowLevelTextBox.Enabled = isLH;
    }

    #endregion

    #endregion

    /// <summary>
    /// Shift+Alt+D reveals the debug menu. Nothing here hides it again.
    /// </summary>
    void MainForm_KeyDown(Object sender, KeyEventArgs eventArgs)
    {
      if (eventArgs.Shift)
      {
        if (eventArgs.Alt)
        {
          if (eventArgs.KeyCode == Keys.D)
          {
            DebugMenuItem.Visible = true;
            return;
          }
        }
      }
    }

    #endregion

    /// <summary>
    /// Disposes the form's designer components container when disposing is true, then lets the base
    /// form release its own resources.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
  }
}

using TelbeRen.FrameGeneratorGui.Properties;
using TelbeRen.ValiFrame.UserInterface;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
#pragma warning disable 1591

namespace TelbeRen.FrameGeneratorGui
{
    partial class MainForm
    {
        void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TelbeRen.FrameGeneratorGui.MainForm));
            this.QuickInfo = new ToolTip(components);
            this.LoadSettingsButton = new Button();
            this.SaveSettingsButton = new Button();
            this.ConnectApplyButton = new Button();
            this.CloseButton = new Button();
            this.TerminationModeComboBox = new ComboBox();
            this.HighLowLevelRadioButton = new RadioButton();
            this.AmplitudeOffsetRadioButton = new RadioButton();
            this.LevelChannelComboBox = new ComboBox();
            this.ApplyLevelsButton = new Button();
            this.VoltageTrackBar = new TrackBar();
            this.JitterSscButton = new System.Windows.Forms.Button();
            ManualTriggerButton = new System.Windows.Forms.Button();
            ErrorRatioTextBox = new System.Windows.Forms.Label();
            BerMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            CopyBerMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            StopErrorRatioMeasurementButton = new System.Windows.Forms.Button();
            StartErrorRatioMeasurementButton = new System.Windows.Forms.Button();
            InterferenceButton = new System.Windows.Forms.Button();
            InsertErrorButton = new System.Windows.Forms.Button();
            AutoAlignButton = new System.Windows.Forms.Button();
            TimingDialogButton = new System.Windows.Forms.Button();
            LowLevelTextBox = new VFValueTextBox();
            HighLevelTextBox = new VFValueTextBox();
            SpecificContainer = new System.Windows.Forms.Panel();
            MainMenu = new System.Windows.Forms.MenuStrip();
            FileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            SaveSettingsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            LoadSettingsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem8 = new System.Windows.Forms.ToolStripSeparator();
            SaveScriptMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            Separator1MenuItem = new System.Windows.Forms.ToolStripSeparator();
            ExitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            AboutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            InstrumentsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ConnectMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            DisconnectMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ShowConnectionMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            ApplyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            DownloadPatternMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            RestoreDefaultsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            RestartSequencerMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            OptionsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ExpertModeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            PollSequencerStatusMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ShowTooltipsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            DebugMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ViewPostProcessedScriptMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            GenerateValiFrameScriptFilesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            GenerateJBertFilesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            SetPatternPathMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            SetAutoAlignTimeoutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            ShowPropertiesFileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
            ResourceUsageInfoMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            CollectGarbageMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            LevelGroupBox = new System.Windows.Forms.GroupBox();
            VoltageLevelsTabControl = new System.Windows.Forms.TabControl();
            MainGeneratorVoltageLevelsTabPage = new System.Windows.Forms.TabPage();
            OutputIndicatorPanel = new System.Windows.Forms.Panel();
            EqPanel = new EqualizationPanel();
            label13 = new System.Windows.Forms.Label();
            VoltageBottomLabel = new System.Windows.Forms.Label();
            ForceAmplitudePanel = new System.Windows.Forms.Panel();
            ForceAmplitudeCheckBox = new System.Windows.Forms.CheckBox();
            label1 = new System.Windows.Forms.Label();
            ForceAmplitudeTextBox = new VFValueTextBox();
            VoltageTopLabel = new System.Windows.Forms.Label();
            LevelScrollBarLabel = new System.Windows.Forms.Label();
            label7 = new System.Windows.Forms.Label();
            LowLevelLabel = new System.Windows.Forms.Label();
            HighLevelLabel = new System.Windows.Forms.Label();
            LsGeneratorVoltageLevelsTabPage = new System.Windows.Forms.TabPage();
            LsGenVoltageBottomLabel = new Label();
            LsGenVoltageTopLabel = new Label();
            LsGenLevelScrollBarLabel = new Label();
            LsGenVoltageTrackBar = new TrackBar();
            LsGenApplyLevelsButton = new Button();
            LsGenLowLevelLabel = new Label();
            LsGenHighLevelLabel = new Label();
            LsGenAmplitudeOffsetRadioButton = new RadioButton();
            LsGenHighLowLevelRadioButton = new RadioButton();
            LsGenTerminationModeComboBox = new ComboBox();
            LsGenLevelChannelComboBox = new ComboBox();
            label3 = new Label();
            label2 = new Label();
            LsGenLowLevelTextBox = new VFValueTextBox();
            LsGenHighLevelTextBox = new VFValueTextBox();
            TimingGroupBox = new System.Windows.Forms.GroupBox();
            TimingStatusLabel = new System.Windows.Forms.Label();
            LoadSettingsFileDialog = new System.Windows.Forms.OpenFileDialog();
            SaveSettingsFileDialog = new System.Windows.Forms.SaveFileDialog();
            SequencerGroupBox = new System.Windows.Forms.GroupBox();
            SequencerStateLabel = new System.Windows.Forms.Label();
            ErrorRatioGroupBox = new System.Windows.Forms.GroupBox();
            CurrentErrorRatioCheckBox = new System.Windows.Forms.CheckBox();
            ErrorsLabel = new System.Windows.Forms.Label();
            ReceivedTextBox = new System.Windows.Forms.Label();
            ReceivedLabel = new System.Windows.Forms.Label();
            ErrorsTextBox = new System.Windows.Forms.Label();
            groupBox4 = new System.Windows.Forms.GroupBox();
            InterferenceIsActiveLabel = new System.Windows.Forms.Label();
            JitterIsActiveLabel = new System.Windows.Forms.Label();
            SaveScriptDialog = new System.Windows.Forms.SaveFileDialog();
            BertControlGroupBox = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.VoltageTrackBar)).BeginInit();
            BerMenu.SuspendLayout();
            this.MainMenu.SuspendLayout();
            LevelGroupBox.SuspendLayout();
            VoltageLevelsTabControl.SuspendLayout();
            MainGeneratorVoltageLevelsTabPage.SuspendLayout();
            ForceAmplitudePanel.SuspendLayout();
            LsGeneratorVoltageLevelsTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(LsGenVoltageTrackBar)).BeginInit();
            TimingGroupBox.SuspendLayout();
            SequencerGroupBox.SuspendLayout();
            ErrorRatioGroupBox.SuspendLayout();
            groupBox4.SuspendLayout();
            BertControlGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // QuickInfo
            // 
            this.QuickInfo.AutoPopDelay = 1000000;
            this.QuickInfo.InitialDelay = 0;
            this.QuickInfo.ReshowDelay = 0;
            this.QuickInfo.ShowAlways = true;
            // 
            // LoadSettingsButton
            // 
            this.LoadSettingsButton.Location = new System.Drawing.Point(384, 534);
            this.LoadSettingsButton.Name = "LoadSettingsButton";
            this.LoadSettingsButton.Size = new System.Drawing.Size(144, 32);
            this.LoadSettingsButton.TabIndex = 10;
            this.LoadSettingsButton.Text = "&Load and Apply...";
            this.QuickInfo.SetToolTip(this.LoadSettingsButton, "Restore settings from file and apply them to the instruments");
            this.LoadSettingsButton.UseVisualStyleBackColor = true;
            this.LoadSettingsButton.Click += new System.EventHandler(this.LoadSettingsMenuItem_Click);
            // 
            // SaveSettingsButton
            // 
            this.SaveSettingsButton.Location = new System.Drawing.Point(234, 534);
            this.SaveSettingsButton.Name = "SaveSettingsButton";
            this.SaveSettingsButton.Size = new System.Drawing.Size(144, 32);
            this.SaveSettingsButton.TabIndex = 9;
            this.SaveSettingsButton.Text = "&Apply and Save...";
            this.QuickInfo.SetToolTip(this.SaveSettingsButton, "Apply parameters and save them to a file");
            this.SaveSettingsButton.UseVisualStyleBackColor = true;
            this.SaveSettingsButton.Click += new System.EventHandler(this.SaveSettingsMenuItem_Click);
            // 
            // ConnectApplyButton
            // 
            this.ConnectApplyButton.BackColor = System.Drawing.SystemColors.Highlight;
            this.ConnectApplyButton.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ConnectApplyButton.Location = new System.Drawing.Point(8, 534);
            this.ConnectApplyButton.Name = "ConnectApplyButton";
            this.ConnectApplyButton.Size = new System.Drawing.Size(144, 32);
            this.ConnectApplyButton.TabIndex = 8;
            this.ConnectApplyButton.Text = "&Connect...";
            this.QuickInfo.SetToolTip(this.ConnectApplyButton, "Connect to instruments");
            this.ConnectApplyButton.UseVisualStyleBackColor = false;
            this.ConnectApplyButton.Click += new System.EventHandler(this.ConnectApplyButton_Click);
            // 
            // CloseButton
            // 
            this.CloseButton.Location = new System.Drawing.Point(671, 534);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(97, 32);
            this.CloseButton.TabIndex = 11;
            this.CloseButton.Text = "Close";
            this.QuickInfo.SetToolTip(this.CloseButton, "Close application");
            this.CloseButton.UseVisualStyleBackColor = true;
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // TerminationModeComboBox
            // 
            this.TerminationModeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.TerminationModeComboBox.FormattingEnabled = true;
            this.TerminationModeComboBox.Items.AddRange(new object[] {
            "Unterminated",
            "50 Ω into GND",
            "100 Ω differential"});
            this.TerminationModeComboBox.Location = new System.Drawing.Point(97, 19);
            this.TerminationModeComboBox.Name = "TerminationModeComboBox";
            this.TerminationModeComboBox.Size = new System.Drawing.Size(114, 21);
            this.TerminationModeComboBox.TabIndex = 3;
            this.QuickInfo.SetToolTip(this.TerminationModeComboBox, "Specify how the selected channel is terminated,\r\nso the levels can be calculated" +
        " correctly");
            // 
            // HighLowLevelRadioButton
            // 
            this.HighLowLevelRadioButton.AutoSize = true;
            this.HighLowLevelRadioButton.Location = new System.Drawing.Point(3, 46);
            this.HighLowLevelRadioButton.Name = "HighLowLevelRadioButton";
            this.HighLowLevelRadioButton.Size = new System.Drawing.Size(101, 17);
            this.HighLowLevelRadioButton.TabIndex = 4;
            this.HighLowLevelRadioButton.Text = "High/Low Level";
            this.QuickInfo.SetToolTip(this.HighLowLevelRadioButton, "Edit voltage as high level and low level");
            this.HighLowLevelRadioButton.UseVisualStyleBackColor = true;
            this.HighLowLevelRadioButton.CheckedChanged += new System.EventHandler(this.HighLowLevelRadioButton_CheckedChanged);
            // 
            // AmplitudeOffsetRadioButton
            // 
            this.AmplitudeOffsetRadioButton.AutoSize = true;
            this.AmplitudeOffsetRadioButton.Checked = true;
            this.AmplitudeOffsetRadioButton.Location = new System.Drawing.Point(3, 69);
            this.AmplitudeOffsetRadioButton.Name = "AmplitudeOffsetRadioButton";
            this.AmplitudeOffsetRadioButton.Size = new System.Drawing.Size(104, 17);
            this.AmplitudeOffsetRadioButton.TabIndex = 5;
            this.AmplitudeOffsetRadioButton.TabStop = true;
            this.AmplitudeOffsetRadioButton.Text = "Amplitude/Offset";
            this.QuickInfo.SetToolTip(this.AmplitudeOffsetRadioButton, "Edit voltage as differential amplitude and offset");
            this.AmplitudeOffsetRadioButton.UseVisualStyleBackColor = true;
            // 
            // LevelChannelComboBox
            // 
            this.LevelChannelComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.LevelChannelComboBox.FormattingEnabled = true;
            this.LevelChannelComboBox.Items.AddRange(new object[] {
            "Ref. Clock",
            "Data"});
            this.LevelChannelComboBox.Location = new System.Drawing.Point(3, 19);
            this.LevelChannelComboBox.Name = "LevelChannelComboBox";
            this.LevelChannelComboBox.Size = new System.Drawing.Size(88, 21);
            this.LevelChannelComboBox.TabIndex = 1;
            this.QuickInfo.SetToolTip(this.LevelChannelComboBox, "Select a channel to edit");
            this.LevelChannelComboBox.SelectedIndexChanged += new System.EventHandler(this.ChannelComboBox_SelectedIndexChanged);
            // 
            // ApplyLevelsButton
            // 
            this.ApplyLevelsButton.Location = new System.Drawing.Point(4, 152);
            this.ApplyLevelsButton.Name = "ApplyLevelsButton";
            this.ApplyLevelsButton.Size = new System.Drawing.Size(79, 30);
            this.ApplyLevelsButton.TabIndex = 15;
            this.ApplyLevelsButton.Text = "Apply Levels";
            this.QuickInfo.SetToolTip(this.ApplyLevelsButton, "Click to apply all voltage levels and equalization to the instruments");
            this.ApplyLevelsButton.UseVisualStyleBackColor = true;
            this.ApplyLevelsButton.Click += new System.EventHandler(this.ApplyLevelsButton_Click);
            // 
            // VoltageTrackBar
            // 
            this.VoltageTrackBar.LargeChange = 100;
            this.VoltageTrackBar.Location = new System.Drawing.Point(156, 63);
            this.VoltageTrackBar.Maximum = 1000;
            this.VoltageTrackBar.Minimum = -1000;
            this.VoltageTrackBar.Name = "VoltageTrackBar";
            this.VoltageTrackBar.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.VoltageTrackBar.Size = new System.Drawing.Size(45, 114);
            this.VoltageTrackBar.TabIndex = 11;
            this.VoltageTrackBar.TickFrequency = 100;
            this.QuickInfo.SetToolTip(this.VoltageTrackBar, "Voltage level for the selected channel.\r\nMoving the slider immediately updates th" +
        "e instruments");
            this.VoltageTrackBar.Scroll += new System.EventHandler(this.VoltageTrackBar_Scroll);
            // 
            // JitterSscButton
            // 
            this.JitterSscButton.Location = new System.Drawing.Point(50, 25);
            this.JitterSscButton.Name = "JitterSscButton";
            this.JitterSscButton.Size = new System.Drawing.Size(118, 32);
            this.JitterSscButton.TabIndex = 1;
            this.JitterSscButton.Text = "Jitter/SSC...";
            this.QuickInfo.SetToolTip(this.JitterSscButton, "Setup jitter and SSC generation");
            this.JitterSscButton.UseVisualStyleBackColor = true;
            this.JitterSscButton.Click += new System.EventHandler(this.JitterSscButton_Click);
            // 
            // ManualTriggerButton
            // 
            this.ManualTriggerButton.Location = new System.Drawing.Point(11, 42);
            this.ManualTriggerButton.Name = "ManualTriggerButton";
            this.ManualTriggerButton.Size = new System.Drawing.Size(136, 24);
            this.ManualTriggerButton.TabIndex = 1;
            this.ManualTriggerButton.Text = "Manual Trigger";
            this.QuickInfo.SetToolTip(this.ManualTriggerButton, resources.GetString("ManualTriggerButton.ToolTip"));
            this.ManualTriggerButton.UseVisualStyleBackColor = true;
            this.ManualTriggerButton.Click += new System.EventHandler(this.ManualTriggerButton_Click);
            // 
            // ErrorRatioTextBox
            // 
            this.ErrorRatioTextBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ErrorRatioTextBox.ContextMenuStrip = this.BerMenu;
            this.ErrorRatioTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ErrorRatioTextBox.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.ErrorRatioTextBox.Location = new System.Drawing.Point(72, 16);
            this.ErrorRatioTextBox.Name = "ErrorRatioTextBox";
            this.ErrorRatioTextBox.Size = new System.Drawing.Size(192, 32);
            this.ErrorRatioTextBox.TabIndex = 1;
            this.ErrorRatioTextBox.Text = "BER n/a";
            this.ErrorRatioTextBox.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.QuickInfo.SetToolTip(this.ErrorRatioTextBox, "Bit error rate calculated from the total and erroneous bit count");
            // 
            // BerMenu
            // 
            this.BerMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CopyBerMenuItem});
            this.BerMenu.Name = "berMenu";
            this.BerMenu.Size = new System.Drawing.Size(174, 26);
            // 
            // CopyBerMenuItem
            // 
            this.CopyBerMenuItem.Name = "CopyBerMenuItem";
            this.CopyBerMenuItem.Size = new System.Drawing.Size(173, 22);
            this.CopyBerMenuItem.Text = "Copy To Clipboard";
            this.CopyBerMenuItem.Click += new System.EventHandler(this.CopyBerMenuItem_Click);
            // 
            // StopErrorRatioMeasurementButton
            // 
            this.StopErrorRatioMeasurementButton.Enabled = false;
            this.StopErrorRatioMeasurementButton.Location = new System.Drawing.Point(272, 56);
            this.StopErrorRatioMeasurementButton.Name = "StopErrorRatioMeasurementButton";
            this.StopErrorRatioMeasurementButton.Size = new System.Drawing.Size(104, 24);
            this.StopErrorRatioMeasurementButton.TabIndex = 7;
            this.StopErrorRatioMeasurementButton.Text = "Stop";
            this.QuickInfo.SetToolTip(this.StopErrorRatioMeasurementButton, "Stop BER polling");
            this.StopErrorRatioMeasurementButton.UseVisualStyleBackColor = true;
            this.StopErrorRatioMeasurementButton.Click += new System.EventHandler(this.BerStopButton_Click);
            // 
            // StartErrorRatioMeasurementButton
            // 
            this.StartErrorRatioMeasurementButton.Location = new System.Drawing.Point(272, 16);
            this.StartErrorRatioMeasurementButton.Name = "StartErrorRatioMeasurementButton";
            this.StartErrorRatioMeasurementButton.Size = new System.Drawing.Size(104, 40);
            this.StartErrorRatioMeasurementButton.TabIndex = 6;
            this.StartErrorRatioMeasurementButton.Text = "Start BER Measurement";
            this.QuickInfo.SetToolTip(this.StartErrorRatioMeasurementButton, "Start bit counter polling; click\r\nagain to reset the counters");
            this.StartErrorRatioMeasurementButton.UseVisualStyleBackColor = true;
            this.StartErrorRatioMeasurementButton.Click += new System.EventHandler(this.StartBerMeasurementButton_Click);
            // 
            // InterferenceButton
            // 
            this.InterferenceButton.Location = new System.Drawing.Point(50, 64);
            this.InterferenceButton.Name = "InterferenceButton";
            this.InterferenceButton.Size = new System.Drawing.Size(118, 32);
            this.InterferenceButton.TabIndex = 3;
            this.InterferenceButton.Text = "Interferences...";
            this.QuickInfo.SetToolTip(this.InterferenceButton, "Setup common/differential mode\r\nsinusoidal interference generation");
            this.InterferenceButton.UseVisualStyleBackColor = true;
            this.InterferenceButton.Click += new System.EventHandler(this.InterferenceButton_Click);
            // 
            // InsertErrorButton
            // 
            this.InsertErrorButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.InsertErrorButton.Location = new System.Drawing.Point(18, 16);
            this.InsertErrorButton.Name = "InsertErrorButton";
            this.InsertErrorButton.Size = new System.Drawing.Size(136, 24);
            this.InsertErrorButton.TabIndex = 3;
            this.InsertErrorButton.Text = "Insert Bit Error";
            this.QuickInfo.SetToolTip(this.InsertErrorButton, "Insert a single bit error to the generated data.\r\nThis error is inserted on the " +
        "fly and does not\r\naffect the script or the pattern data.");
            this.InsertErrorButton.UseVisualStyleBackColor = true;
            this.InsertErrorButton.Click += new System.EventHandler(this.InsertErrorButton_Click);
            // 
            // AutoAlignButton
            // 
            this.AutoAlignButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.AutoAlignButton.Location = new System.Drawing.Point(18, 42);
            this.AutoAlignButton.Name = "AutoAlignButton";
            this.AutoAlignButton.Size = new System.Drawing.Size(136, 24);
            this.AutoAlignButton.TabIndex = 2;
            this.AutoAlignButton.Text = "Analyzer Auto Align";
            this.QuickInfo.SetToolTip(this.AutoAlignButton, "Auto-align the BERT\'s error detector\r\nto the incoming data. This must usually\r\nbe " +
        "performed after link training.");
            this.AutoAlignButton.UseVisualStyleBackColor = true;
            this.AutoAlignButton.Click += new System.EventHandler(this.AutoAlignButton_Click);
            // 
            // TimingDialogButton
            // 
            this.TimingDialogButton.Location = new System.Drawing.Point(8, 65);
            this.TimingDialogButton.Name = "TimingDialogButton";
            this.TimingDialogButton.Size = new System.Drawing.Size(144, 31);
            this.TimingDialogButton.TabIndex = 4;
            this.TimingDialogButton.Text = "Timing Setup...";
            this.QuickInfo.SetToolTip(this.TimingDialogButton, "Configure timing parameters");
            this.TimingDialogButton.UseVisualStyleBackColor = true;
            this.TimingDialogButton.Click += new System.EventHandler(this.TimingDialogButton_Click);
            // 
            // LowLevelTextBox
            // 
            this.LowLevelTextBox.EnterToConfirm = true;
            this.LowLevelTextBox.Location = new System.Drawing.Point(71, 115);
            this.LowLevelTextBox.Name = "LowLevelTextBox";
            this.LowLevelTextBox.ShowRoundedNumbers = true;
            this.LowLevelTextBox.Size = new System.Drawing.Size(64, 20);
            this.LowLevelTextBox.TabIndex = 9;
            this.QuickInfo.SetToolTip(this.LowLevelTextBox, "Voltage level for the selected channel");
            this.LowLevelTextBox.Value = null;
            this.LowLevelTextBox.ValueEntered += new System.EventHandler(this.LowLevelTextBox_ValueEntered);
            this.LowLevelTextBox.Enter += new System.EventHandler(this.LowLevelTextBox_Enter);
            // 
            // HighLevelTextBox
            // 
            this.HighLevelTextBox.EnterToConfirm = true;
            this.HighLevelTextBox.Location = new System.Drawing.Point(71, 89);
            this.HighLevelTextBox.Name = "HighLevelTextBox";
            this.HighLevelTextBox.ShowRoundedNumbers = true;
            this.HighLevelTextBox.Size = new System.Drawing.Size(64, 20);
            this.HighLevelTextBox.TabIndex = 7;
            this.QuickInfo.SetToolTip(this.HighLevelTextBox, "Voltage level for the selected channel");
            this.HighLevelTextBox.Value = null;
            this.HighLevelTextBox.ValueEntered += new System.EventHandler(this.HighLevelTextBox_ValueEntered);
            this.HighLevelTextBox.Enter += new System.EventHandler(this.HighLevelTextBox_Enter);
            // 
            // SpecificContainer
            // 
            this.SpecificContainer.Location = new System.Drawing.Point(8, 32);
            this.SpecificContainer.Name = "SpecificContainer";
            this.SpecificContainer.Size = new System.Drawing.Size(370, 496);
            this.SpecificContainer.TabIndex = 0;
            // 
            // MainMenu
            // 
            this.MainMenu.BackColor = System.Drawing.SystemColors.Control;
            this.MainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FileMenuItem,
            this.AboutMenuItem,
            this.InstrumentsMenuItem,
            this.OptionsMenuItem,
            this.DebugMenuItem});
            this.MainMenu.Location = new System.Drawing.Point(0, 0);
            this.MainMenu.Name = "MainMenu";
            this.MainMenu.Size = new System.Drawing.Size(777, 24);
            this.MainMenu.TabIndex = 12;
            this.MainMenu.Text = "mainMenu";
            // 
            // FileMenuItem
            // 
            this.FileMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SaveSettingsMenuItem,
            this.LoadSettingsMenuItem,
            this.toolStripMenuItem8,
            this.SaveScriptMenuItem,
            this.Separator1MenuItem,
            this.ExitMenuItem});
            this.FileMenuItem.Name = "FileMenuItem";
            this.FileMenuItem.Size = new System.Drawing.Size(37, 20);
            this.FileMenuItem.Text = "File";
            // 
            // SaveSettingsMenuItem
            // 
            this.SaveSettingsMenuItem.Name = "SaveSettingsMenuItem";
            this.SaveSettingsMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.SaveSettingsMenuItem.Size = new System.Drawing.Size(206, 22);
            this.SaveSettingsMenuItem.Text = "Apply and Save...";
            this.SaveSettingsMenuItem.Click += new System.EventHandler(this.SaveSettingsMenuItem_Click);
            // 
            // LoadSettingsMenuItem
            // 
            this.LoadSettingsMenuItem.Name = "LoadSettingsMenuItem";
            this.LoadSettingsMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.L)));
            this.LoadSettingsMenuItem.Size = new System.Drawing.Size(206, 22);
            this.LoadSettingsMenuItem.Text = "Load and Apply...";
            this.LoadSettingsMenuItem.Click += new System.EventHandler(this.LoadSettingsMenuItem_Click);
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            this.toolStripMenuItem8.Size = new System.Drawing.Size(203, 6);
            // 
            // SaveScriptMenuItem
            // 
            this.SaveScriptMenuItem.Name = "SaveScriptMenuItem";
            this.SaveScriptMenuItem.Size = new System.Drawing.Size(206, 22);
            this.SaveScriptMenuItem.Text = "Export Script...";
            this.SaveScriptMenuItem.Click += new System.EventHandler(this.SaveScriptMenuItem_Click);
            // 
            // Separator1MenuItem
            // 
            this.Separator1MenuItem.Name = "Separator1MenuItem";
            this.Separator1MenuItem.Size = new System.Drawing.Size(203, 6);
            // 
            // ExitMenuItem
            // 
            this.ExitMenuItem.Name = "ExitMenuItem";
            this.ExitMenuItem.ShortcutKeyDisplayString = "Alt+F4";
            this.ExitMenuItem.Size = new System.Drawing.Size(206, 22);
            this.ExitMenuItem.Text = "Exit";
            this.ExitMenuItem.Click += new System.EventHandler(this.ExitMenuItem_Click);
            // 
            // AboutMenuItem
            // 
            this.AboutMenuItem.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.AboutMenuItem.Name = "AboutMenuItem";
            this.AboutMenuItem.Size = new System.Drawing.Size(52, 20);
            this.AboutMenuItem.Text = "About";
            this.AboutMenuItem.Click += new System.EventHandler(this.AboutMenuItem_Click);
            // 
            // InstrumentsMenuItem
            // 
            this.InstrumentsMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ConnectMenuItem,
            this.DisconnectMenuItem,
            this.ShowConnectionMenuItem,
            this.toolStripMenuItem1,
            this.ApplyMenuItem,
            this.DownloadPatternMenuItem,
            this.toolStripMenuItem2,
            this.RestoreDefaultsMenuItem,
            this.RestartSequencerMenuItem});
            this.InstrumentsMenuItem.Name = "InstrumentsMenuItem";
            this.InstrumentsMenuItem.Size = new System.Drawing.Size(82, 20);
            this.InstrumentsMenuItem.Text = "Instruments";
            // 
            // ConnectMenuItem
            // 
            this.ConnectMenuItem.Name = "ConnectMenuItem";
            this.ConnectMenuItem.Size = new System.Drawing.Size(225, 22);
            this.ConnectMenuItem.Text = "Connection...";
            this.ConnectMenuItem.Click += new System.EventHandler(this.ConnectMenuItem_Click);
            // 
            // DisconnectMenuItem
            // 
            this.DisconnectMenuItem.Name = "DisconnectMenuItem";
            this.DisconnectMenuItem.Size = new System.Drawing.Size(225, 22);
            this.DisconnectMenuItem.Text = "Disconnect";
            this.DisconnectMenuItem.Click += new System.EventHandler(this.DisconnectMenuItem_Click);
            // 
            // ShowConnectionMenuItem
            // 
            this.ShowConnectionMenuItem.Name = "ShowConnectionMenuItem";
            this.ShowConnectionMenuItem.Size = new System.Drawing.Size(225, 22);
            this.ShowConnectionMenuItem.Text = "Show Connection...";
            this.ShowConnectionMenuItem.Click += new System.EventHandler(this.ShowConnectionMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(222, 6);
            // 
            // ApplyMenuItem
            // 
            this.ApplyMenuItem.Name = "ApplyMenuItem";
            this.ApplyMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F6;
            this.ApplyMenuItem.Size = new System.Drawing.Size(225, 22);
            this.ApplyMenuItem.Text = "Apply";
            this.ApplyMenuItem.Click += new System.EventHandler(this.ApplyMenuItem_Click);
            // 
            // DownloadPatternMenuItem
            // 
            this.DownloadPatternMenuItem.Name = "DownloadPatternMenuItem";
            this.DownloadPatternMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F6 | System.Windows.Forms.Keys.Shift)));
            this.DownloadPatternMenuItem.Size = new System.Drawing.Size(225, 22);
            this.DownloadPatternMenuItem.Text = "Apply Pattern Only";
            this.DownloadPatternMenuItem.Click += new System.EventHandler(this.DownloadPatternMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(222, 6);
            // 
            // RestoreDefaultsMenuItem
            // 
            this.RestoreDefaultsMenuItem.Name = "RestoreDefaultsMenuItem";
            this.RestoreDefaultsMenuItem.Size = new System.Drawing.Size(225, 22);
            this.RestoreDefaultsMenuItem.Text = "Restore Defaults";
            this.RestoreDefaultsMenuItem.Click += new System.EventHandler(this.DefaultSettingsMenuItem_Click);
            // 
            // RestartSequencerMenuItem
            // 
            this.RestartSequencerMenuItem.Name = "RestartSequencerMenuItem";
            this.RestartSequencerMenuItem.Size = new System.Drawing.Size(225, 22);
            this.RestartSequencerMenuItem.Text = "Restart Sequencer";
            this.RestartSequencerMenuItem.Click += new System.EventHandler(this.RestartSequencerMenuItem_Click);
            // 
            // OptionsMenuItem
            // 
            this.OptionsMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ExpertModeMenuItem,
            this.PollSequencerStatusMenuItem,
            this.ShowTooltipsMenuItem});
            this.OptionsMenuItem.Name = "OptionsMenuItem";
            this.OptionsMenuItem.Size = new System.Drawing.Size(61, 20);
            this.OptionsMenuItem.Text = "Options";
            // 
            // ExpertModeMenuItem
            // 
            this.ExpertModeMenuItem.Name = "ExpertModeMenuItem";
            this.ExpertModeMenuItem.Size = new System.Drawing.Size(177, 22);
            this.ExpertModeMenuItem.Text = "Expert Mode";
            this.ExpertModeMenuItem.Click += new System.EventHandler(this.ExpertModeMenuItem_Click);
            // 
            // PollSequencerStatusMenuItem
            // 
            this.PollSequencerStatusMenuItem.Name = "PollSequencerStatusMenuItem";
            this.PollSequencerStatusMenuItem.Size = new System.Drawing.Size(177, 22);
            this.PollSequencerStatusMenuItem.Text = "Poll Sequence State";
            this.PollSequencerStatusMenuItem.Click += new System.EventHandler(this.PollSequencerStatusMenuItem_Click);
            // 
            // ShowTooltipsMenuItem
            // 
            this.ShowTooltipsMenuItem.Name = "ShowTooltipsMenuItem";
            this.ShowTooltipsMenuItem.Size = new System.Drawing.Size(177, 22);
            this.ShowTooltipsMenuItem.Text = "Show Tooltips";
            this.ShowTooltipsMenuItem.Click += new System.EventHandler(this.ShowTooltipsMenuItem_Click);
            // 
            // DebugMenuItem
            // 
            this.DebugMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ViewPostProcessedScriptMenuItem,
            this.toolStripMenuItem3,
            this.GenerateValiFrameScriptFilesMenuItem,
            this.GenerateJBertFilesMenuItem,
            this.SetPatternPathMenuItem,
            this.SetAutoAlignTimeoutMenuItem,
            this.toolStripMenuItem5,
            this.ShowPropertiesFileMenuItem,
            this.toolStripMenuItem7,
            this.ResourceUsageInfoMenuItem,
            this.CollectGarbageMenuItem});
            this.DebugMenuItem.ForeColor = System.Drawing.Color.Firebrick;
            this.DebugMenuItem.Name = "DebugMenuItem";
            this.DebugMenuItem.Size = new System.Drawing.Size(54, 20);
            this.DebugMenuItem.Text = "Debug";
            // 
            // ViewPostProcessedScriptMenuItem
            // 
            this.ViewPostProcessedScriptMenuItem.ForeColor = System.Drawing.Color.Firebrick;
            this.ViewPostProcessedScriptMenuItem.Name = "ViewPostProcessedScriptMenuItem";
            this.ViewPostProcessedScriptMenuItem.Size = new System.Drawing.Size(291, 22);
            this.ViewPostProcessedScriptMenuItem.Text = "View Post-Processed Script...";
            this.ViewPostProcessedScriptMenuItem.Click += new System.EventHandler(this.ViewPostProcessedScriptMenuItem_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(288, 6);
            // 
            // GenerateValiFrameScriptFilesMenuItem
            // 
            this.GenerateValiFrameScriptFilesMenuItem.ForeColor = System.Drawing.Color.Firebrick;
            this.GenerateValiFrameScriptFilesMenuItem.Name = "GenerateValiFrameScriptFilesMenuItem";
            this.GenerateValiFrameScriptFilesMenuItem.Size = new System.Drawing.Size(291, 22);
            this.GenerateValiFrameScriptFilesMenuItem.Text = "Generate ValiFrame Script Files";
            this.GenerateValiFrameScriptFilesMenuItem.Click += new System.EventHandler(this.GenerateValiFrameScriptFilesMenuItem_Click);
            // 
            // GenerateJBertFilesMenuItem
            // 
            this.GenerateJBertFilesMenuItem.ForeColor = System.Drawing.Color.Firebrick;
            this.GenerateJBertFilesMenuItem.Name = "GenerateJBertFilesMenuItem";
            this.GenerateJBertFilesMenuItem.Size = new System.Drawing.Size(291, 22);
            this.GenerateJBertFilesMenuItem.Text = "Generate J-BERT Sequence/Pattern Files...";
            this.GenerateJBertFilesMenuItem.Click += new System.EventHandler(this.GenerateJBertFilesMenuItem_Click);
            // 
            // SetPatternPathMenuItem
            // 
            this.SetPatternPathMenuItem.ForeColor = System.Drawing.Color.Firebrick;
            this.SetPatternPathMenuItem.Name = "SetPatternPathMenuItem";
            this.SetPatternPathMenuItem.Size = new System.Drawing.Size(291, 22);
            this.SetPatternPathMenuItem.Text = "Set J-BERT Pattern Path...";
            this.SetPatternPathMenuItem.Click += new System.EventHandler(this.SetPatternPathMenuItem_Click);
            // 
            // SetAutoAlignTimeoutMenuItem
            // 
            this.SetAutoAlignTimeoutMenuItem.ForeColor = System.Drawing.Color.Firebrick;
            this.SetAutoAlignTimeoutMenuItem.Name = "SetAutoAlignTimeoutMenuItem";
            this.SetAutoAlignTimeoutMenuItem.Size = new System.Drawing.Size(291, 22);
            this.SetAutoAlignTimeoutMenuItem.Text = "Set Auto-Align Timeout...";
            this.SetAutoAlignTimeoutMenuItem.Click += new System.EventHandler(this.SetAutoAlignTimeoutMenuItem_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(288, 6);
            // 
            // ShowPropertiesFileMenuItem
            // 
            this.ShowPropertiesFileMenuItem.ForeColor = System.Drawing.Color.Firebrick;
            this.ShowPropertiesFileMenuItem.Name = "ShowPropertiesFileMenuItem";
            this.ShowPropertiesFileMenuItem.Size = new System.Drawing.Size(291, 22);
            this.ShowPropertiesFileMenuItem.Text = "Show Application Config File(s)...";
            this.ShowPropertiesFileMenuItem.Click += new System.EventHandler(this.ShowPropertiesFileMenuItem_Click);
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.Size = new System.Drawing.Size(288, 6);
            // 
            // ResourceUsageInfoMenuItem
            // 
            this.ResourceUsageInfoMenuItem.ForeColor = System.Drawing.Color.Firebrick;
            this.ResourceUsageInfoMenuItem.Name = "ResourceUsageInfoMenuItem";
            this.ResourceUsageInfoMenuItem.Size = new System.Drawing.Size(291, 22);
            this.ResourceUsageInfoMenuItem.Text = "Resource Usage Information...";
            this.ResourceUsageInfoMenuItem.Click += new System.EventHandler(this.ResourceUsageInfoMenuItem_Click);
            // 
            // CollectGarbageMenuItem
            // 
            this.CollectGarbageMenuItem.ForeColor = System.Drawing.Color.Firebrick;
            this.CollectGarbageMenuItem.Name = "CollectGarbageMenuItem";
            this.CollectGarbageMenuItem.Size = new System.Drawing.Size(291, 22);
            this.CollectGarbageMenuItem.Text = "Collect Garbage";
            this.CollectGarbageMenuItem.Click += new System.EventHandler(this.CollectGarbageMenuItem_Click);
            // 
            // LevelGroupBox
            // 
            this.LevelGroupBox.Controls.Add(this.VoltageLevelsTabControl);
            this.LevelGroupBox.Location = new System.Drawing.Point(384, 136);
            this.LevelGroupBox.Name = "LevelGroupBox";
            this.LevelGroupBox.Size = new System.Drawing.Size(384, 231);
            this.LevelGroupBox.TabIndex = 3;
            this.LevelGroupBox.TabStop = false;
            this.LevelGroupBox.Text = "Voltage Levels";
            // 
            // VoltageLevelsTabControl
            // 
            this.VoltageLevelsTabControl.Controls.Add(this.MainGeneratorVoltageLevelsTabPage);
            this.VoltageLevelsTabControl.Controls.Add(this.LsGeneratorVoltageLevelsTabPage);
            this.VoltageLevelsTabControl.ItemSize = new System.Drawing.Size(68, 18);
            this.VoltageLevelsTabControl.Location = new System.Drawing.Point(3, 16);
            this.VoltageLevelsTabControl.Margin = new System.Windows.Forms.Padding(0);
            this.VoltageLevelsTabControl.Name = "VoltageLevelsTabControl";
            this.VoltageLevelsTabControl.SelectedIndex = 0;
            this.VoltageLevelsTabControl.Size = new System.Drawing.Size(378, 212);
            this.VoltageLevelsTabControl.TabIndex = 15;
            // 
            // MainGeneratorVoltageLevelsTabPage
            // 
            this.MainGeneratorVoltageLevelsTabPage.BackColor = System.Drawing.SystemColors.Control;
            this.MainGeneratorVoltageLevelsTabPage.Controls.Add(this.OutputIndicatorPanel);
            this.MainGeneratorVoltageLevelsTabPage.Controls.Add(this.EqPanel);
            this.MainGeneratorVoltageLevelsTabPage.Controls.Add(this.label13);
            this.MainGeneratorVoltageLevelsTabPage.Controls.Add(this.VoltageBottomLabel);
            this.MainGeneratorVoltageLevelsTabPage.Controls.Add(this.ForceAmplitudePanel);
            this.MainGeneratorVoltageLevelsTabPage.Controls.Add(this.VoltageTopLabel);
            this.MainGeneratorVoltageLevelsTabPage.Controls.Add(this.LevelChannelComboBox);
            this.MainGeneratorVoltageLevelsTabPage.Controls.Add(this.LevelScrollBarLabel);
            this.MainGeneratorVoltageLevelsTabPage.Controls.Add(this.ApplyLevelsButton);
            this.MainGeneratorVoltageLevelsTabPage.Controls.Add(this.VoltageTrackBar);
            this.MainGeneratorVoltageLevelsTabPage.Controls.Add(this.TerminationModeComboBox);
            this.MainGeneratorVoltageLevelsTabPage.Controls.Add(this.label7);
            this.MainGeneratorVoltageLevelsTabPage.Controls.Add(this.HighLowLevelRadioButton);
            this.MainGeneratorVoltageLevelsTabPage.Controls.Add(this.AmplitudeOffsetRadioButton);
            this.MainGeneratorVoltageLevelsTabPage.Controls.Add(this.LowLevelTextBox);
            this.MainGeneratorVoltageLevelsTabPage.Controls.Add(this.LowLevelLabel);
            this.MainGeneratorVoltageLevelsTabPage.Controls.Add(this.HighLevelTextBox);
            this.MainGeneratorVoltageLevelsTabPage.Controls.Add(this.HighLevelLabel);
            this.MainGeneratorVoltageLevelsTabPage.Location = new System.Drawing.Point(4, 22);
            this.MainGeneratorVoltageLevelsTabPage.Margin = new System.Windows.Forms.Padding(0);
            this.MainGeneratorVoltageLevelsTabPage.Name = "MainGeneratorVoltageLevelsTabPage";
            this.MainGeneratorVoltageLevelsTabPage.Padding = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.MainGeneratorVoltageLevelsTabPage.Size = new System.Drawing.Size(370, 186);
            this.MainGeneratorVoltageLevelsTabPage.TabIndex = 0;
            this.MainGeneratorVoltageLevelsTabPage.Text = "Main Generator";
            // 
            // OutputIndicatorPanel
            // 
            this.OutputIndicatorPanel.BackgroundImage = global::TelbeRen.FrameGeneratorGui.Properties.Resources.OutputGreenIndicator;
            this.OutputIndicatorPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.OutputIndicatorPanel.Location = new System.Drawing.Point(6, 134);
            this.OutputIndicatorPanel.Name = "OutputIndicatorPanel";
            this.OutputIndicatorPanel.Size = new System.Drawing.Size(60, 16);
            this.OutputIndicatorPanel.TabIndex = 21;
            this.OutputIndicatorPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OutputIndicatorPanel_MouseDown);
            this.OutputIndicatorPanel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OutputIndicatorPanel_MouseUp);
            // 
            // EqPanel
            // 
            this.EqPanel.AutoSize = true;
            this.EqPanel.DeEmphasis = 0D;
            this.EqPanel.DifferentialVoltage = 1D;
            this.EqPanel.Location = new System.Drawing.Point(232, 7);
            this.EqPanel.Margin = new System.Windows.Forms.Padding(0);
            this.EqPanel.MaxPreshoot = 12D;
            this.EqPanel.MinDeEmphasis = -12D;
            this.EqPanel.Name = "EqPanel";
            this.EqPanel.Preshoot = 0D;
            this.EqPanel.PreshootEditable = true;
            this.EqPanel.Size = new System.Drawing.Size(142, 171);
            this.EqPanel.TabIndex = 14;
            this.EqPanel.VisibleTab = EqualizationPanel.Tab.Equalization;
            this.EqPanel.InstantChange += new System.EventHandler(this.EqPanel_InstantChange);
            this.EqPanel.NonInstantChange += new System.EventHandler(this.EqPanel_NonInstantChange);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(3, 3);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(49, 13);
            this.label13.TabIndex = 0;
            this.label13.Text = "Channel:";
            // 
            // VoltageBottomLabel
            // 
            this.VoltageBottomLabel.AutoSize = true;
            this.VoltageBottomLabel.Location = new System.Drawing.Point(188, 155);
            this.VoltageBottomLabel.Name = "VoltageBottomLabel";
            this.VoltageBottomLabel.Size = new System.Drawing.Size(23, 13);
            this.VoltageBottomLabel.TabIndex = 13;
            this.VoltageBottomLabel.Text = "? V";
            // 
            // ForceAmplitudePanel
            // 
            this.ForceAmplitudePanel.Controls.Add(this.ForceAmplitudeCheckBox);
            this.ForceAmplitudePanel.Controls.Add(this.label1);
            this.ForceAmplitudePanel.Controls.Add(this.ForceAmplitudeTextBox);
            this.ForceAmplitudePanel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ForceAmplitudePanel.Location = new System.Drawing.Point(86, 141);
            this.ForceAmplitudePanel.Name = "ForceAmplitudePanel";
            this.ForceAmplitudePanel.Size = new System.Drawing.Size(67, 41);
            this.ForceAmplitudePanel.TabIndex = 20;
            this.ForceAmplitudePanel.Visible = false;
            // 
            // ForceAmplitudeCheckBox
            // 
            this.ForceAmplitudeCheckBox.AutoSize = true;
            this.ForceAmplitudeCheckBox.Location = new System.Drawing.Point(3, 20);
            this.ForceAmplitudeCheckBox.Name = "ForceAmplitudeCheckBox";
            this.ForceAmplitudeCheckBox.Size = new System.Drawing.Size(15, 14);
            this.ForceAmplitudeCheckBox.TabIndex = 19;
            this.ForceAmplitudeCheckBox.UseVisualStyleBackColor = true;
            this.ForceAmplitudeCheckBox.CheckedChanged += new System.EventHandler(this.ForceAmplitudeCheckBox_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(0, 2);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(37, 13);
            this.label1.TabIndex = 18;
            this.label1.Text = "Force:";
            // 
            // ForceAmplitudeTextBox
            // 
            this.ForceAmplitudeTextBox.Location = new System.Drawing.Point(22, 17);
            this.ForceAmplitudeTextBox.Name = "ForceAmplitudeTextBox";
            this.ForceAmplitudeTextBox.Size = new System.Drawing.Size(42, 20);
            this.ForceAmplitudeTextBox.TabIndex = 17;
            this.ForceAmplitudeTextBox.Value = null;
            // 
            // VoltageTopLabel
            // 
            this.VoltageTopLabel.AutoSize = true;
            this.VoltageTopLabel.Location = new System.Drawing.Point(188, 71);
            this.VoltageTopLabel.Name = "VoltageTopLabel";
            this.VoltageTopLabel.Size = new System.Drawing.Size(23, 13);
            this.VoltageTopLabel.TabIndex = 12;
            this.VoltageTopLabel.Text = "? V";
            // 
            // LevelScrollBarLabel
            // 
            this.LevelScrollBarLabel.Location = new System.Drawing.Point(140, 47);
            this.LevelScrollBarLabel.Name = "LevelScrollBarLabel";
            this.LevelScrollBarLabel.Size = new System.Drawing.Size(72, 16);
            this.LevelScrollBarLabel.TabIndex = 10;
            this.LevelScrollBarLabel.Text = "???:";
            this.LevelScrollBarLabel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(94, 3);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(65, 13);
            this.label7.TabIndex = 2;
            this.label7.Text = "Termination:";
            // 
            // LowLevelLabel
            // 
            this.LowLevelLabel.AutoSize = true;
            this.LowLevelLabel.Location = new System.Drawing.Point(3, 118);
            this.LowLevelLabel.Name = "LowLevelLabel";
            this.LowLevelLabel.Size = new System.Drawing.Size(36, 13);
            this.LowLevelLabel.TabIndex = 8;
            this.LowLevelLabel.Text = "Level:";
            // 
            // HighLevelLabel
            // 
            this.HighLevelLabel.AutoSize = true;
            this.HighLevelLabel.Location = new System.Drawing.Point(3, 92);
            this.HighLevelLabel.Name = "HighLevelLabel";
            this.HighLevelLabel.Size = new System.Drawing.Size(36, 13);
            this.HighLevelLabel.TabIndex = 6;
            this.HighLevelLabel.Text = "Level:";
            // 
            // LsGeneratorVoltageLevelsTabPage
            // 
            this.LsGeneratorVoltageLevelsTabPage.BackColor = System.Drawing.SystemColors.Control;
            this.LsGeneratorVoltageLevelsTabPage.Controls.Add(this.LsGenVoltageBottomLabel);
            this.LsGeneratorVoltageLevelsTabPage.Controls.Add(this.LsGenVoltageTopLabel);
            this.LsGeneratorVoltageLevelsTabPage.Controls.Add(this.LsGenLevelScrollBarLabel);
            this.LsGeneratorVoltageLevelsTabPage.Controls.Add(this.LsGenVoltageTrackBar);
            this.LsGeneratorVoltageLevelsTabPage.Controls.Add(this.LsGenApplyLevelsButton);
            this.LsGeneratorVoltageLevelsTabPage.Controls.Add(this.LsGenLowLevelLabel);
            this.LsGeneratorVoltageLevelsTabPage.Controls.Add(this.LsGenHighLevelLabel);
            this.LsGeneratorVoltageLevelsTabPage.Controls.Add(this.LsGenAmplitudeOffsetRadioButton);
            this.LsGeneratorVoltageLevelsTabPage.Controls.Add(this.LsGenHighLowLevelRadioButton);
            this.LsGeneratorVoltageLevelsTabPage.Controls.Add(this.LsGenTerminationModeComboBox);
            this.LsGeneratorVoltageLevelsTabPage.Controls.Add(this.LsGenLevelChannelComboBox);
            this.LsGeneratorVoltageLevelsTabPage.Controls.Add(this.label3);
            this.LsGeneratorVoltageLevelsTabPage.Controls.Add(this.label2);
            this.LsGeneratorVoltageLevelsTabPage.Controls.Add(this.LsGenLowLevelTextBox);
            this.LsGeneratorVoltageLevelsTabPage.Controls.Add(this.LsGenHighLevelTextBox);
            this.LsGeneratorVoltageLevelsTabPage.Location = new System.Drawing.Point(4, 22);
            this.LsGeneratorVoltageLevelsTabPage.Name = "LsGeneratorVoltageLevelsTabPage";
            this.LsGeneratorVoltageLevelsTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.LsGeneratorVoltageLevelsTabPage.Size = new System.Drawing.Size(370, 186);
            this.LsGeneratorVoltageLevelsTabPage.TabIndex = 1;
            this.LsGeneratorVoltageLevelsTabPage.Text = "LS Generator";
            // 
            // LsGenVoltageBottomLabel
            // 
            this.LsGenVoltageBottomLabel.AutoSize = true;
            this.LsGenVoltageBottomLabel.Location = new System.Drawing.Point(188, 155);
            this.LsGenVoltageBottomLabel.Name = "LsGenVoltageBottomLabel";
            this.LsGenVoltageBottomLabel.Size = new System.Drawing.Size(23, 13);
            this.LsGenVoltageBottomLabel.TabIndex = 14;
            this.LsGenVoltageBottomLabel.Text = "? V";
            // 
            // LsGenVoltageTopLabel
            // 
            this.LsGenVoltageTopLabel.AutoSize = true;
            this.LsGenVoltageTopLabel.Location = new System.Drawing.Point(188, 71);
            this.LsGenVoltageTopLabel.Name = "LsGenVoltageTopLabel";
            this.LsGenVoltageTopLabel.Size = new System.Drawing.Size(23, 13);
            this.LsGenVoltageTopLabel.TabIndex = 13;
            this.LsGenVoltageTopLabel.Text = "? V";
            // 
            // LsGenLevelScrollBarLabel
            // 
            this.LsGenLevelScrollBarLabel.Location = new System.Drawing.Point(140, 47);
            this.LsGenLevelScrollBarLabel.Name = "LsGenLevelScrollBarLabel";
            this.LsGenLevelScrollBarLabel.Size = new System.Drawing.Size(72, 16);
            this.LsGenLevelScrollBarLabel.TabIndex = 12;
            this.LsGenLevelScrollBarLabel.Text = "???:";
            this.LsGenLevelScrollBarLabel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // LsGenVoltageTrackBar
            // 
            this.LsGenVoltageTrackBar.LargeChange = 100;
            this.LsGenVoltageTrackBar.Location = new System.Drawing.Point(156, 63);
            this.LsGenVoltageTrackBar.Maximum = 1000;
            this.LsGenVoltageTrackBar.Minimum = -1000;
            this.LsGenVoltageTrackBar.Name = "LsGenVoltageTrackBar";
            this.LsGenVoltageTrackBar.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.LsGenVoltageTrackBar.Size = new System.Drawing.Size(45, 114);
            this.LsGenVoltageTrackBar.TabIndex = 11;
            this.LsGenVoltageTrackBar.TickFrequency = 100;
            this.LsGenVoltageTrackBar.Scroll += new System.EventHandler(this.LsGenVoltageTrackBar_Scroll);
            // 
            // LsGenApplyLevelsButton
            // 
            this.LsGenApplyLevelsButton.Location = new System.Drawing.Point(4, 152);
            this.LsGenApplyLevelsButton.Name = "LsGenApplyLevelsButton";
            this.LsGenApplyLevelsButton.Size = new System.Drawing.Size(79, 30);
            this.LsGenApplyLevelsButton.TabIndex = 10;
            this.LsGenApplyLevelsButton.Text = "Apply Levels";
            this.LsGenApplyLevelsButton.UseVisualStyleBackColor = true;
            this.LsGenApplyLevelsButton.Click += new System.EventHandler(this.LsGenApplyLevelsButton_Click);
            // 
            // LsGenLowLevelLabel
            // 
            this.LsGenLowLevelLabel.AutoSize = true;
            this.LsGenLowLevelLabel.Location = new System.Drawing.Point(3, 118);
            this.LsGenLowLevelLabel.Name = "LsGenLowLevelLabel";
            this.LsGenLowLevelLabel.Size = new System.Drawing.Size(36, 13);
            this.LsGenLowLevelLabel.TabIndex = 7;
            this.LsGenLowLevelLabel.Text = "Level:";
            // 
            // LsGenHighLevelLabel
            // 
            this.LsGenHighLevelLabel.AutoSize = true;
            this.LsGenHighLevelLabel.Location = new System.Drawing.Point(3, 92);
            this.LsGenHighLevelLabel.Name = "LsGenHighLevelLabel";
            this.LsGenHighLevelLabel.Size = new System.Drawing.Size(36, 13);
            this.LsGenHighLevelLabel.TabIndex = 6;
            this.LsGenHighLevelLabel.Text = "Level:";
            // 
            // LsGenAmplitudeOffsetRadioButton
            // 
            this.LsGenAmplitudeOffsetRadioButton.AutoSize = true;
            this.LsGenAmplitudeOffsetRadioButton.Checked = true;
            this.LsGenAmplitudeOffsetRadioButton.Location = new System.Drawing.Point(3, 69);
            this.LsGenAmplitudeOffsetRadioButton.Name = "LsGenAmplitudeOffsetRadioButton";
            this.LsGenAmplitudeOffsetRadioButton.Size = new System.Drawing.Size(104, 17);
            this.LsGenAmplitudeOffsetRadioButton.TabIndex = 5;
            this.LsGenAmplitudeOffsetRadioButton.TabStop = true;
            this.LsGenAmplitudeOffsetRadioButton.Text = "Amplitude/Offset";
            this.LsGenAmplitudeOffsetRadioButton.UseVisualStyleBackColor = true;
            // 
            // LsGenHighLowLevelRadioButton
            // 
            this.LsGenHighLowLevelRadioButton.AutoSize = true;
            this.LsGenHighLowLevelRadioButton.Location = new System.Drawing.Point(3, 46);
            this.LsGenHighLowLevelRadioButton.Name = "LsGenHighLowLevelRadioButton";
            this.LsGenHighLowLevelRadioButton.Size = new System.Drawing.Size(101, 17);
            this.LsGenHighLowLevelRadioButton.TabIndex = 4;
            this.LsGenHighLowLevelRadioButton.Text = "High/Low Level";
            this.LsGenHighLowLevelRadioButton.UseVisualStyleBackColor = true;
            this.LsGenHighLowLevelRadioButton.CheckedChanged += new System.EventHandler(this.LsGenHighLowLevelRadioButton_CheckedChanged);
            // 
            // LsGenTerminationModeComboBox
            // 
            this.LsGenTerminationModeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.LsGenTerminationModeComboBox.FormattingEnabled = true;
            this.LsGenTerminationModeComboBox.Location = new System.Drawing.Point(97, 19);
            this.LsGenTerminationModeComboBox.Name = "LsGenTerminationModeComboBox";
            this.LsGenTerminationModeComboBox.Size = new System.Drawing.Size(114, 21);
            this.LsGenTerminationModeComboBox.TabIndex = 3;
            // 
            // LsGenLevelChannelComboBox
            // 
            this.LsGenLevelChannelComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.LsGenLevelChannelComboBox.FormattingEnabled = true;
            this.LsGenLevelChannelComboBox.Location = new System.Drawing.Point(3, 19);
            this.LsGenLevelChannelComboBox.Name = "LsGenLevelChannelComboBox";
            this.LsGenLevelChannelComboBox.Size = new System.Drawing.Size(88, 21);
            this.LsGenLevelChannelComboBox.TabIndex = 2;
            this.LsGenLevelChannelComboBox.SelectedIndexChanged += new System.EventHandler(this.LsGenChannelComboBox_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(94, 3);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 13);
            this.label3.TabIndex = 1;
            this.label3.Text = "Termination:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(49, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Channel:";
            // 
            // LsGenLowLevelTextBox
            // 
            this.LsGenLowLevelTextBox.EnterToConfirm = true;
            this.LsGenLowLevelTextBox.Location = new System.Drawing.Point(71, 115);
            this.LsGenLowLevelTextBox.Name = "LsGenLowLevelTextBox";
            this.LsGenLowLevelTextBox.Size = new System.Drawing.Size(64, 20);
            this.LsGenLowLevelTextBox.TabIndex = 9;
            this.LsGenLowLevelTextBox.Value = null;
            this.LsGenLowLevelTextBox.ValueEntered += new System.EventHandler(this.LsGenLowLevelTextBox_ValueEntered);
            this.LsGenLowLevelTextBox.Enter += new System.EventHandler(this.LsGenLowLevelTextBox_Enter);
            // 
            // LsGenHighLevelTextBox
            // 
            this.LsGenHighLevelTextBox.EnterToConfirm = true;
            this.LsGenHighLevelTextBox.Location = new System.Drawing.Point(71, 89);
            this.LsGenHighLevelTextBox.Name = "LsGenHighLevelTextBox";
            this.LsGenHighLevelTextBox.Size = new System.Drawing.Size(64, 20);
            this.LsGenHighLevelTextBox.TabIndex = 8;
            this.LsGenHighLevelTextBox.Value = null;
            this.LsGenHighLevelTextBox.ValueEntered += new System.EventHandler(this.LsGenHighLevelTextBox_ValueEntered);
            this.LsGenHighLevelTextBox.Enter += new System.EventHandler(this.LsGenHighLevelTextBox_Enter);
            // 
            // TimingGroupBox
            // 
            this.TimingGroupBox.Controls.Add(this.TimingDialogButton);
            this.TimingGroupBox.Controls.Add(this.TimingStatusLabel);
            this.TimingGroupBox.Location = new System.Drawing.Point(384, 32);
            this.TimingGroupBox.Name = "TimingGroupBox";
            this.TimingGroupBox.Size = new System.Drawing.Size(200, 104);
            this.TimingGroupBox.TabIndex = 1;
            this.TimingGroupBox.TabStop = false;
            this.TimingGroupBox.Text = "Timing";
            // 
            // TimingStatusLabel
            // 
            this.TimingStatusLabel.Location = new System.Drawing.Point(8, 16);
            this.TimingStatusLabel.Name = "TimingStatusLabel";
            this.TimingStatusLabel.Size = new System.Drawing.Size(186, 51);
            this.TimingStatusLabel.TabIndex = 5;
            this.TimingStatusLabel.Text = "Data Rate: 1 GBit/s\r\nReference Clock: 100 MHz\r\nAnalyzer Clock: CDR";
            // 
            // LoadSettingsFileDialog
            // 
            this.LoadSettingsFileDialog.Title = "Load settings from file";
            // 
            // SaveSettingsFileDialog
            // 
            this.SaveSettingsFileDialog.CheckPathExists = false;
            this.SaveSettingsFileDialog.DefaultExt = "ltss";
            this.SaveSettingsFileDialog.Title = "Save settings to file";
            // 
            // SequencerGroupBox
            // 
            this.SequencerGroupBox.Controls.Add(this.ManualTriggerButton);
            this.SequencerGroupBox.Controls.Add(this.SequencerStateLabel);
            this.SequencerGroupBox.Location = new System.Drawing.Point(384, 456);
            this.SequencerGroupBox.Name = "SequencerGroupBox";
            this.SequencerGroupBox.Size = new System.Drawing.Size(208, 72);
            this.SequencerGroupBox.TabIndex = 6;
            this.SequencerGroupBox.TabStop = false;
            this.SequencerGroupBox.Text = "Sequencer";
            // 
            // SequencerStateLabel
            // 
            this.SequencerStateLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.SequencerStateLabel.Location = new System.Drawing.Point(8, 16);
            this.SequencerStateLabel.Name = "SequencerStateLabel";
            this.SequencerStateLabel.Size = new System.Drawing.Size(194, 26);
            this.SequencerStateLabel.TabIndex = 0;
            this.SequencerStateLabel.Text = "State: not available";
            this.SequencerStateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ErrorRatioGroupBox
            // 
            this.ErrorRatioGroupBox.Controls.Add(this.CurrentErrorRatioCheckBox);
            this.ErrorRatioGroupBox.Controls.Add(this.StopErrorRatioMeasurementButton);
            this.ErrorRatioGroupBox.Controls.Add(this.StartErrorRatioMeasurementButton);
            this.ErrorRatioGroupBox.Controls.Add(this.ErrorsLabel);
            this.ErrorRatioGroupBox.Controls.Add(this.ReceivedTextBox);
            this.ErrorRatioGroupBox.Controls.Add(this.ReceivedLabel);
            this.ErrorRatioGroupBox.Controls.Add(this.ErrorRatioTextBox);
            this.ErrorRatioGroupBox.Controls.Add(this.ErrorsTextBox);
            this.ErrorRatioGroupBox.Location = new System.Drawing.Point(384, 367);
            this.ErrorRatioGroupBox.Name = "ErrorRatioGroupBox";
            this.ErrorRatioGroupBox.Size = new System.Drawing.Size(384, 88);
            this.ErrorRatioGroupBox.TabIndex = 5;
            this.ErrorRatioGroupBox.TabStop = false;
            this.ErrorRatioGroupBox.Text = "Bit Error Ratio Measurement";
            // 
            // CurrentErrorRatioCheckBox
            // 
            this.CurrentErrorRatioCheckBox.Appearance = System.Windows.Forms.Appearance.Button;
            this.CurrentErrorRatioCheckBox.Location = new System.Drawing.Point(6, 16);
            this.CurrentErrorRatioCheckBox.Name = "CurrentErrorRatioCheckBox";
            this.CurrentErrorRatioCheckBox.Size = new System.Drawing.Size(60, 32);
            this.CurrentErrorRatioCheckBox.TabIndex = 8;
            this.CurrentErrorRatioCheckBox.Text = "Accum.:";
            this.CurrentErrorRatioCheckBox.UseVisualStyleBackColor = true;
            this.CurrentErrorRatioCheckBox.CheckedChanged += new System.EventHandler(this.CurrentBerCheckBox_CheckedChanged);
            // 
            // ErrorsLabel
            // 
            this.ErrorsLabel.AutoSize = true;
            this.ErrorsLabel.Location = new System.Drawing.Point(151, 62);
            this.ErrorsLabel.Name = "ErrorsLabel";
            this.ErrorsLabel.Size = new System.Drawing.Size(37, 13);
            this.ErrorsLabel.TabIndex = 2;
            this.ErrorsLabel.Text = "Errors:";
            this.ErrorsLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // ReceivedTextBox
            // 
            this.ReceivedTextBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ReceivedTextBox.ContextMenuStrip = this.BerMenu;
            this.ReceivedTextBox.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.ReceivedTextBox.Location = new System.Drawing.Point(72, 56);
            this.ReceivedTextBox.Name = "ReceivedTextBox";
            this.ReceivedTextBox.Size = new System.Drawing.Size(70, 24);
            this.ReceivedTextBox.TabIndex = 5;
            this.ReceivedTextBox.Text = "0";
            this.ReceivedTextBox.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ReceivedLabel
            // 
            this.ReceivedLabel.Location = new System.Drawing.Point(6, 62);
            this.ReceivedLabel.Name = "ReceivedLabel";
            this.ReceivedLabel.Size = new System.Drawing.Size(60, 13);
            this.ReceivedLabel.TabIndex = 4;
            this.ReceivedLabel.Text = "Bits:";
            this.ReceivedLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // ErrorsTextBox
            // 
            this.ErrorsTextBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ErrorsTextBox.ContextMenuStrip = this.BerMenu;
            this.ErrorsTextBox.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.ErrorsTextBox.Location = new System.Drawing.Point(194, 56);
            this.ErrorsTextBox.Name = "ErrorsTextBox";
            this.ErrorsTextBox.Size = new System.Drawing.Size(70, 24);
            this.ErrorsTextBox.TabIndex = 3;
            this.ErrorsTextBox.Text = "0";
            this.ErrorsTextBox.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.InterferenceButton);
            this.groupBox4.Controls.Add(this.JitterSscButton);
            this.groupBox4.Controls.Add(this.InterferenceIsActiveLabel);
            this.groupBox4.Controls.Add(this.JitterIsActiveLabel);
            this.groupBox4.Location = new System.Drawing.Point(592, 32);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(176, 104);
            this.groupBox4.TabIndex = 2;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Signal Impairments";
            // 
            // InterferenceIsActiveLabel
            // 
            this.InterferenceIsActiveLabel.Location = new System.Drawing.Point(3, 64);
            this.InterferenceIsActiveLabel.Name = "InterferenceIsActiveLabel";
            this.InterferenceIsActiveLabel.Size = new System.Drawing.Size(53, 32);
            this.InterferenceIsActiveLabel.TabIndex = 4;
            this.InterferenceIsActiveLabel.Text = "on/off";
            this.InterferenceIsActiveLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // JitterIsActiveLabel
            // 
            this.JitterIsActiveLabel.Location = new System.Drawing.Point(3, 25);
            this.JitterIsActiveLabel.Name = "JitterIsActiveLabel";
            this.JitterIsActiveLabel.Size = new System.Drawing.Size(53, 32);
            this.JitterIsActiveLabel.TabIndex = 4;
            this.JitterIsActiveLabel.Text = "on/off";
            this.JitterIsActiveLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // SaveScriptDialog
            // 
            this.SaveScriptDialog.DefaultExt = "txt";
            this.SaveScriptDialog.Filter = "Script Text Files (*.txt)|*.txt|All Files (*.*)|*.*";
            this.SaveScriptDialog.Title = "Export script to file";
            // 
            // BertControlGroupBox
            // 
            this.BertControlGroupBox.Controls.Add(this.AutoAlignButton);
            this.BertControlGroupBox.Controls.Add(this.InsertErrorButton);
            this.BertControlGroupBox.Location = new System.Drawing.Point(598, 456);
            this.BertControlGroupBox.Name = "BertControlGroupBox";
            this.BertControlGroupBox.Size = new System.Drawing.Size(170, 72);
            this.BertControlGroupBox.TabIndex = 13;
            this.BertControlGroupBox.TabStop = false;
            this.BertControlGroupBox.Text = "BERT Control";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(777, 572);
            this.Controls.Add(this.BertControlGroupBox);
            this.Controls.Add(this.LoadSettingsButton);
            this.Controls.Add(this.SequencerGroupBox);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.ErrorRatioGroupBox);
            this.Controls.Add(this.ConnectApplyButton);
            this.Controls.Add(this.TimingGroupBox);
            this.Controls.Add(this.SaveSettingsButton);
            this.Controls.Add(this.CloseButton);
            this.Controls.Add(this.MainMenu);
            this.Controls.Add(this.LevelGroupBox);
            this.Controls.Add(this.SpecificContainer);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MainMenuStrip = this.MainMenu;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Generic Frame Generator";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.VoltageTrackBar)).EndInit();
            BerMenu.ResumeLayout(false);
            this.MainMenu.ResumeLayout(false);
            this.MainMenu.PerformLayout();
            LevelGroupBox.ResumeLayout(false);
            VoltageLevelsTabControl.ResumeLayout(false);
            MainGeneratorVoltageLevelsTabPage.ResumeLayout(false);
            MainGeneratorVoltageLevelsTabPage.PerformLayout();
            ForceAmplitudePanel.ResumeLayout(false);
            ForceAmplitudePanel.PerformLayout();
            LsGeneratorVoltageLevelsTabPage.ResumeLayout(false);
            LsGeneratorVoltageLevelsTabPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(LsGenVoltageTrackBar)).EndInit();
            TimingGroupBox.ResumeLayout(false);
            SequencerGroupBox.ResumeLayout(false);
            ErrorRatioGroupBox.ResumeLayout(false);
            ErrorRatioGroupBox.PerformLayout();
            groupBox4.ResumeLayout(false);
            BertControlGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}

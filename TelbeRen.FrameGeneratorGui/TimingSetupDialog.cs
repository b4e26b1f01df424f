/*
 * Shows and edits the timing setup of a frame generator and its analyzer: data rate, reference
 * clock, clock source, analyzer clock recovery, SSC tracking and equalization. Values come in
 * through FrameGenerator_DisplayRequest, which receives a map of parameter strings and writes them
 * into the controls. Values go out through the Apply methods, which copy the controls into the
 * TimingParameters snapshot and pass it to the generator's setter calls. ConnectionStatusChanged
 * rebuilds the choice lists and the shown sections from the generator's reported capabilities. A
 * user close only hides the form, so one instance is reused, and each show or hide reloads the
 * controls from the generator.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using TelbeRen.ValiFrame.Instruments;
using TelbeRen.ValiFrame.UserInterface;
using TelbeRen.ValiFrame.Base;

namespace TelbeRen.FrameGeneratorGui
{
	public partial class TimingSetupDialog : Form, IFrameGeneratorDialog
	{
		/// <summary>
		/// Source and sink of every value in the dialog; the constructor subscribes to its
		/// DisplayRequest event.
		/// </summary>
		private FrameGenerator m_Generator;
		/// <summary>
		/// May be null; the progress dialog helpers and the close handlers check for null before
		/// using it.
		/// </summary>
		private MainForm m_MainFormInst;
		private IApplicationControl m_ApplicationControl;
		/// <summary>
		/// Maps each clock source to its display text. The combo box holds only these strings, and
		/// GetEnumItemFromComboBox maps them back through this table.
		/// </summary>
		private readonly Dictionary<FrameGeneratorClockSource, string> m_ClockSourceItems = new Dictionary<FrameGeneratorClockSource, string>();
		/// <summary>
		/// Same display-text table for CDR loop choices; the loop combo box is rebuilt from its
		/// keys, filtered by loop bandwidth.
		/// </summary>
		private readonly Dictionary<M8000CdrLoopSelectionE, string> m_LoopSelectionItems = new Dictionary<M8000CdrLoopSelectionE, string>();
		/// <summary>
		/// Snapshot of the controls that is filled by UpdateParametersFromGui; being a struct
		/// field, member assignments change it in place.
		/// </summary>
		private TimingParameters m_Parameters;
		/// <summary>
		/// Set from the EXPERT_MODE parameter; the data rate and reference clock boxes are editable
		/// only while it is true and Auto is unchecked.
		/// </summary>
		private bool m_ExpertMode;
		/// <summary>
		/// Connection state seen on the previous ConnectionStatusChanged call, used to detect the
		/// change from disconnected to connected.
		/// </summary>
		private bool m_WasConnected;
		/// <summary>
		/// Bound to ClkMultLoopBandwidthComboBox. Its default is replaced on each new connection
		/// (MID, HIGH or LOW by instrument), and it falls back to that default outside PLL clock
		/// mode.
		/// </summary>
		private VFEnum<M8000ClkMultLoopBandwidthE> m_ClockMultiplierBW = new VFEnum<M8000ClkMultLoopBandwidthE>("Ref Clock Multiplier Bandwidth", M8000ClkMultLoopBandwidthE.LOW);

		public TimingSetupDialog(FrameGenerator generator, IApplicationControl applicationControl, MainForm mainFormInst)
		{
			InitializeComponent();
			// Forces the window handle to exist now, so InvokeRequired and Invoke work when the
			// generator raises DisplayRequest before the dialog was ever shown.
			CreateHandle();

			m_ClockSourceItems.Add(FrameGeneratorClockSource.FRAME_GENERATOR_CLOCK_INTERNAL, "Internal Clock");
			m_ClockSourceItems.Add(FrameGeneratorClockSource.FRAME_GENERATOR_CLOCK_EXTERNAL, "External Clock");
			m_ClockSourceItems.Add(FrameGeneratorClockSource.FRAME_GENERATOR_CLOCK_EXTERNAL_PHASE_LOCKED_TO_INTERNAL, "External Clock via PLL");
			m_ClockSourceItems.Add(FrameGeneratorClockSource.FRAME_GENERATOR_CLOCK_EXTERNAL_MULTIPLIER, "External Clock Multiplier");

			m_LoopSelectionItems.Add(M8000CdrLoopSelectionE.LOOP1, "Loop1");
			m_LoopSelectionItems.Add(M8000CdrLoopSelectionE.LOOP2, "Loop2");
			m_LoopSelectionItems.Add(M8000CdrLoopSelectionE.LOOP3, "Loop3");
			m_LoopSelectionItems.Add(M8000CdrLoopSelectionE.LOOP4, "Loop4");

			// The DisplayRequest subscription follows the table setup because the handler looks
			// values up in both dictionaries.
			m_Generator = generator;
			m_Generator.DisplayRequest += FrameGenerator_DisplayRequest;
			m_MainFormInst = mainFormInst;
			m_ApplicationControl = applicationControl;

			// Every value box gets a zero value with its unit here, because the designer leaves
			// Value null and the display handler writes into Value.Value.
			DataRateTextBox.Value = new VFValue("", 0, UnitType.bps, false);
			DataRateDeviationTextBox.Value = new VFValue("", 0, UnitType.ppm, false);

			ReferenceClockTextBox.Value = new VFValue("", 0, UnitType.Hz, false);
			ActualRefClkTextBox.Value = new VFValue("", 0, UnitType.Hz, false);

			LoopBandwidthTextBox.Value = new VFValue("", 0, UnitType.Hz, false);
			PeakingTextBox.Value = new VFValue("", 0, UnitType.dB, false);
			TransitionDensityTextBox.Value = new VFValue("", 0, UnitType.Percent, false);
			SscDownspreadTextBox.Value = new VFValue("", 0, UnitType.Percent, false);
			AnalyzerSymbolRateTextBox.Value = new VFValue("", 0, UnitType.Baud, false);

			// The combo box edits m_ClockMultiplierBW through the binding, so code reads the
			// choice from the VFEnum rather than from the control.
			VFBindingFactory.Bind(ClkMultLoopBandwidthComboBox, m_ClockMultiplierBW);

			// Add event handler to the ValueChanged event to dynamically changes
			// the available CDR Loop Selection values depending on the Bandwith.
			LoopBandwidthTextBox.Value.ValueChanged += LoopBandwidthTextBoxValue_ValueChanged;

			// Restore form position
			WindowStartupPosition.RestoreFormPosition(this, Properties.Settings.Default.TimingDialogLocation);
		}

		/// <summary>
		/// Copies every parameter present in the map into its control, converting the strings with
		/// double.Parse, bool.Parse or Enum.Parse; keys that are absent leave their control
		/// unchanged. Enum values must name a key that the constructor added to the lookup tables,
		/// or the lookup throws. A malformed string throws from the parse call.
		/// </summary>
		internal void FrameGenerator_DisplayRequest(FrameGeneratorParameters parameters)
		{
			// Calls from other threads are re-run on the UI thread through Invoke, which blocks
			// the caller until the update is done.
			if (InvokeRequired == true)
			{
				Invoke((MethodInvoker)(() => FrameGenerator_DisplayRequest(parameters)));
				return;
			}

			// Connection handling runs first, so the lists it rebuilds exist before the loop
			// selection, equalization and clock source values below are selected.
			if (parameters.ContainsKey(FrameGeneratorParameter.CONNECTION_STATUS) == true)
				ConnectionStatusChanged();

			if (parameters.ContainsKey(FrameGeneratorParameter.GENERATOR_DATA_RATE) == true)
				DataRateTextBox.Value.Value = double.Parse(parameters[FrameGeneratorParameter.GENERATOR_DATA_RATE]);
			if (parameters.ContainsKey(FrameGeneratorParameter.GENERATOR_DATA_RATE_DEVIATION) == true)
				DataRateDeviationTextBox.Value.Value = double.Parse(parameters[FrameGeneratorParameter.GENERATOR_DATA_RATE_DEVIATION]);
			if (parameters.ContainsKey(FrameGeneratorParameter.GENERATOR_AUTO_DATA_RATE) == true)
				AutoDataRateCheckBox.Checked = bool.Parse(parameters[FrameGeneratorParameter.GENERATOR_AUTO_DATA_RATE]);
			if (parameters.ContainsKey(FrameGeneratorParameter.GENERATOR_REF_CLOCK) == true)
				ReferenceClockTextBox.Value.Value = double.Parse(parameters[FrameGeneratorParameter.GENERATOR_REF_CLOCK]);
			if (parameters.ContainsKey(FrameGeneratorParameter.GENERATOR_REF_CLOCK_ACTUAL) == true)
				ActualRefClkTextBox.Value.Value = double.Parse(parameters[FrameGeneratorParameter.GENERATOR_REF_CLOCK_ACTUAL]);

			// Both radio buttons are set explicitly, so the external clock option is checked
			// whenever CDR is off.
			if (parameters.ContainsKey(FrameGeneratorParameter.ANALYZER_USE_CDR) == true)
			{
				bool useCdr = bool.Parse(parameters[FrameGeneratorParameter.ANALYZER_USE_CDR]);
				CdrRadioButton.Checked = useCdr;
				ExternalClockRadioButton.Checked = !useCdr;
			}
			if (parameters.ContainsKey(FrameGeneratorParameter.ANALYZER_CUSTOM_CLOCK_RECOVERY) == true)
				CustomCdrSettingsCheckBox.Checked = bool.Parse(parameters[FrameGeneratorParameter.ANALYZER_CUSTOM_CLOCK_RECOVERY]);
			if (parameters.ContainsKey(FrameGeneratorParameter.ANALYZER_CDR_LOOP_BANDWIDTH) == true)
				LoopBandwidthTextBox.Value.Value = double.Parse(parameters[FrameGeneratorParameter.ANALYZER_CDR_LOOP_BANDWIDTH]);
			if (parameters.ContainsKey(FrameGeneratorParameter.ANALYZER_CDR_PEAKING) == true)
				PeakingTextBox.Value.Value = double.Parse(parameters[FrameGeneratorParameter.ANALYZER_CDR_PEAKING]);
			if (parameters.ContainsKey(FrameGeneratorParameter.M8000_CDR_LOOP_SELECTION) == true)
			{
				M8000CdrLoopSelectionE value = (M8000CdrLoopSelectionE)Enum.Parse(typeof(M8000CdrLoopSelectionE),
					parameters[FrameGeneratorParameter.M8000_CDR_LOOP_SELECTION]);
				loopSelectionComboBox.SelectedItem = m_LoopSelectionItems[value];
			}
			if (parameters.ContainsKey(FrameGeneratorParameter.ANALYZER_CDR_TRANSITION_DENSITY) == true)
				TransitionDensityTextBox.Value.Value = double.Parse(parameters[FrameGeneratorParameter.ANALYZER_CDR_TRANSITION_DENSITY]);
			if (parameters.ContainsKey(FrameGeneratorParameter.ANALYZER_SSC_TRACKING_ENABLED) == true)
				SscTrackingCheckBox.Checked = bool.Parse(parameters[FrameGeneratorParameter.ANALYZER_SSC_TRACKING_ENABLED]);
			if (parameters.ContainsKey(FrameGeneratorParameter.ANALYZER_SSC_DEVIATION) == true)
				SscDownspreadTextBox.Value.Value = double.Parse(parameters[FrameGeneratorParameter.ANALYZER_SSC_DEVIATION]);
			if (parameters.ContainsKey(FrameGeneratorParameter.ANALYZER_SYMBOL_RATE) == true)
				AnalyzerSymbolRateTextBox.Value.Value = double.Parse(parameters[FrameGeneratorParameter.ANALYZER_SYMBOL_RATE]);
			if (parameters.ContainsKey(FrameGeneratorParameter.ANALYZER_FOLLOW_SYSCLK) == true)
				FollowSysClkCheckBox.Checked = bool.Parse(parameters[FrameGeneratorParameter.ANALYZER_FOLLOW_SYSCLK]);
			if (parameters.ContainsKey(FrameGeneratorParameter.ANALYZER_EQUALIZATION) == true)
				AnalyzerEqualizationComboBox.SelectedItem = parameters[FrameGeneratorParameter.ANALYZER_EQUALIZATION];

			// Placed after the Auto checkbox update, so the read-only state uses the Auto value
			// that arrived in the same map.
			if (parameters.ContainsKey(FrameGeneratorParameter.EXPERT_MODE))
			{
				m_ExpertMode = bool.Parse(parameters[FrameGeneratorParameter.EXPERT_MODE]);
				DataRateTextBox.ReadOnly = !m_ExpertMode || AutoDataRateCheckBox.Checked;
				ReferenceClockTextBox.ReadOnly = !m_ExpertMode || AutoDataRateCheckBox.Checked;
			}

			// Setting SelectedItem raises ClockSourceComboBox_SelectedIndexChanged, which writes
			// the source into the generator's connection info.
			if (parameters.ContainsKey(FrameGeneratorParameter.GENERATOR_CLOCK_SOURCE) == true)
			{
				FrameGeneratorClockSource value = (FrameGeneratorClockSource)Enum.Parse(typeof(FrameGeneratorClockSource),
					parameters[FrameGeneratorParameter.GENERATOR_CLOCK_SOURCE]);
				ClockSourceComboBox.SelectedItem = m_ClockSourceItems[value];
			}

			// Recomputed at the end so the group and panel enable states match the checkboxes,
			// including when this call left them unchanged.
			CdrGroup.Enabled = SscGroup.Enabled = CdrRadioButton.Checked;
			SscPanel.Enabled = SscTrackingCheckBox.Checked;
			CdrPanel.Enabled = CustomCdrSettingsCheckBox.Checked;
		}

		private void TimingSetupDialog_VisibleChanged(object sender, EventArgs e)
		{
			// On showing and on hiding, the controls take the generator's values again, so
			// changes that were not applied before the dialog was closed are discarded, and
			// the main window's Apply does not send them.
			m_Generator.DisplaySpecificSettings(new[] {
				FrameGeneratorParameter.GENERATOR_DATA_RATE,
				FrameGeneratorParameter.GENERATOR_DATA_RATE_DEVIATION,
				FrameGeneratorParameter.GENERATOR_AUTO_DATA_RATE,
				FrameGeneratorParameter.GENERATOR_REF_CLOCK,
				FrameGeneratorParameter.GENERATOR_REF_CLOCK_ACTUAL,
				FrameGeneratorParameter.ANALYZER_USE_CDR,
				FrameGeneratorParameter.ANALYZER_CUSTOM_CLOCK_RECOVERY,
				FrameGeneratorParameter.ANALYZER_CDR_LOOP_BANDWIDTH,
				FrameGeneratorParameter.ANALYZER_CDR_PEAKING,
				FrameGeneratorParameter.M8000_CDR_LOOP_SELECTION,
				FrameGeneratorParameter.ANALYZER_CDR_TRANSITION_DENSITY,
				FrameGeneratorParameter.ANALYZER_SSC_TRACKING_ENABLED,
				FrameGeneratorParameter.ANALYZER_SSC_DEVIATION,
				FrameGeneratorParameter.ANALYZER_SYMBOL_RATE,
				FrameGeneratorParameter.ANALYZER_FOLLOW_SYSCLK,
				FrameGeneratorParameter.ANALYZER_EQUALIZATION,
				FrameGeneratorParameter.GENERATOR_CLOCK_SOURCE });
		}

		#region Private Methods
		/// <summary>
		/// Refreshes everything that depends on the connection. The Apply buttons follow Connected,
		/// and instrument-specific settings load only on the change to connected. Capabilities are
		/// then queried and the loop, equalization and clock source lists are rebuilt. Each list
		/// keeps the previous index where it still fits.
		/// </summary>
		private void ConnectionStatusChanged()
		{
			ApplyGeneratorButton.Enabled = m_Generator.Connected;
			ApplyAnalyzerButton.Enabled = m_Generator.Connected;
			ApplyButton.Enabled = m_Generator.Connected;

			// Only on the change from disconnected to connected are the generator's current CDR
			// and SSC flags loaded, so later calls while connected keep the user's edits.
			if (m_Generator.Connected == true && m_WasConnected == false)
			{
				CdrRadioButton.Checked = m_Generator.UseClockRecovery;
				ExternalClockRadioButton.Checked = !m_Generator.UseClockRecovery;
				CustomCdrSettingsCheckBox.Checked = m_Generator.CustomClockRecovery;
				SscTrackingCheckBox.Checked = m_Generator.CdrTrackSsc;
				FollowSysClkCheckBox.Enabled = m_Generator.GeneratorIsM8040A;
				AnalyzerSymbolRateTextBox.Enabled = m_Generator.GeneratorIsM8040A;

				// Enable controls wich are only available on certain connections
				peakingLabel.Visible = m_Generator.GeneratorIsM8020A;
				PeakingTextBox.Visible = m_Generator.GeneratorIsM8020A;

				loopSelectionLabel.Visible = m_Generator.GeneratorIsM8040A;
				loopSelectionComboBox.Visible = m_Generator.GeneratorIsM8040A;

				// Picks the default clock multiplier bandwidth per instrument and stores it as the
				// value and the default, which SetToDefault later returns to.
				if (m_Generator.GeneratorIsM8040A == true)
				{
					m_ClockMultiplierBW.SetValueAndDefault(M8000ClkMultLoopBandwidthE.MID);
				}
				else if (m_Generator.GeneratorIsM8020A == true)
				{
					m_ClockMultiplierBW.SetValueAndDefault(M8000ClkMultLoopBandwidthE.HIGH);
				}
				else
				{
					m_ClockMultiplierBW.SetValueAndDefault(M8000ClkMultLoopBandwidthE.LOW);
				}
			}

			bool clockRecoveryAllowed = false;
			var availableClockSources = new List<FrameGeneratorClockSource>();

			// If either query throws, the error is shown and the code goes on with recovery
			// disallowed and no clock sources, which leaves the clock source list empty.
			try
			{
				clockRecoveryAllowed = m_Generator.CanClockRecovery();
				availableClockSources.AddRange(m_Generator.GetSupportedClockSources());
			}
			catch (Exception ex)
			{
				ErrorDialog.ShowError(this, "Error", "Cannot query generator/analyzer timing capabilities. Please check " + "the instrument connections. It is recommended to disconnect the software and " + "establish a new connection before trying again.", ex);
			}

			// The capability flags are bit masks; each section is shown only if its bit is set.
			// The generator's own Apply button needs the ANALYZER bit, leaving the main Apply
			// button as the only way to apply otherwise.
			RefClockPanel.Visible = (m_ApplicationControl.GetApplicationCapabilities() & IApplicationControl.ApplicationCapabilities.REF_CLOCK) != 0;
			AnalyzerPanel.Visible = (m_ApplicationControl.GetApplicationCapabilities() & IApplicationControl.ApplicationCapabilities.ANALYZER) != 0;
			ApplyGeneratorButton.Visible = (m_ApplicationControl.GetApplicationCapabilities() & IApplicationControl.ApplicationCapabilities.ANALYZER) != 0;

			// While disconnected, the CDR controls stay enabled so they can be edited; once
			// connected, they follow the clock recovery capability.
			CdrRadioButton.Enabled = SscGroup.Enabled = CdrGroup.Enabled = !m_Generator.Connected || clockRecoveryAllowed == true;

			// Make sure we don't use CDR when we are not allowed to
			if (m_Generator.Connected == true && clockRecoveryAllowed == false)
				m_Generator.DisplayCustomParameters(new FrameGeneratorParameters(FrameGeneratorParameter.ANALYZER_USE_CDR, bool.FalseString));

			// Update available loop configurations
			int loopSelectionIndex = loopSelectionComboBox.SelectedIndex;
			// The same rebuild runs in LoopBandwidthTextBoxValue_ValueChanged. Math.Min keeps a
			// prior index of -1 as no selection; otherwise it clamps to the last entry.
			loopSelectionComboBox.Items.Clear();
			foreach (M8000CdrLoopSelectionE option in m_LoopSelectionItems.Keys)
			{
				if (GetAvailableCdrLoopSelectionValues(LoopBandwidthTextBox.Value).Contains(option))
					loopSelectionComboBox.Items.Add(m_LoopSelectionItems[option]);
			}
			if (loopSelectionComboBox.Items.Count >= 1)
			{
				loopSelectionComboBox.SelectedIndex = Math.Min(loopSelectionIndex, loopSelectionComboBox.Items.Count - 1);
			}

			// Update available equalization values
			int equalizationIndex = AnalyzerEqualizationComboBox.SelectedIndex;
			// The index here is clamped to zero or more, so the first equalization entry is
			// selected even when nothing was selected before.
			AnalyzerEqualizationComboBox.Items.Clear();
			{
				AnalyzerEqualizationComboBox.Items.AddRange(m_Generator.GetAvailableAnalyzerEqualizationValues().ToArray());
				if (AnalyzerEqualizationComboBox.Items.Count >= 1)
					AnalyzerEqualizationComboBox.SelectedIndex = VFMath.Clamp(equalizationIndex, 0, AnalyzerEqualizationComboBox.Items.Count - 1);

				// The group is shown only when there is a real choice, meaning more than one
				// entry.
				AnalyzerEqualizationGroupBox.Visible = AnalyzerEqualizationComboBox.Items.Count > 1;

				// Update available clock sources
				int index = ClockSourceComboBox.SelectedIndex;
				// Only the sources the generator reports are listed, in the order of the
				// constructor's table; a prior index of -1 stays unselected.
				ClockSourceComboBox.Items.Clear();
				foreach (FrameGeneratorClockSource source in m_ClockSourceItems.Keys)
				{
					if (availableClockSources.Contains(source))
						ClockSourceComboBox.Items.Add(m_ClockSourceItems[source]);
				}
				if (ClockSourceComboBox.Items.Count >= 1)
					ClockSourceComboBox.SelectedIndex = Math.Min(index, ClockSourceComboBox.Items.Count - 1);

				ClockSourcePanel.Visible = ClockSourceComboBox.Items.Count > 1;
			}

			// Must stay last so the next call compares against this call's connection state.
			m_WasConnected = m_Generator.Connected;
		}

		/// <summary>
		/// Returns the loops allowed for a loop bandwidth: LOOP1 always, then LOOP2 from 3,000,000,
		/// LOOP3 from 5,000,000 and LOOP4 from 8,000,000. A bandwidth of 6,000,000 gives LOOP1,
		/// LOOP2 and LOOP3. A value below 3,000,000, including zero, gives LOOP1 only.
		/// </summary>
		private List<M8000CdrLoopSelectionE> GetAvailableCdrLoopSelectionValues(VFValue loopBandwidth)
		{
			List<M8000CdrLoopSelectionE> availableLoops = new List<M8000CdrLoopSelectionE> {
				M8000CdrLoopSelectionE.LOOP1
			};

			if (loopBandwidth.Value >= 3000000)
				availableLoops.Add(M8000CdrLoopSelectionE.LOOP2);

			if (loopBandwidth.Value >= 5000000)
				availableLoops.Add(M8000CdrLoopSelectionE.LOOP3);

			if (loopBandwidth.Value >= 8000000)
				availableLoops.Add(M8000CdrLoopSelectionE.LOOP4);

			return availableLoops;
		}

		/// <summary>
		/// Copies every control into m_Parameters on the UI thread. Each Apply step calls it again,
		/// so the hardware gets what the controls hold at that moment.
		/// </summary>
		private void UpdateParametersFromGui()
		{
			// May be called from an MTA background thread... Ensure STA
			if (InvokeRequired == true)
			{
				Invoke((MethodInvoker)(() => UpdateParametersFromGui()));
				return;
			}

			m_Parameters.DataRate = DataRateTextBox.Value.Value;
			m_Parameters.DataRateDeviation = DataRateDeviationTextBox.Value.Value;
			m_Parameters.AutoDataRate = AutoDataRateCheckBox.Checked;
			m_Parameters.RefClock = ReferenceClockTextBox.Value.Value;
			m_Parameters.UseCdr = CdrRadioButton.Checked;
			m_Parameters.CustomCdrParameters = CustomCdrSettingsCheckBox.Checked;
			m_Parameters.CdrLoopBandwidth = LoopBandwidthTextBox.Value.Value;
			m_Parameters.CdrPeaking = PeakingTextBox.Value.Value;
			// Combo box text is turned back into enum values. With no match the result is the
			// enum's default value.
			m_Parameters.CdrLoopSelection = GetEnumItemFromComboBox(loopSelectionComboBox, m_LoopSelectionItems);
			m_Parameters.CdrTransitionDensityPercent = TransitionDensityTextBox.Value.Value;
			m_Parameters.TrackSsc = SscTrackingCheckBox.Checked;
			m_Parameters.SscDeviationPercent = SscDownspreadTextBox.Value.Value;
			m_Parameters.ClockSource = GetEnumItemFromComboBox(ClockSourceComboBox, m_ClockSourceItems);
			m_Parameters.AnalyzerEqualization = (string)AnalyzerEqualizationComboBox.SelectedItem;
			m_Parameters.AnalyzerFollowSysClk = FollowSysClkCheckBox.Checked;
			m_Parameters.AnalyzerSymbolRate = AnalyzerSymbolRateTextBox.Value.Value;
			// Read from the bound VFEnum, not from the combo box.
			m_Parameters.ClkMultLoopBandwidth = m_ClockMultiplierBW.Value;
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Allows an owning component to apply current timing information without opening the dialog.
		/// </summary>
		public bool Apply()
		{
			// The current data rate is read before the snapshot so the order below can compare old
			// and new.
			var oldDataRate = m_Generator.GetDataRate();
			UpdateParametersFromGui();
			// When the data rate rises, the generator is set first and then the analyzer;
			// otherwise the analyzer goes first. For an old rate of 8e9 and a new one of 16e9, the
			// generator goes first. Equal rates take the analyzer-first path.
			if (m_Parameters.DataRate > oldDataRate)
			{
				if (ApplyGenerator() == false)
					return false;
				if (ApplyAnalyzer() == false)
					return false;
			}
			else
			{
				if (ApplyAnalyzer() == false)
					return false;
				if (ApplyGenerator() == false)
					return false;
			}

			// Equalization is applied only after both timing steps succeeded. Any false return
			// stops the sequence, and the step that failed has already shown its error.
			return ApplyAnalyzerEqualization();
		}
		#endregion

		/// <summary>
		/// Sends the generator clock settings in one SetDataRate call. It returns true on success.
		/// On an exception it shows an error and returns false.
		/// </summary>
		private bool ApplyGenerator()
		{
			try
			{
				UpdateProgressDialogText("Applying generator timing...");
				UpdateParametersFromGui();

				m_Generator.SetDataRate(m_Parameters.DataRate, m_Parameters.DataRateDeviation, m_Parameters.AutoDataRate, m_Parameters.RefClock, m_Parameters.ClockSource, 1, 1, true, m_Parameters.ClkMultLoopBandwidth);

				return true;
			}
			catch (Exception ex)
			{
				string message = "Applying generator clock parameters to hardware failed. Last working parameter " + "set is restored. Please check your inputs and the instrument connections and try again.";

				// The checks run in order, so a message containing both SYST:EXEC and RCM ends
				// with the clock multiplier text even if the delay-line text matched. The case
				// changes make both checks case-insensitive.
				if (ex.Message.ToLower().Contains("exceed limit of delay line"))
				{
					message = "Cannot adjust generator clock parameters because the set jitter is too high. Please reduce " + "or disable jitter and try again." + " Last working parameter set is restored. Please check your inputs " + "and the instrument connections and try again.";
				}

				if (ex.Message.ToUpper().Contains("SYST:EXEC") == true && ex.Message.ToUpper().Contains("RCM") == true)
				{
					message = "Applying generator clock multiplier parameters to hardware failed. Last working parameter " + "set is restored. Please verify that the N4880A Ref Clk Multiplier is connected correctly or deactivate " + "the generator clock multiplier setting and try again.";
				}

				ErrorDialog.ShowError(this, "Error", message, ex);
			}

			return false;
		}

		/// <summary>
		/// Sends the CDR and SSC settings, with a fixed 0 and LOOP_FIRST for the last two
		/// arguments. Then, only when CDR is used and the generator reports that the clock needs
		/// adaptation, it sets the analyzer symbol rate.
		/// </summary>
		private bool ApplyAnalyzer()
		{
			try
			{
				UpdateProgressDialogText("Applying analyzer timing...");

				UpdateParametersFromGui();

				m_Generator.SetClockRecovery(m_Parameters.UseCdr, m_Parameters.CustomCdrParameters, m_Parameters.CdrLoopBandwidth, m_Parameters.CdrPeaking, m_Parameters.CdrLoopSelection, m_Parameters.CdrTransitionDensityPercent, true, m_Parameters.TrackSsc, m_Parameters.SscDeviationPercent, 0, M8000CdrLoopOrderE.LOOP_FIRST);

				// If symbol rate of M8040A doesn't follow the generator,
				// set up symbol rate
				if (m_Parameters.UseCdr == true && m_Generator.ClockNeedsAdaptation() == true)
				{
					UpdateProgressDialogText("Applying analyzer symbol rate...");
					m_Generator.AdaptAllAnalyzerClock(m_Parameters.AnalyzerFollowSysClk, m_Parameters.AnalyzerSymbolRate);
				}

				return true;
			}
			catch (Exception ex)
			{
				ErrorDialog.ShowError(this, "Error", "Applying analyzer clock parameters to hardware failed. Last working parameter set is restored. " + "Please check your inputs and the instrument connections and try again.", ex);
			}

			return false;
		}

		/// <summary>
		/// Sends the selected equalization string; with nothing selected the snapshot field is null
		/// and that is what is passed.
		/// </summary>
		private bool ApplyAnalyzerEqualization()
		{
			try
			{
				UpdateProgressDialogText("Applying analyzer equalization...");

				UpdateParametersFromGui();
				m_Generator.SetAnalyzerEqualization(m_Parameters.AnalyzerEqualization);

				return true;
			}
			catch (Exception ex)
			{
				ErrorDialog.ShowError(this, "Error", "Applying analyzer equalization to hardware failed. Last working parameter set is restored. " + "Please check your inputs and the instrument connections and try again.", ex);
			}

			return false;
		}

		/// <summary>
		/// Maps combo box text back to an enum value. It first looks for a match among the
		/// dictionary's display strings, then among the enum names, and otherwise returns
		/// default(E). With the loop table, "Loop2" gives LOOP2; empty text gives default(E).
		/// </summary>
		private E GetEnumItemFromComboBox<E>(ComboBox comboBox, Dictionary<E, string> dictionary = null)
		{
			if (dictionary != null)
			{
				foreach (E item in dictionary.Keys)
				{
					if (comboBox.Text == dictionary[item])
						return item;
				}
			}

			foreach (E item in Enum.GetValues(typeof(E)))
			{
				if (comboBox.Text == item.ToString())
					return item;
			}

			return default(E);
		}

		/// <summary>
		/// With a main form, the delegate runs under its progress dialog; without one it runs at
		/// once on the calling thread. Every caller in this form passes canAbort false.
		/// </summary>
		private void RunWithProgressDialog(string progressDialogText, MethodInvoker methodDelegate, bool canAbort)
		{
			if (m_MainFormInst != null)
				m_MainFormInst.RunWithProgressDialog(progressDialogText, methodDelegate, canAbort);
			else
				methodDelegate();
		}

		private void UpdateProgressDialogText(string text)
		{
			if (m_MainFormInst != null)
				m_MainFormInst.UpdateProgressDialogText(text);
		}

		private bool GetProgressDialogAbortStatus()
		{
			// False when there is no main form.
			return m_MainFormInst != null && m_MainFormInst.GetProgressDialogAbortStatus();
		}

		#region Event Handlers
		private void CdrRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			CdrGroup.Enabled = SscGroup.Enabled = CdrRadioButton.Checked;
		}

		private void SscTrackingCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			SscPanel.Enabled = SscTrackingCheckBox.Checked;
		}

		private void CustomCdrSettingsCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			CdrPanel.Enabled = CustomCdrSettingsCheckBox.Checked;
		}

		/// <summary>
		/// Writes straight into the snapshot as well as toggling the box: when the analyzer follows
		/// the system clock, the symbol rate box is disabled.
		/// </summary>
		private void FollowSysClkCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			m_Parameters.AnalyzerFollowSysClk = FollowSysClkCheckBox.Checked;
			AnalyzerSymbolRateTextBox.Enabled = !m_Parameters.AnalyzerFollowSysClk;
		}

		/// <summary>
		/// The result of each Apply call is dropped here; failures are reported by the error dialog
		/// the Apply method shows itself.
		/// </summary>
		private void ApplyGeneratorButton_Click(object sender, EventArgs e)
		{
			RunWithProgressDialog("Apply Generator Timing", delegate { ApplyGenerator(); }, false);
		}

		private void ApplyAnalyzerButton_Click(object sender, EventArgs e)
		{
			RunWithProgressDialog("Apply Analyzer Timing", delegate { ApplyAnalyzer(); }, false);
		}

		private void AnalyzerEqualizationButton_Click(object sender, EventArgs e)
		{
			RunWithProgressDialog("Apply Analyzer Equalization", delegate { ApplyAnalyzerEqualization(); }, false);
		}

		private void ApplyButton_Click(object sender, EventArgs e)
		{
			RunWithProgressDialog("Apply Timing", delegate { Apply(); }, false);
		}

		private void TimingSetupDialog_Shown(object sender, EventArgs e)
		{
			CdrGroup.Enabled = SscGroup.Enabled = CdrRadioButton.Checked;
			SscPanel.Enabled = SscTrackingCheckBox.Checked;
			CdrPanel.Enabled = CustomCdrSettingsCheckBox.Checked;
		}

		/// <summary>
		/// The position is saved on every close. A user close is turned into a hide, so the
		/// instance and its event subscription survive. Other close reasons, such as application
		/// exit, let the form close.
		/// </summary>
		private void TimingSetupDialog_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Save form position
			Properties.Settings.Default.TimingDialogLocation = Location;
			Properties.Settings.Default.Save();

			if (e.CloseReason == CloseReason.UserClosing)
			{
				Hide();
				if (m_MainFormInst != null)
					m_MainFormInst.Select();
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Also reached by Esc, because CloseButton is the form's CancelButton. Hiding fires
		/// VisibleChanged, which reloads the generator's values.
		/// </summary>
		private void CloseButton_Click(object sender, EventArgs e)
		{
			Hide();
			if (m_MainFormInst != null)
				m_MainFormInst.Select();
		}

		private void AutoDataRateCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			// Editable only in expert mode with Auto unchecked; expert true and Auto false is the
			// one editable case.
			DataRateTextBox.ReadOnly = !m_ExpertMode || AutoDataRateCheckBox.Checked;
			ReferenceClockTextBox.ReadOnly = !m_ExpertMode || AutoDataRateCheckBox.Checked;
		}

		/// <summary>
		/// Writes the chosen source into the generator's connection info at once. The value is
		/// read, changed and assigned back through the setter. Auto data rate is allowed only for
		/// non-internal sources, and its checked state comes back from the last snapshot, not from
		/// the control. The clock multiplier bandwidth is editable only in PLL mode and returns to
		/// its default otherwise.
		/// </summary>
		private void ClockSourceComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			GenericSystemConnectionInfo connectionInfo = m_Generator.ConnectionInfo;
			connectionInfo.GeneratorClockSource = GetEnumItemFromComboBox(ClockSourceComboBox, m_ClockSourceItems);
			m_Generator.ConnectionInfo = connectionInfo;

			AutoDataRateCheckBox.Enabled = m_Generator.ConnectionInfo.GeneratorClockSource != FrameGeneratorClockSource.FRAME_GENERATOR_CLOCK_INTERNAL;
			AutoDataRateCheckBox.Checked = AutoDataRateCheckBox.Enabled && m_Parameters.AutoDataRate;

			bool isPllMode = m_Generator.ConnectionInfo.GeneratorClockSource == FrameGeneratorClockSource.FRAME_GENERATOR_CLOCK_EXTERNAL_PHASE_LOCKED_TO_INTERNAL;
			ClkMultLoopBandwidthLabel.Visible = isPllMode;
			m_ClockMultiplierBW.AccessRights.SetValues(isPllMode ? VFAccessRights.Editable : VFAccessRights.NotVisible);
			if (isPllMode == false)
				m_ClockMultiplierBW.SetToDefault();
		}

		/// <summary>
		/// This event is raised when the Value changed for LoopBandwidthTextBox
		/// I am using this event to dynamically change the CDR Loop Selection depending on the Bandwidth.
		/// </summary>
		/// <param name="sender">Object which raised this event.</param>
		/// <param name="e">Arguments passed to this event handler.</param>
		private void LoopBandwidthTextBoxValue_ValueChanged(object sender, EventArgs e)
		{
			// Update available loop configurations
			int loopSelectionIndex = loopSelectionComboBox.SelectedIndex;
			loopSelectionComboBox.Items.Clear();
			foreach (M8000CdrLoopSelectionE option in m_LoopSelectionItems.Keys)
			{
				if (GetAvailableCdrLoopSelectionValues(LoopBandwidthTextBox.Value).Contains(option))
					loopSelectionComboBox.Items.Add(m_LoopSelectionItems[option]);
			}
			if (loopSelectionComboBox.Items.Count >= 1)
			{
				loopSelectionComboBox.SelectedIndex = Math.Min(loopSelectionIndex, loopSelectionComboBox.Items.Count - 1);
			}
		}

		#endregion

		#region Boilerplate
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// The designer's component container owns the tooltip, so disposing it releases that
			// too.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds and lays out the controls and wires their events. Both analyzer radio buttons
		/// share CdrRadioButton_CheckedChanged, so a change to either one updates the CDR and SSC
		/// groups. The value boxes start with a null Value here, and the constructor fills them in.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TimingSetupDialog));
			this.label1 = new System.Windows.Forms.Label();
			this.ReferenceClockTextBox = new TelbeRen.ValiFrame.UserInterface.VFValueTextBox();
			this.GeneratorGroup = new System.Windows.Forms.GroupBox();
			this.ClkMultLoopBandwidthComboBox = new System.Windows.Forms.ComboBox();
			this.ClkMultLoopBandwidthLabel = new System.Windows.Forms.Label();
			this.AutoDataRateCheckBox = new System.Windows.Forms.CheckBox();
			this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
			this.RefClockPanel = new System.Windows.Forms.Panel();
			this.ActualRefClkTextBox = new TelbeRen.ValiFrame.UserInterface.VFValueTextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.ClockSourcePanel = new System.Windows.Forms.Panel();
			this.ClockSourceComboBox = new System.Windows.Forms.ComboBox();
			this.label10 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.DataRateDeviationTextBox = new TelbeRen.ValiFrame.UserInterface.VFValueTextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.DataRateTextBox = new TelbeRen.ValiFrame.UserInterface.VFValueTextBox();
			this.ApplyGeneratorButton = new System.Windows.Forms.Button();
			this.AnalyzerGroup = new System.Windows.Forms.GroupBox();
			this.ApplyAnalyzerButton = new System.Windows.Forms.Button();
			this.SscGroup = new System.Windows.Forms.GroupBox();
			this.SscPanel = new System.Windows.Forms.Panel();
			this.label7 = new System.Windows.Forms.Label();
			this.SscDownspreadTextBox = new TelbeRen.ValiFrame.UserInterface.VFValueTextBox();
			this.SscTrackingCheckBox = new System.Windows.Forms.CheckBox();
			this.CdrGroup = new System.Windows.Forms.GroupBox();
			this.CustomCdrSettingsCheckBox = new System.Windows.Forms.CheckBox();
			this.CdrPanel = new System.Windows.Forms.Panel();
			this.loopSelectionLabel = new System.Windows.Forms.Label();
			this.loopSelectionComboBox = new System.Windows.Forms.ComboBox();
			this.PeakingTextBox = new TelbeRen.ValiFrame.UserInterface.VFValueTextBox();
			this.FollowSysClkCheckBox = new System.Windows.Forms.CheckBox();
			this.AnalyzerSymbolRateTextBox = new TelbeRen.ValiFrame.UserInterface.VFValueTextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.TransitionDensityTextBox = new TelbeRen.ValiFrame.UserInterface.VFValueTextBox();
			this.LoopBandwidthTextBox = new TelbeRen.ValiFrame.UserInterface.VFValueTextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.peakingLabel = new System.Windows.Forms.Label();
			this.CdrRadioButton = new System.Windows.Forms.RadioButton();
			this.ExternalClockRadioButton = new System.Windows.Forms.RadioButton();
			this.QuickInfo = new System.Windows.Forms.ToolTip(this.components);
			this.ApplyButton = new System.Windows.Forms.Button();
			this.CloseButton = new System.Windows.Forms.Button();
			this.AnalyzerEqualizationButton = new System.Windows.Forms.Button();
			this.LayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
			this.GeneratorPanel = new System.Windows.Forms.Panel();
			this.AnalyzerPanel = new System.Windows.Forms.Panel();
			this.AnalyzerEqualizationGroupBox = new System.Windows.Forms.GroupBox();
			this.AnalyzerEqualizationComboBox = new System.Windows.Forms.ComboBox();
			this.ButtonPanel = new System.Windows.Forms.Panel();
			this.GeneratorGroup.SuspendLayout();
			this.flowLayoutPanel1.SuspendLayout();
			this.RefClockPanel.SuspendLayout();
			this.ClockSourcePanel.SuspendLayout();
			this.AnalyzerGroup.SuspendLayout();
			this.SscGroup.SuspendLayout();
			this.SscPanel.SuspendLayout();
			this.CdrGroup.SuspendLayout();
			this.CdrPanel.SuspendLayout();
			this.LayoutPanel.SuspendLayout();
			this.GeneratorPanel.SuspendLayout();
			this.AnalyzerPanel.SuspendLayout();
			this.AnalyzerEqualizationGroupBox.SuspendLayout();
			this.ButtonPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(-3, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(77, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Ref Clock Out:";
			// 
			// ReferenceClockTextBox
			// 
			this.ReferenceClockTextBox.Location = new System.Drawing.Point(0, 16);
			this.ReferenceClockTextBox.Name = "ReferenceClockTextBox";
			this.ReferenceClockTextBox.ShowRoundedNumbers = true;
			this.ReferenceClockTextBox.Size = new System.Drawing.Size(88, 20);
			this.ReferenceClockTextBox.TabIndex = 1;
			this.QuickInfo.SetToolTip(this.ReferenceClockTextBox, "Generated reference clock frequency. Note that\r\nthe actual frequency might be d" + "ifferent because\r\nit has to be adjusted to hardware constraints.");
			this.ReferenceClockTextBox.Value = null;
			// 
			// GeneratorGroup
			// 
			this.GeneratorGroup.Controls.Add(this.ClkMultLoopBandwidthComboBox);
			this.GeneratorGroup.Controls.Add(this.ClkMultLoopBandwidthLabel);
			this.GeneratorGroup.Controls.Add(this.AutoDataRateCheckBox);
			this.GeneratorGroup.Controls.Add(this.flowLayoutPanel1);
			this.GeneratorGroup.Controls.Add(this.label5);
			this.GeneratorGroup.Controls.Add(this.DataRateDeviationTextBox);
			this.GeneratorGroup.Controls.Add(this.label6);
			this.GeneratorGroup.Controls.Add(this.DataRateTextBox);
			this.GeneratorGroup.Controls.Add(this.ApplyGeneratorButton);
			this.GeneratorGroup.Location = new System.Drawing.Point(0, 3);
			this.GeneratorGroup.Name = "GeneratorGroup";
			this.GeneratorGroup.Size = new System.Drawing.Size(302, 138);
			this.GeneratorGroup.TabIndex = 0;
			this.GeneratorGroup.TabStop = false;
			this.GeneratorGroup.Text = "Generator Clock Output";
			// 
			// ClkMultLoopBandwidthComboBox
			// 
			this.ClkMultLoopBandwidthComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ClkMultLoopBandwidthComboBox.FormattingEnabled = true;
			this.ClkMultLoopBandwidthComboBox.Location = new System.Drawing.Point(220, 70);
			this.ClkMultLoopBandwidthComboBox.Margin = new System.Windows.Forms.Padding(2);
			this.ClkMultLoopBandwidthComboBox.Name = "ClkMultLoopBandwidthComboBox";
			this.ClkMultLoopBandwidthComboBox.Size = new System.Drawing.Size(75, 21);
			this.ClkMultLoopBandwidthComboBox.TabIndex = 3;
			// 
			// ClkMultLoopBandwidthLabel
			// 
			this.ClkMultLoopBandwidthLabel.AutoSize = true;
			this.ClkMultLoopBandwidthLabel.Location = new System.Drawing.Point(217, 55);
			this.ClkMultLoopBandwidthLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.ClkMultLoopBandwidthLabel.Name = "ClkMultLoopBandwidthLabel";
			this.ClkMultLoopBandwidthLabel.Size = new System.Drawing.Size(83, 13);
			this.ClkMultLoopBandwidthLabel.TabIndex = 2;
			this.ClkMultLoopBandwidthLabel.Text = "CLK Bandwidth:";
			// 
			// AutoDataRateCheckBox
			// 
			this.AutoDataRateCheckBox.AutoSize = true;
			this.AutoDataRateCheckBox.Location = new System.Drawing.Point(194, 34);
			this.AutoDataRateCheckBox.Name = "AutoDataRateCheckBox";
			this.AutoDataRateCheckBox.Size = new System.Drawing.Size(48, 17);
			this.AutoDataRateCheckBox.TabIndex = 4;
			this.AutoDataRateCheckBox.Text = "Auto";
			this.QuickInfo.SetToolTip(this.AutoDataRateCheckBox, "Automatically determine data\r\nrate from external source");
			this.AutoDataRateCheckBox.UseVisualStyleBackColor = true;
			this.AutoDataRateCheckBox.CheckedChanged += new System.EventHandler(this.AutoDataRateCheckBox_CheckedChanged);
			// 
			// flowLayoutPanel1
			// 
			this.flowLayoutPanel1.Controls.Add(this.RefClockPanel);
			this.flowLayoutPanel1.Controls.Add(this.ClockSourcePanel);
			this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
			this.flowLayoutPanel1.Location = new System.Drawing.Point(6, 55);
			this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			this.flowLayoutPanel1.Size = new System.Drawing.Size(198, 80);
			this.flowLayoutPanel1.TabIndex = 4;
			// 
			// RefClockPanel
			// 
			this.RefClockPanel.Controls.Add(this.ActualRefClkTextBox);
			this.RefClockPanel.Controls.Add(this.label8);
			this.RefClockPanel.Controls.Add(this.ReferenceClockTextBox);
			this.RefClockPanel.Controls.Add(this.label1);
			this.RefClockPanel.Location = new System.Drawing.Point(0, 0);
			this.RefClockPanel.Margin = new System.Windows.Forms.Padding(0);
			this.RefClockPanel.Name = "RefClockPanel";
			this.RefClockPanel.Size = new System.Drawing.Size(193, 38);
			this.RefClockPanel.TabIndex = 0;
			// 
			// ActualRefClkTextBox
			// 
			this.ActualRefClkTextBox.Location = new System.Drawing.Point(94, 16);
			this.ActualRefClkTextBox.Name = "ActualRefClkTextBox";
			this.ActualRefClkTextBox.ReadOnly = true;
			this.ActualRefClkTextBox.ShowRoundedNumbers = true;
			this.ActualRefClkTextBox.Size = new System.Drawing.Size(88, 20);
			this.ActualRefClkTextBox.TabIndex = 3;
			this.QuickInfo.SetToolTip(this.ActualRefClkTextBox, "Actually generated reference clock frequency");
			this.ActualRefClkTextBox.Value = null;
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(91, 0);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(90, 13);
			this.label8.TabIndex = 2;
			this.label8.Text = "Actual Ref Clock:";
			// 
			// ClockSourcePanel
			// 
			this.ClockSourcePanel.Controls.Add(this.ClockSourceComboBox);
			this.ClockSourcePanel.Controls.Add(this.label10);
			this.ClockSourcePanel.Location = new System.Drawing.Point(0, 38);
			this.ClockSourcePanel.Margin = new System.Windows.Forms.Padding(0);
			this.ClockSourcePanel.Name = "ClockSourcePanel";
			this.ClockSourcePanel.Size = new System.Drawing.Size(193, 41);
			this.ClockSourcePanel.TabIndex = 1;
			// 
			// ClockSourceComboBox
			// 
			this.ClockSourceComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ClockSourceComboBox.FormattingEnabled = true;
			this.ClockSourceComboBox.Location = new System.Drawing.Point(0, 16);
			this.ClockSourceComboBox.Name = "ClockSourceComboBox";
			this.ClockSourceComboBox.Size = new System.Drawing.Size(181, 21);
			this.ClockSourceComboBox.TabIndex = 1;
			this.QuickInfo.SetToolTip(this.ClockSourceComboBox, "Generator clock source. If your DUT is the clock\r\nmaster, you\'ll have to select" + " an external clock.");
			this.ClockSourceComboBox.SelectedIndexChanged += new System.EventHandler(this.ClockSourceComboBox_SelectedIndexChanged);
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(-3, 0);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(74, 13);
			this.label10.TabIndex = 0;
			this.label10.Text = "Clock Source:";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(6, 16);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(62, 13);
			this.label5.TabIndex = 0;
			this.label5.Text = "Data Rate: ";
			// 
			// DataRateDeviationTextBox
			// 
			this.DataRateDeviationTextBox.Location = new System.Drawing.Point(100, 32);
			this.DataRateDeviationTextBox.Name = "DataRateDeviationTextBox";
			this.DataRateDeviationTextBox.ShowRoundedNumbers = true;
			this.DataRateDeviationTextBox.Size = new System.Drawing.Size(88, 20);
			this.DataRateDeviationTextBox.TabIndex = 3;
			this.QuickInfo.SetToolTip(this.DataRateDeviationTextBox, "Deviation applied to the generator datarate");
			this.DataRateDeviationTextBox.Value = null;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(97, 16);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(58, 13);
			this.label6.TabIndex = 2;
			this.label6.Text = "Deviation: ";
			// 
			// DataRateTextBox
			// 
			this.DataRateTextBox.Location = new System.Drawing.Point(6, 32);
			this.DataRateTextBox.Name = "DataRateTextBox";
			this.DataRateTextBox.ShowRoundedNumbers = true;
			this.DataRateTextBox.Size = new System.Drawing.Size(88, 20);
			this.DataRateTextBox.TabIndex = 1;
			this.QuickInfo.SetToolTip(this.DataRateTextBox, "Generator data rate");
			this.DataRateTextBox.Value = null;
			// 
			// ApplyGeneratorButton
			// 
			this.ApplyGeneratorButton.Location = new System.Drawing.Point(220, 101);
			this.ApplyGeneratorButton.Name = "ApplyGeneratorButton";
			this.ApplyGeneratorButton.Size = new System.Drawing.Size(75, 33);
			this.ApplyGeneratorButton.TabIndex = 5;
			this.ApplyGeneratorButton.Text = "Apply";
			this.QuickInfo.SetToolTip(this.ApplyGeneratorButton, "Apply generator clock output parameters to the instruments.\r\nNote that this caus" + "es the generator to re-start.");
			this.ApplyGeneratorButton.UseVisualStyleBackColor = true;
			this.ApplyGeneratorButton.Click += new System.EventHandler(this.ApplyGeneratorButton_Click);
			// 
			// AnalyzerGroup
			// 
			this.AnalyzerGroup.Controls.Add(this.ApplyAnalyzerButton);
			this.AnalyzerGroup.Controls.Add(this.SscGroup);
			this.AnalyzerGroup.Controls.Add(this.CdrGroup);
			this.AnalyzerGroup.Controls.Add(this.CdrRadioButton);
			this.AnalyzerGroup.Controls.Add(this.ExternalClockRadioButton);
			this.AnalyzerGroup.Location = new System.Drawing.Point(0, 3);
			this.AnalyzerGroup.Name = "AnalyzerGroup";
			this.AnalyzerGroup.Size = new System.Drawing.Size(302, 272);
			this.AnalyzerGroup.TabIndex = 0;
			this.AnalyzerGroup.TabStop = false;
			this.AnalyzerGroup.Text = "Analyzer Clock Source";
			// 
			// ApplyAnalyzerButton
			// 
			this.ApplyAnalyzerButton.Location = new System.Drawing.Point(221, 51);
			this.ApplyAnalyzerButton.Name = "ApplyAnalyzerButton";
			this.ApplyAnalyzerButton.Size = new System.Drawing.Size(75, 33);
			this.ApplyAnalyzerButton.TabIndex = 4;
			this.ApplyAnalyzerButton.Text = "Apply";
			this.QuickInfo.SetToolTip(this.ApplyAnalyzerButton, "Apply analyzer clock source parameters to the instruments");
			this.ApplyAnalyzerButton.UseVisualStyleBackColor = true;
			this.ApplyAnalyzerButton.Click += new System.EventHandler(this.ApplyAnalyzerButton_Click);
			// 
			// SscGroup
			// 
			this.SscGroup.Controls.Add(this.SscPanel);
			this.SscGroup.Controls.Add(this.SscTrackingCheckBox);
			this.SscGroup.Location = new System.Drawing.Point(10, 202);
			this.SscGroup.Name = "SscGroup";
			this.SscGroup.Size = new System.Drawing.Size(196, 63);
			this.SscGroup.TabIndex = 3;
			this.SscGroup.TabStop = false;
			// 
			// SscPanel
			// 
			this.SscPanel.Controls.Add(this.label7);
			this.SscPanel.Controls.Add(this.SscDownspreadTextBox);
			this.SscPanel.Location = new System.Drawing.Point(6, 19);
			this.SscPanel.Name = "SscPanel";
			this.SscPanel.Size = new System.Drawing.Size(185, 39);
			this.SscPanel.TabIndex = 1;
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(0, 0);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(70, 13);
			this.label7.TabIndex = 0;
			this.label7.Text = "Downspread:";
			// 
			// SscDownspreadTextBox
			// 
			this.SscDownspreadTextBox.Location = new System.Drawing.Point(0, 16);
			this.SscDownspreadTextBox.Name = "SscDownspreadTextBox";
			this.SscDownspreadTextBox.ShowRoundedNumbers = true;
			this.SscDownspreadTextBox.Size = new System.Drawing.Size(88, 20);
			this.SscDownspreadTextBox.TabIndex = 1;
			this.QuickInfo.SetToolTip(this.SscDownspreadTextBox, "Expected SSC downspread");
			this.SscDownspreadTextBox.Value = null;
			// 
			// SscTrackingCheckBox
			// 
			this.SscTrackingCheckBox.AutoSize = true;
			this.SscTrackingCheckBox.Location = new System.Drawing.Point(6, 0);
			this.SscTrackingCheckBox.Name = "SscTrackingCheckBox";
			this.SscTrackingCheckBox.Size = new System.Drawing.Size(92, 17);
			this.SscTrackingCheckBox.TabIndex = 0;
			this.SscTrackingCheckBox.Text = "SSC Tracking";
			this.QuickInfo.SetToolTip(this.SscTrackingCheckBox, "Allow CDR to track SSC");
			this.SscTrackingCheckBox.UseVisualStyleBackColor = true;
			this.SscTrackingCheckBox.CheckedChanged += new System.EventHandler(this.SscTrackingCheckBox_CheckedChanged);
			// 
			// CdrGroup
			// 
			this.CdrGroup.Controls.Add(this.CustomCdrSettingsCheckBox);
			this.CdrGroup.Controls.Add(this.CdrPanel);
			this.CdrGroup.Location = new System.Drawing.Point(8, 42);
			this.CdrGroup.Name = "CdrGroup";
			this.CdrGroup.Size = new System.Drawing.Size(207, 154);
			this.CdrGroup.TabIndex = 2;
			this.CdrGroup.TabStop = false;
			// 
			// CustomCdrSettingsCheckBox
			// 
			this.CustomCdrSettingsCheckBox.AutoSize = true;
			this.CustomCdrSettingsCheckBox.Location = new System.Drawing.Point(6, 0);
			this.CustomCdrSettingsCheckBox.Name = "CustomCdrSettingsCheckBox";
			this.CustomCdrSettingsCheckBox.Size = new System.Drawing.Size(128, 17);
			this.CustomCdrSettingsCheckBox.TabIndex = 0;
			this.CustomCdrSettingsCheckBox.Text = "Custom CDR Settings";
			this.QuickInfo.SetToolTip(this.CustomCdrSettingsCheckBox, "Use custom values for the CDR parameters,\r\notherwise use the default values");
			this.CustomCdrSettingsCheckBox.UseVisualStyleBackColor = true;
			this.CustomCdrSettingsCheckBox.CheckedChanged += new System.EventHandler(this.CustomCdrSettingsCheckBox_CheckedChanged);
			// 
			// CdrPanel
			// 
			this.CdrPanel.Controls.Add(this.loopSelectionLabel);
			this.CdrPanel.Controls.Add(this.loopSelectionComboBox);
			this.CdrPanel.Controls.Add(this.PeakingTextBox);
			this.CdrPanel.Controls.Add(this.FollowSysClkCheckBox);
			this.CdrPanel.Controls.Add(this.AnalyzerSymbolRateTextBox);
			this.CdrPanel.Controls.Add(this.label9);
			this.CdrPanel.Controls.Add(this.label2);
			this.CdrPanel.Controls.Add(this.TransitionDensityTextBox);
			this.CdrPanel.Controls.Add(this.LoopBandwidthTextBox);
			this.CdrPanel.Controls.Add(this.label4);
			this.CdrPanel.Controls.Add(this.peakingLabel);
			this.CdrPanel.Location = new System.Drawing.Point(6, 19);
			this.CdrPanel.Name = "CdrPanel";
			this.CdrPanel.Size = new System.Drawing.Size(195, 128);
			this.CdrPanel.TabIndex = 6;
			// 
			// loopSelectionLabel
			// 
			this.loopSelectionLabel.AutoSize = true;
			this.loopSelectionLabel.Location = new System.Drawing.Point(92, 0);
			this.loopSelectionLabel.Name = "loopSelectionLabel";
			this.loopSelectionLabel.Size = new System.Drawing.Size(81, 13);
			this.loopSelectionLabel.TabIndex = 8;
			this.loopSelectionLabel.Text = "Loop Selection:";
			// 
			// loopSelectionComboBox
			// 
			this.loopSelectionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.loopSelectionComboBox.FormattingEnabled = true;
			this.loopSelectionComboBox.Location = new System.Drawing.Point(92, 16);
			this.loopSelectionComboBox.Name = "loopSelectionComboBox";
			this.loopSelectionComboBox.Size = new System.Drawing.Size(89, 21);
			this.loopSelectionComboBox.TabIndex = 2;
			// 
			// PeakingTextBox
			// 
			this.PeakingTextBox.Location = new System.Drawing.Point(93, 16);
			this.PeakingTextBox.Name = "PeakingTextBox";
			this.PeakingTextBox.ShowRoundedNumbers = true;
			this.PeakingTextBox.Size = new System.Drawing.Size(88, 20);
			this.PeakingTextBox.TabIndex = 3;
			this.QuickInfo.SetToolTip(this.PeakingTextBox, "CDR peaking. Note that this value is might\r\nbe adjusted to hardware constraints.");
			this.PeakingTextBox.Value = null;
			// 
			// FollowSysClkCheckBox
			// 
			this.FollowSysClkCheckBox.AutoSize = true;
			this.FollowSysClkCheckBox.Location = new System.Drawing.Point(93, 102);
			this.FollowSysClkCheckBox.Name = "FollowSysClkCheckBox";
			this.FollowSysClkCheckBox.Size = new System.Drawing.Size(103, 17);
			this.FollowSysClkCheckBox.TabIndex = 6;
			this.FollowSysClkCheckBox.Text = "Follow SYS CLK";
			this.FollowSysClkCheckBox.UseVisualStyleBackColor = true;
			this.FollowSysClkCheckBox.CheckedChanged += new System.EventHandler(this.FollowSysClkCheckBox_CheckedChanged);
			// 
			// AnalyzerSymbolRateTextBox
			// 
			this.AnalyzerSymbolRateTextBox.Location = new System.Drawing.Point(0, 102);
			this.AnalyzerSymbolRateTextBox.Name = "AnalyzerSymbolRateTextBox";
			this.AnalyzerSymbolRateTextBox.ShowRoundedNumbers = true;
			this.AnalyzerSymbolRateTextBox.Size = new System.Drawing.Size(88, 20);
			this.AnalyzerSymbolRateTextBox.TabIndex = 7;
			this.QuickInfo.SetToolTip(this.AnalyzerSymbolRateTextBox, "Expected transition density of incoming analyzer data");
			this.AnalyzerSymbolRateTextBox.Value = null;
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(0, 86);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(113, 13);
			this.label9.TabIndex = 6;
			this.label9.Text = "Analyzer Symbol Rate:";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(0, 0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(87, 13);
			this.label2.TabIndex = 0;
			this.label2.Text = "Loop Bandwidth:";
			// 
			// TransitionDensityTextBox
			// 
			this.TransitionDensityTextBox.Location = new System.Drawing.Point(0, 57);
			this.TransitionDensityTextBox.Name = "TransitionDensityTextBox";
			this.TransitionDensityTextBox.ShowRoundedNumbers = true;
			this.TransitionDensityTextBox.Size = new System.Drawing.Size(88, 20);
			this.TransitionDensityTextBox.TabIndex = 5;
			this.QuickInfo.SetToolTip(this.TransitionDensityTextBox, "Expected transition density of incoming analyzer data");
			this.TransitionDensityTextBox.Value = null;
			// 
			// LoopBandwidthTextBox
			// 
			this.LoopBandwidthTextBox.Location = new System.Drawing.Point(0, 16);
			this.LoopBandwidthTextBox.Name = "LoopBandwidthTextBox";
			this.LoopBandwidthTextBox.ShowRoundedNumbers = true;
			this.LoopBandwidthTextBox.Size = new System.Drawing.Size(88, 20);
			this.LoopBandwidthTextBox.TabIndex = 1;
			this.QuickInfo.SetToolTip(this.LoopBandwidthTextBox, "CDR loop bandwidth");
			this.LoopBandwidthTextBox.Value = null;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(0, 41);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(142, 13);
			this.label4.TabIndex = 4;
			this.label4.Text = "Expected Transition Density:";
			// 
			// peakingLabel
			// 
			this.peakingLabel.AutoSize = true;
			this.peakingLabel.Location = new System.Drawing.Point(94, 0);
			this.peakingLabel.Name = "peakingLabel";
			this.peakingLabel.Size = new System.Drawing.Size(49, 13);
			this.peakingLabel.TabIndex = 2;
			this.peakingLabel.Text = "Peaking:";
			// 
			// CdrRadioButton
			// 
			this.CdrRadioButton.AutoSize = true;
			this.CdrRadioButton.Location = new System.Drawing.Point(124, 19);
			this.CdrRadioButton.Name = "CdrRadioButton";
			this.CdrRadioButton.Size = new System.Drawing.Size(127, 17);
			this.CdrRadioButton.TabIndex = 1;
			this.CdrRadioButton.TabStop = true;
			this.CdrRadioButton.Text = "Clock Data Recovery";
			this.QuickInfo.SetToolTip(this.CdrRadioButton, "Use CDR on analyzer data for analyzer clock");
			this.CdrRadioButton.UseVisualStyleBackColor = true;
			this.CdrRadioButton.CheckedChanged += new System.EventHandler(this.CdrRadioButton_CheckedChanged);
			// 
			// ExternalClockRadioButton
			// 
			this.ExternalClockRadioButton.AutoSize = true;
			this.ExternalClockRadioButton.Location = new System.Drawing.Point(10, 19);
			this.ExternalClockRadioButton.Name = "ExternalClockRadioButton";
			this.ExternalClockRadioButton.Size = new System.Drawing.Size(93, 17);
			this.ExternalClockRadioButton.TabIndex = 0;
			this.ExternalClockRadioButton.TabStop = true;
			this.ExternalClockRadioButton.Text = "External Clock";
			this.QuickInfo.SetToolTip(this.ExternalClockRadioButton, "Use external clock input as clock source");
			this.ExternalClockRadioButton.UseVisualStyleBackColor = true;
			this.ExternalClockRadioButton.CheckedChanged += new System.EventHandler(this.CdrRadioButton_CheckedChanged);
			// 
			// QuickInfo
			// 
			this.QuickInfo.AutoPopDelay = 1000000;
			this.QuickInfo.InitialDelay = 500;
			this.QuickInfo.ReshowDelay = 100;
			this.QuickInfo.ShowAlways = true;
			// 
			// ApplyButton
			// 
			this.ApplyButton.Location = new System.Drawing.Point(0, 13);
			this.ApplyButton.Name = "ApplyButton";
			this.ApplyButton.Size = new System.Drawing.Size(103, 34);
			this.ApplyButton.TabIndex = 0;
			this.ApplyButton.Text = "Apply";
			this.QuickInfo.SetToolTip(this.ApplyButton, "Apply all timing parameters.\r\nNote that this causes the generator to re-start.");
			this.ApplyButton.UseVisualStyleBackColor = true;
			this.ApplyButton.Click += new System.EventHandler(this.ApplyButton_Click);
			// 
			// CloseButton
			// 
			this.CloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CloseButton.Location = new System.Drawing.Point(192, 13);
			this.CloseButton.Name = "CloseButton";
			this.CloseButton.Size = new System.Drawing.Size(103, 34);
			this.CloseButton.TabIndex = 1;
			this.CloseButton.Text = "Close";
			this.QuickInfo.SetToolTip(this.CloseButton, "Close this dialog. Changes which are\r\nnot yet applied will be discarded.");
			this.CloseButton.UseVisualStyleBackColor = true;
			this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
			// 
			// AnalyzerEqualizationButton
			// 
			this.AnalyzerEqualizationButton.Location = new System.Drawing.Point(221, 12);
			this.AnalyzerEqualizationButton.Name = "AnalyzerEqualizationButton";
			this.AnalyzerEqualizationButton.Size = new System.Drawing.Size(75, 33);
			this.AnalyzerEqualizationButton.TabIndex = 4;
			this.AnalyzerEqualizationButton.Text = "Apply";
			this.QuickInfo.SetToolTip(this.AnalyzerEqualizationButton, "Apply analyzer equalization to the instruments");
			this.AnalyzerEqualizationButton.UseVisualStyleBackColor = true;
			this.AnalyzerEqualizationButton.Click += new System.EventHandler(this.AnalyzerEqualizationButton_Click);
			// 
			// LayoutPanel
			// 
			this.LayoutPanel.Controls.Add(this.GeneratorPanel);
			this.LayoutPanel.Controls.Add(this.AnalyzerPanel);
			this.LayoutPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
			this.LayoutPanel.Location = new System.Drawing.Point(12, 2);
			this.LayoutPanel.Name = "LayoutPanel";
			this.LayoutPanel.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
			this.LayoutPanel.Size = new System.Drawing.Size(308, 539);
			this.LayoutPanel.TabIndex = 0;
			this.LayoutPanel.WrapContents = false;
			// 
			// GeneratorPanel
			// 
			this.GeneratorPanel.Controls.Add(this.GeneratorGroup);
			this.GeneratorPanel.Location = new System.Drawing.Point(0, 5);
			this.GeneratorPanel.Margin = new System.Windows.Forms.Padding(0);
			this.GeneratorPanel.Name = "GeneratorPanel";
			this.GeneratorPanel.Size = new System.Drawing.Size(302, 144);
			this.GeneratorPanel.TabIndex = 0;
			// 
			// AnalyzerPanel
			// 
			this.AnalyzerPanel.Controls.Add(this.AnalyzerGroup);
			this.AnalyzerPanel.Location = new System.Drawing.Point(0, 149);
			this.AnalyzerPanel.Margin = new System.Windows.Forms.Padding(0);
			this.AnalyzerPanel.Name = "AnalyzerPanel";
			this.AnalyzerPanel.Size = new System.Drawing.Size(302, 279);
			this.AnalyzerPanel.TabIndex = 1;
			// 
			// AnalyzerEqualizationGroupBox
			// 
			this.AnalyzerEqualizationGroupBox.Controls.Add(this.AnalyzerEqualizationComboBox);
			this.AnalyzerEqualizationGroupBox.Controls.Add(this.AnalyzerEqualizationButton);
			this.AnalyzerEqualizationGroupBox.Location = new System.Drawing.Point(12, 432);
			this.AnalyzerEqualizationGroupBox.Name = "AnalyzerEqualizationGroupBox";
			this.AnalyzerEqualizationGroupBox.Size = new System.Drawing.Size(302, 55);
			this.AnalyzerEqualizationGroupBox.TabIndex = 5;
			this.AnalyzerEqualizationGroupBox.TabStop = false;
			this.AnalyzerEqualizationGroupBox.Text = "Analyzer Equalization";
			// 
			// AnalyzerEqualizationComboBox
			// 
			this.AnalyzerEqualizationComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.AnalyzerEqualizationComboBox.FormattingEnabled = true;
			this.AnalyzerEqualizationComboBox.Location = new System.Drawing.Point(6, 20);
			this.AnalyzerEqualizationComboBox.Name = "AnalyzerEqualizationComboBox";
			this.AnalyzerEqualizationComboBox.Size = new System.Drawing.Size(195, 21);
			this.AnalyzerEqualizationComboBox.TabIndex = 5;
			// 
			// ButtonPanel
			// 
			this.ButtonPanel.Controls.Add(this.ApplyButton);
			this.ButtonPanel.Controls.Add(this.CloseButton);
			this.ButtonPanel.Location = new System.Drawing.Point(12, 481);
			this.ButtonPanel.Margin = new System.Windows.Forms.Padding(0);
			this.ButtonPanel.Name = "ButtonPanel";
			this.ButtonPanel.Size = new System.Drawing.Size(302, 59);
			this.ButtonPanel.TabIndex = 3;
			// 
			// TimingSetupDialog
			// 
			this.AcceptButton = this.ApplyButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.CloseButton;
			this.ClientSize = new System.Drawing.Size(324, 544);
			this.Controls.Add(this.ButtonPanel);
			this.Controls.Add(this.AnalyzerEqualizationGroupBox);
			this.Controls.Add(this.LayoutPanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TimingSetupDialog";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Timing Setup";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TimingSetupDialog_FormClosing);
			this.Shown += new System.EventHandler(this.TimingSetupDialog_Shown);
			this.VisibleChanged += new System.EventHandler(this.TimingSetupDialog_VisibleChanged);
			this.GeneratorGroup.ResumeLayout(false);
			this.GeneratorGroup.PerformLayout();
			this.flowLayoutPanel1.ResumeLayout(false);
			this.RefClockPanel.ResumeLayout(false);
			this.RefClockPanel.PerformLayout();
			this.ClockSourcePanel.ResumeLayout(false);
			this.ClockSourcePanel.PerformLayout();
			this.AnalyzerGroup.ResumeLayout(false);
			this.AnalyzerGroup.PerformLayout();
			this.SscGroup.ResumeLayout(false);
			this.SscGroup.PerformLayout();
			this.SscPanel.ResumeLayout(false);
			this.SscPanel.PerformLayout();
			this.CdrGroup.ResumeLayout(false);
			this.CdrGroup.PerformLayout();
			this.CdrPanel.ResumeLayout(false);
			this.CdrPanel.PerformLayout();
			this.LayoutPanel.ResumeLayout(false);
			this.GeneratorPanel.ResumeLayout(false);
			this.AnalyzerPanel.ResumeLayout(false);
			this.AnalyzerEqualizationGroupBox.ResumeLayout(false);
			this.ButtonPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Holds the components created with a container, here the QuickInfo tooltip, for disposal.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox GeneratorGroup;
		private System.Windows.Forms.GroupBox AnalyzerGroup;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.GroupBox SscGroup;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.GroupBox CdrGroup;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label peakingLabel;
		private System.Windows.Forms.Button ApplyAnalyzerButton;
		/// <summary>
		/// Several value boxes and radio buttons are public, so code outside the form can reach
		/// them.
		/// </summary>
		public TelbeRen.ValiFrame.UserInterface.VFValueTextBox ReferenceClockTextBox;
		public System.Windows.Forms.RadioButton CdrRadioButton;
		public System.Windows.Forms.RadioButton ExternalClockRadioButton;
		public TelbeRen.ValiFrame.UserInterface.VFValueTextBox LoopBandwidthTextBox;
		public System.Windows.Forms.CheckBox SscTrackingCheckBox;
		public TelbeRen.ValiFrame.UserInterface.VFValueTextBox SscDownspreadTextBox;
		public TelbeRen.ValiFrame.UserInterface.VFValueTextBox TransitionDensityTextBox;
		private System.Windows.Forms.Panel SscPanel;
		private System.Windows.Forms.Button ApplyGeneratorButton;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		public TelbeRen.ValiFrame.UserInterface.VFValueTextBox DataRateDeviationTextBox;
		public TelbeRen.ValiFrame.UserInterface.VFValueTextBox DataRateTextBox;
		public TelbeRen.ValiFrame.UserInterface.VFValueTextBox PeakingTextBox;
		private System.Windows.Forms.CheckBox CustomCdrSettingsCheckBox;
		private System.Windows.Forms.Panel CdrPanel;
		private System.Windows.Forms.Button ApplyButton;
		private System.Windows.Forms.Button CloseButton;
		private System.Windows.Forms.Panel RefClockPanel;
		private System.Windows.Forms.FlowLayoutPanel LayoutPanel;
		private System.Windows.Forms.Panel GeneratorPanel;
		private System.Windows.Forms.Panel AnalyzerPanel;
		private System.Windows.Forms.Panel ButtonPanel;
		public TelbeRen.ValiFrame.UserInterface.VFValueTextBox ActualRefClkTextBox;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
		private System.Windows.Forms.Panel ClockSourcePanel;
		private System.Windows.Forms.ComboBox ClockSourceComboBox;
		private System.Windows.Forms.Label label10;
		internal System.Windows.Forms.ToolTip QuickInfo;
		private System.Windows.Forms.CheckBox AutoDataRateCheckBox;
		private System.Windows.Forms.GroupBox AnalyzerEqualizationGroupBox;
		private System.Windows.Forms.ComboBox AnalyzerEqualizationComboBox;
		private System.Windows.Forms.Button AnalyzerEqualizationButton;
		public TelbeRen.ValiFrame.UserInterface.VFValueTextBox AnalyzerSymbolRateTextBox;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.CheckBox FollowSysClkCheckBox;
		private System.Windows.Forms.Label loopSelectionLabel;
		private System.Windows.Forms.ComboBox loopSelectionComboBox;
		private System.Windows.Forms.ComboBox ClkMultLoopBandwidthComboBox;
		private System.Windows.Forms.Label ClkMultLoopBandwidthLabel;
		#endregion
		#region IFrameGeneratorDialog implementations

		/// <summary>
		/// The interface members are implemented explicitly and forward to the matching Form
		/// members, so callers holding IFrameGeneratorDialog can show, test and raise the dialog.
		/// </summary>
		void IFrameGeneratorDialog.Show(IWin32Window owner)
		{
			Show(owner);
		}

		bool IFrameGeneratorDialog.Visible
		{
			get { return Visible; }
		}

		void IFrameGeneratorDialog.BringToFront()
		{
			BringToFront();
		}
		#endregion

		/// <summary>
		/// The values one Apply step sends, filled from the controls by UpdateParametersFromGui.
		/// Until the first fill, every member holds its default, which matters for the Auto
		/// checkbox in ClockSourceComboBox_SelectedIndexChanged.
		/// </summary>
		private struct TimingParameters
		{
			public double DataRate;
			public double DataRateDeviation;
			public bool AutoDataRate;
			public double RefClock;

			public bool UseCdr;
			public bool CustomCdrParameters;
			public double CdrLoopBandwidth;
			/// <summary>
			/// Comes from the loop combo box text; unmatched text gives the enum's default value.
			/// </summary>
			public M8000CdrLoopSelectionE CdrLoopSelection;
			public double CdrPeaking;
			public double CdrTransitionDensityPercent;
			public bool TrackSsc;
			public double SscDeviationPercent;
			public FrameGeneratorClockSource ClockSource;

			/// <summary>
			/// The selected equalization item as a string; null when nothing is selected.
			/// </summary>
			public string AnalyzerEqualization;

			public bool AnalyzerFollowSysClk;
			public double AnalyzerSymbolRate;

			/// <summary>
			/// Copied from m_ClockMultiplierBW and passed as the last argument of SetDataRate.
			/// </summary>
			public M8000ClkMultLoopBandwidthE ClkMultLoopBandwidth;

		}
	}
}

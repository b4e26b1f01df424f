using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Stubs.Bert;
using TelbeRen.ValiFrame.Base;
using Key = TelbeRen.ValiFrame.Instruments.FrameGeneratorParameter;

namespace TelbeRen.ValiFrame.Instruments
{
	/// <summary>
	/// The hub of the GUI: holds every setting of the generator and its analyzer as VF parameters,
	/// reports changes through <see cref="DisplayRequest"/>, and forwards each hardware call to the
	/// connected instruments (settings are only stored while not connected).
	/// </summary>
	public partial class FrameGenerator
	{
		private const string SettingsRootName = "FrameGeneratorSettings";
		private const string ListElementName = "List";
		private const string ParameterElementName = "Parameter";
		private static readonly string[] JitterSourceNames = { "RJ", "DJ", "SJ", "PJ", "SSC" };
		private static readonly Key[] JitterKeys = { Key.RjOn, Key.DjOn, Key.SjOn, Key.PjOn };
		// Data0..Data3, then the clock: the keys the GUI maps back to the channels.
		private static readonly Key[] LevelKeys = { Key.OutputDataAVoltageLow, Key.OutputDataBVoltageHigh, Key.OutputDataBVoltageLow, Key.OutputDataCVoltageHigh, Key.OutputDataAVoltageHigh };
		private static readonly Key[] LsGenLevelKeys = { Key.LsGenOutputDataAVoltageLow, Key.LsGenOutputDataBVoltageHigh, Key.LsGenOutputDataBVoltageLow, Key.LsGenOutputDataCVoltageHigh, Key.LsGenOutputDataAVoltageHigh };

		private BertSession m_Bert;
		private BertSession m_LsGenerator;

		private readonly List<object> m_Settings = new List<object>();
		private readonly Dictionary<Key, Func<string>> m_Values = new Dictionary<Key, Func<string>>();
		private readonly Dictionary<Key, Action<string>> m_Setters = new Dictionary<Key, Action<string>>();
		private readonly HashSet<Key> m_Changed = new HashSet<Key>();

		private readonly VFBoolean m_ExpertMode = new VFBoolean("Expert Mode", false);
		private readonly VFBoolean m_UseSequencer = new VFBoolean("Use Sequencer", false);
		private readonly VFBoolean m_Use50OhmToGNDTermination = new VFBoolean("Use 50 Ohm To GND Termination", false);
		private readonly VFBoolean m_UseUnterminatedTermination = new VFBoolean("Use Unterminated Termination", false);
		private readonly VFBoolean m_UseForceAmplitudeLevel = new VFBoolean("Use Force Amplitude Level", false);
		private readonly VFBoolean m_UseInterferenceSetup = new VFBoolean("Use Interference Setup", false);

		private readonly LevelSetting[] m_Levels = LevelSetting.CreateChannels();
		private readonly LevelSetting[] m_LsGenLevels = LevelSetting.CreateChannels();
		private readonly VFBoolean m_ForceAmplitudeEnabled = new VFBoolean("Force Amplitude Enabled", false);
		private readonly VFValue m_ForceAmplitudeLevel = new VFValue("Force Amplitude Level", 0.4, UnitType.Volt);
		private readonly VFEnum<M8000CouplingE> m_CouplingMode = new VFEnum<M8000CouplingE>("M8000 Coupling Mode", M8000CouplingE.LogicalHigh);
		private readonly VFValue m_PreShoot = new VFValue("Preshoot", 0, UnitType.dB);
		private readonly VFValue m_DeEmphasis = new VFValue("De-Emphasis", 0, UnitType.dB);

		private readonly VFValue m_DataRate = new VFValue("Data Rate", 8e9, UnitType.bps);
		private readonly VFValue m_DataRateDeviation = new VFValue("Data Rate Deviation", 0, UnitType.ppm);
		private readonly VFBoolean m_AutoDataRate = new VFBoolean("Auto External Data Rate", false);
		private readonly VFEnum<FrameGeneratorClockSource> m_ClockSource = new VFEnum<FrameGeneratorClockSource>("Clock Source", FrameGeneratorClockSource.FRAME_GENERATOR_CLOCK_INTERNAL);
		private readonly VFValue m_ReferenceClock = new VFValue("Reference Clock", 100e6, UnitType.Hertz);
		private readonly VFEnum<M8000ClkMultLoopBandwidthE> m_ClkMultLoopBandwidth = new VFEnum<M8000ClkMultLoopBandwidthE>("Clock Multiplier Loop Bandwidth", M8000ClkMultLoopBandwidthE.LOW);
		private readonly VFValue m_PwmDataRate = new VFValue("PWM Data Rate", 0, UnitType.Hertz);
		private readonly VFValue m_PwmRatio = new VFValue("PWM Ratio", 0, UnitType.Percentage);
		private double m_ReferenceClockActual;

		private readonly VFBoolean m_UseClockRecovery = new VFBoolean("Use Clock Recovery", false);
		private readonly VFBoolean m_CustomClockRecovery = new VFBoolean("Custom Clock Recovery", false);
		private readonly VFValue m_LoopBandwidth = new VFValue("Loop Bandwidth", 4e6, UnitType.Hertz);
		private readonly VFValue m_Peaking = new VFValue("Peaking", 0, UnitType.dB);
		private readonly VFEnum<M8000CdrLoopSelectionE> m_LoopSelection = new VFEnum<M8000CdrLoopSelectionE>("Loop Selection", M8000CdrLoopSelectionE.LOOP1);
		private readonly VFValue m_TransitionDensity = new VFValue("Transition Density", 50, UnitType.Percentage);
		private readonly VFBoolean m_TrackSsc = new VFBoolean("Track SSC", false);
		private readonly VFValue m_SscDeviation = new VFValue("SSC Deviation", 0.5, UnitType.Percentage);
		private readonly VFParameter<string> m_AnalyzerEqualization = new VFParameter<string>("Analyzer Equalization", "");
		private readonly VFBoolean m_FollowSystemClock = new VFBoolean("Follow System Clock", true);
		private readonly VFValue m_AnalyzerSymbolRate = new VFValue("Analyzer Symbol Rate", 8e9, UnitType.Baud);

		private readonly JitterSetting[] m_Jitter = JitterSourceNames.Select(name => new JitterSetting(name)).ToArray();

		private readonly VFBoolean m_CommonInterference = new VFBoolean("Common Mode Enabled", false);
		private readonly VFValue m_CommonAmplitude = new VFValue("Common Mode Amplitude", 0, UnitType.Unit_mV_Amplitude);
		private readonly VFValue m_CommonFrequency = new VFValue("Common Mode Frequency", 100, UnitType.Unit_MHz);
		private readonly VFBoolean m_DifferentialInterference = new VFBoolean("Differential Enabled", false);
		private readonly VFValue m_DifferentialAmplitude = new VFValue("Differential Amplitude", 0, UnitType.Unit_mV_Amplitude);
		private readonly VFValue m_DifferentialFrequency = new VFValue("Differential Frequency", 100, UnitType.Unit_MHz);

		/// <summary>
		/// Creates the generator with every setting at its default, not connected.
		/// </summary>
		public FrameGenerator()
		{
			m_Settings.Add(Group("General", m_ExpertMode, m_UseSequencer, m_Use50OhmToGNDTermination, m_UseUnterminatedTermination, m_UseForceAmplitudeLevel, m_UseInterferenceSetup));
			m_Settings.Add(LevelSetting.Group("Levels", m_Levels));
			m_Settings.Add(LevelSetting.Group("LS Generator Levels", m_LsGenLevels));
			m_Settings.Add(Group("Output", m_ForceAmplitudeEnabled, m_ForceAmplitudeLevel, m_CouplingMode, m_PreShoot, m_DeEmphasis));
			m_Settings.Add(Group("Timing", m_DataRate, m_DataRateDeviation, m_AutoDataRate, m_ClockSource, m_ReferenceClock, m_ClkMultLoopBandwidth, m_PwmDataRate, m_PwmRatio));
			m_Settings.Add(Group("Analyzer", m_UseClockRecovery, m_CustomClockRecovery, m_LoopBandwidth, m_Peaking, m_LoopSelection, m_TransitionDensity, m_TrackSsc, m_SscDeviation, m_AnalyzerEqualization, m_FollowSystemClock, m_AnalyzerSymbolRate));
			var jitter = new VFObjectList("Jitter");
			jitter.AddRange(m_Jitter.Select(source => source.List));
			m_Settings.Add(jitter);
			m_Settings.Add(Group("Interference", m_CommonInterference, m_CommonAmplitude, m_CommonFrequency, m_DifferentialInterference, m_DifferentialAmplitude, m_DifferentialFrequency));

			Bind(Key.ExpertMode, m_ExpertMode);
			Bind(Key.UseSequencer, m_UseSequencer);
			Bind(Key.Use50OhmToGNDTermination, m_Use50OhmToGNDTermination);
			Bind(Key.UseUnterminatedTermination, m_UseUnterminatedTermination);
			Bind(Key.UseForceAmplitudeLevel, m_UseForceAmplitudeLevel);
			Bind(Key.ForceAmplitudeEnabled, m_ForceAmplitudeEnabled);
			Bind(Key.ForceAmplitudeLevel, m_ForceAmplitudeLevel);
			Bind(Key.Preshoot, m_PreShoot);
			Bind(Key.DeEmphasis, m_DeEmphasis);
			Bind(Key.DataRate, m_DataRate);
			Bind(Key.DataRateDeviation, m_DataRateDeviation);
			Bind(Key.AutoExternalDataRate, m_AutoDataRate);
			Bind(Key.GeneratorClockSource, m_ClockSource);
			Bind(Key.ReferenceClockSource, m_ReferenceClock);
			Bind(Key.PwmDataRate, m_PwmDataRate);
			Bind(Key.PwmRatio, m_PwmRatio);
			Bind(Key.UseClockRecovery, m_UseClockRecovery);
			Bind(Key.CustomClockRecovery, m_CustomClockRecovery);
			Bind(Key.ANALYZER_CDR_LOOP_BANDWIDTH, m_LoopBandwidth);
			Bind(Key.ANALYZER_CDR_PEAKING, m_Peaking);
			Bind(Key.M8000_CDR_LOOP_SELECTION, m_LoopSelection);
			Bind(Key.ANALYZER_CDR_TRANSITION_DENSITY, m_TransitionDensity);
			Bind(Key.CdrTrackSsc, m_TrackSsc);
			Bind(Key.ANALYZER_SSC_DEVIATION, m_SscDeviation);
			Bind(Key.ANALYZER_EQUALIZATION, m_AnalyzerEqualization);
			Bind(Key.ANALYZER_FOLLOW_SYSCLK, m_FollowSystemClock);
			Bind(Key.ANALYZER_SYMBOL_RATE, m_AnalyzerSymbolRate);
			Bind(Key.CommonInterference, m_CommonInterference);
			Bind(Key.CommonInterferenceAmplitude, m_CommonAmplitude);
			Bind(Key.CommonInterferenceFrequency, m_CommonFrequency);
			Bind(Key.DifferentialInterference, m_DifferentialInterference);
			Bind(Key.DifferentialInterferenceAmplitude, m_DifferentialAmplitude);
			Bind(Key.DifferentialInterferenceFrequency, m_DifferentialFrequency);

			for (int slot = 0; slot < LevelKeys.Length; slot++)
			{
				string channel = LevelSetting.ChannelOf(slot).ToString();
				m_Levels[slot].Watch(this, LevelKeys[slot]);
				m_LsGenLevels[slot].Watch(this, LsGenLevelKeys[slot]);
				m_Values[LevelKeys[slot]] = m_Values[LsGenLevelKeys[slot]] = () => channel;
			}
			for (int i = 0; i < JitterKeys.Length; i++)
			{
				JitterSetting source = m_Jitter[i];
				m_Values[JitterKeys[i]] = () => source.Enabled.Value.ToString();
			}
			foreach (JitterSetting source in m_Jitter)
			{
				source.Watch(this, JitterKeys);
			}
			m_Values[Key.ConnectionStatus] = () => Connected.ToString();
			m_Values[Key.InstrumentType] = () => m_Bert?.Model ?? "";
			m_Values[Key.ReferenceClockAdjustment] = () => ReferenceClockInHertz.ToString();
			m_ReferenceClock.ValueChanged += delegate { MarkChanged(Key.ReferenceClockAdjustment); };
		}

		/// <summary>
		/// Raised with the keys (and values as text) of what changed, possibly off the UI thread.
		/// </summary>
		public event Action<FrameGeneratorParameters> DisplayRequest;

		#region Settings

		/// <summary>
		/// Every setting: VF parameters and named VF object lists of them, saved and loaded as one.
		/// </summary>
		public IEnumerable<object> SettingsList
		{
			get { return m_Settings; }
		}

		/// <summary>
		/// Adds a setting (a VF parameter or a VF object list) of the module to <see cref="SettingsList"/>.
		/// </summary>
		public void AddSettings(object element)
		{
			m_Settings.Add(element);
		}

		/// <summary>
		/// The coupling of the outputs.
		/// </summary>
		public VFEnum<M8000CouplingE> M8000CouplingMode
		{
			get { return m_CouplingMode; }
		}

		/// <summary>Data rate in bit/s.</summary>
		public double DataRate { get { return m_DataRate.Value; } }
		/// <summary>Data-rate deviation in ppm.</summary>
		public double DataRateDeviation { get { return m_DataRateDeviation.Value; } }
		/// <summary>The data rate follows the external clock.</summary>
		public bool AutoExternalDataRate { get { return m_AutoDataRate.Value; } }
		/// <summary>Where the generator takes its clock from.</summary>
		public FrameGeneratorClockSource GeneratorClockSource { get { return m_ClockSource.Value; } }
		/// <summary>The reference clock in MHz the instrument locked to; the requested one while not connected.</summary>
		public double ReferenceClockAdjusted { get { return ReferenceClockInHertz / 1e6; } }

		private double ReferenceClockInHertz { get { return Connected ? m_ReferenceClockActual : m_ReferenceClock.Value; } }
		/// <summary>The analyzer recovers its clock from the data.</summary>
		public bool UseClockRecovery { get { return m_UseClockRecovery.Value; } }
		/// <summary>Clock recovery with the user's loop parameters.</summary>
		public bool CustomClockRecovery { get { return m_CustomClockRecovery.Value; } }
		/// <summary>Clock recovery tracks SSC.</summary>
		public bool CdrTrackSsc { get { return m_TrackSsc.Value; } }
		/// <summary>PWM data rate in Hz.</summary>
		public double PwmDataRate { get { return m_PwmDataRate.Value; } }
		/// <summary>PWM ratio in percent.</summary>
		public double PwmRatio { get { return m_PwmRatio.Value; } }
		/// <summary>Force-amplitude level in V.</summary>
		public double ForceAmplitudeLevel { get { return m_ForceAmplitudeLevel.Value; } }
		/// <summary>The levels were last set by force amplitude.</summary>
		public bool ForceAmplitudeEnabled { get { return m_ForceAmplitudeEnabled.Value; } }
		/// <summary>Common-mode interference on.</summary>
		public bool CommonInterferenceEnabled { get { return m_CommonInterference.Value; } }
		/// <summary>Differential interference on.</summary>
		public bool DifferentialInterferenceEnabled { get { return m_DifferentialInterference.Value; } }

		/// <summary>The standard uses the force-amplitude level.</summary>
		public bool UseForceAmplitudeLevel
		{
			get { return m_UseForceAmplitudeLevel.Value; }
			set { SetFlag(m_UseForceAmplitudeLevel, value); }
		}

		/// <summary>The standard offers unterminated outputs.</summary>
		public bool UseUnterminatedTermination
		{
			get { return m_UseUnterminatedTermination.Value; }
			set { SetFlag(m_UseUnterminatedTermination, value); }
		}

		/// <summary>The standard offers 50 Ohm to GND termination.</summary>
		public bool Use50OhmToGNDTermination
		{
			get { return m_Use50OhmToGNDTermination.Value; }
			set { SetFlag(m_Use50OhmToGNDTermination, value); }
		}

		/// <summary>The standard uses the sequencer.</summary>
		public bool UseSequencer
		{
			get { return m_UseSequencer.Value; }
			set { SetFlag(m_UseSequencer, value); }
		}

		/// <summary>The standard uses the interference setup.</summary>
		public bool UseInterferenceSetup()
		{
			return m_UseInterferenceSetup.Value;
		}

		/// <summary>Sets whether the standard uses the interference setup.</summary>
		public void SetUseInterferenceSetup(bool use)
		{
			SetFlag(m_UseInterferenceSetup, use);
		}

		/// <summary>
		/// The jitter sources RJ, DJ, SJ, PJ and SSC, as copies.
		/// </summary>
		public IEnumerable<JitterSource> GetJitterSourcesCopy()
		{
			return m_Jitter.Select(source => source.Get()).ToList();
		}

		/// <summary>
		/// Writes the settings into an XML file.
		/// </summary>
		public void SaveSettings(string fileName)
		{
			// Line breaks in values are written as entities so that they are read back unchanged.
			using (XmlWriter writer = XmlWriter.Create(fileName, new XmlWriterSettings { Indent = true, NewLineHandling = NewLineHandling.Entitize }))
			{
				new XDocument(new XElement(SettingsRootName, m_Settings.Select(ToXml))).Save(writer);
			}
		}

		/// <summary>
		/// Reads the settings from an XML file written by <see cref="SaveSettings"/>.
		/// </summary>
		/// <exception cref="InvalidDataException">The file is not a settings file.</exception>
		public void LoadSettings(string fileName)
		{
			XElement root = XDocument.Load(fileName).Root;
			if (root.Name != SettingsRootName)
			{
				throw new InvalidDataException(fileName + " is not a settings file of the frame generator.");
			}
			FromXml(root, m_Settings);
			KeepAnalyzerEqualizationOffered();
			RaiseChanged();
		}

		/// <summary>
		/// Sets every setting back to its default.
		/// </summary>
		public void RestoreDefaultSettings()
		{
			SetToDefault(m_Settings);
			KeepAnalyzerEqualizationOffered();
			RaiseChanged();
		}

		#endregion

		#region Display

		/// <summary>
		/// Raises <see cref="DisplayRequest"/> with every key and its current value.
		/// </summary>
		public void DisplayAllSettings()
		{
			RaiseDisplayRequest(Values(m_Values.Keys));
		}

		/// <summary>
		/// Raises <see cref="DisplayRequest"/> with the given keys and their current values.
		/// </summary>
		public void DisplaySpecificSettings(FrameGeneratorParameter[] parameters)
		{
			RaiseDisplayRequest(Values(parameters));
		}

		/// <summary>
		/// Stores the values of the settings among the parameters and raises
		/// <see cref="DisplayRequest"/> with the parameters before returning. Leaving expert mode
		/// sets the expert settings (data rate, reference clock) back to their defaults.
		/// </summary>
		public void DisplayCustomParameters(FrameGeneratorParameters parameters)
		{
			bool wasExpertMode = m_ExpertMode.Value;
			foreach (KeyValuePair<Key, string> parameter in parameters)
			{
				if (m_Setters.TryGetValue(parameter.Key, out Action<string> setter))
				{
					setter(parameter.Value);
				}
			}
			if (wasExpertMode && !m_ExpertMode.Value)
			{
				m_DataRate.SetToDefault();
				m_ReferenceClock.SetToDefault();
			}
			lock (m_Changed)
			{
				m_Changed.ExceptWith(parameters.Keys);
			}
			RaiseDisplayRequest(parameters);
			RaiseChanged();
		}

		private void RaiseDisplayRequest(FrameGeneratorParameters parameters)
		{
			DisplayRequest?.Invoke(parameters);
		}

		private void RaiseChanged()
		{
			FrameGeneratorParameters parameters;
			lock (m_Changed)
			{
				parameters = Values(m_Changed);
				m_Changed.Clear();
			}
			if (parameters.Count > 0)
			{
				RaiseDisplayRequest(parameters);
			}
		}

		private void MarkChanged(params Key[] keys)
		{
			lock (m_Changed)
			{
				m_Changed.UnionWith(keys);
			}
		}

		private FrameGeneratorParameters Values(IEnumerable<Key> keys)
		{
			var parameters = new FrameGeneratorParameters();
			foreach (Key key in keys.Distinct())
			{
				if (m_Values.TryGetValue(key, out Func<string> value))
				{
					parameters[key] = value();
				}
			}
			return parameters;
		}

		// The key reports the parameter's value (current culture, as the GUI parses it) and stores values sent with it.
		private void Bind<T>(Key key, VFParameter<T> parameter)
		{
			m_Values[key] = () => Convert.ToString(parameter.Value, CultureInfo.CurrentCulture);
			m_Setters[key] = text => parameter.Value = (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFromString(null, CultureInfo.CurrentCulture, text);
			parameter.ValueChanged += delegate { MarkChanged(key); };
		}

		private void SetFlag(VFBoolean flag, bool value)
		{
			flag.SetValueAndDefault(value);
			RaiseChanged();
		}

		#endregion

		#region Connection

		/// <summary>
		/// The addresses of the instruments.
		/// </summary>
		public GenericSystemConnectionInfo ConnectionInfo { get; set; }

		/// <summary>
		/// The instruments are connected.
		/// </summary>
		public bool Connected
		{
			get { return m_Bert != null; }
		}

		/// <summary>The connected BERT is of the M8000 series.</summary>
		public bool GeneratorIsM8000 { get { return m_Bert?.Model.StartsWith("M80", StringComparison.Ordinal) == true; } }
		/// <summary>The connected BERT is an M8020A.</summary>
		public bool GeneratorIsM8020A { get { return m_Bert?.Model == "M8020A"; } }
		/// <summary>The connected BERT is an M8040A.</summary>
		public bool GeneratorIsM8040A { get { return m_Bert?.Model == "M8040A"; } }
		/// <summary>Data outputs of the connected BERT; 0 when not connected.</summary>
		public int DataOutputCount { get { return m_Bert?.DataOutputCount ?? 0; } }
		/// <summary>The connected BERT has a clock output.</summary>
		public bool HasClockOutput { get { return m_Bert?.HasClockOutput == true; } }
		/// <summary>Data outputs of the connected LS generator; 0 without one.</summary>
		public int LsGenDataOutputCount { get { return m_LsGenerator?.DataOutputCount ?? 0; } }
		/// <summary>The connected LS generator has a clock output.</summary>
		public bool LsGenHasClockOutput { get { return m_LsGenerator?.HasClockOutput == true; } }

		/// <summary>
		/// The names of the connected instruments: the BERT's, then the LS generator's; empty when not connected.
		/// </summary>
		public string[] InstrumentNames
		{
			get
			{
				return new[] { m_Bert, m_LsGenerator }.TakeWhile(session => session != null).Select(session => session.Model).ToArray();
			}
		}

		/// <summary>
		/// The name of the connected LS generator; empty without one.
		/// </summary>
		public string LowSpeedGeneratorName
		{
			get { return m_LsGenerator?.Model ?? ""; }
		}

		/// <summary>
		/// Opens the instruments at the addresses of <see cref="ConnectionInfo"/>, after closing
		/// those open before.
		/// </summary>
		/// <exception cref="System.Runtime.InteropServices.COMException">An instrument was not found.</exception>
		public void Connect()
		{
			Disconnect();
			BertSession bert = BertSession.Open(ConnectionInfo.BertAddress);
			try
			{
				m_LsGenerator = ConnectionInfo.DsgaAvailable ? BertSession.Open(ConnectionInfo.LowSpeedGeneratorAddress, true) : null;
			}
			catch
			{
				bert.Close();
				throw;
			}
			m_Bert = bert;
			m_ReferenceClockActual = bert.ReferenceClock;
			KeepAnalyzerEqualizationOffered();
			MarkChanged(Key.ConnectionStatus, Key.InstrumentType, Key.ReferenceClockAdjustment);
			RaiseChanged();
		}

		/// <summary>
		/// Closes the instruments' sessions.
		/// </summary>
		public void Disconnect()
		{
			BertSession bert = m_Bert, lsGenerator = m_LsGenerator;
			if (bert == null)
			{
				return;
			}
			m_Bert = m_LsGenerator = null;
			bert.Close();
			lsGenerator?.Close();
			MarkChanged(Key.ConnectionStatus, Key.InstrumentType, Key.ReferenceClockAdjustment);
			RaiseChanged();
		}

		#endregion

		#region Settings file

		private static VFObjectList Group(string name, params VFParameter[] parameters)
		{
			var list = new VFObjectList(name);
			list.AddRange(parameters);
			return list;
		}

		private static XElement ToXml(object element)
		{
			if (element is VFObjectList list)
			{
				return new XElement(ListElementName, new XAttribute("Name", list.Name), list.Select(ToXml));
			}
			var parameter = (VFParameter)element;
			return new XElement(ParameterElementName, new XAttribute("Name", parameter.Name), parameter.Text);
		}

		// Sets what the file holds, matched by name; what it does not hold keeps its value.
		private static void FromXml(XElement xml, IEnumerable<object> elements)
		{
			foreach (XElement child in xml.Elements())
			{
				string name = (string)child.Attribute("Name");
				if (child.Name == ListElementName)
				{
					VFObjectList list = elements.OfType<VFObjectList>().FirstOrDefault(l => l.Name == name);
					if (list != null)
					{
						FromXml(child, list);
					}
				}
				else
				{
					VFParameter parameter = elements.OfType<VFParameter>().FirstOrDefault(p => p.Name == name);
					if (parameter != null)
					{
						parameter.Text = child.Value;
					}
				}
			}
		}

		private static void SetToDefault(IEnumerable<object> elements)
		{
			foreach (object element in elements)
			{
				if (element is VFObjectList list)
				{
					SetToDefault(list);
				}
				else
				{
					((VFParameter)element).SetToDefault();
				}
			}
		}

		#endregion

		/// <summary>
		/// The levels of one output, as settings.
		/// </summary>
		private sealed class LevelSetting
		{
			internal readonly VFValue High = new VFValue("High Level", 0.2, UnitType.Volt);
			internal readonly VFValue Low = new VFValue("Low Level", -0.2, UnitType.Volt);
			internal readonly VFBoolean Terminated = new VFBoolean("Terminated", true);
			internal readonly VFBoolean HasTerminationVoltage = new VFBoolean("Termination Voltage", true);

			// Data0..Data3, RefClock
			internal static LevelSetting[] CreateChannels()
			{
				return Enumerable.Range(0, 5).Select(i => new LevelSetting()).ToArray();
			}

			internal static FrameGeneratorChannel ChannelOf(int slot)
			{
				return slot == 4 ? FrameGeneratorChannel.RefClock : (FrameGeneratorChannel)slot;
			}

			internal static int SlotOf(FrameGeneratorChannel channel)
			{
				return channel == FrameGeneratorChannel.RefClock ? 4 : channel == FrameGeneratorChannel.DataAll ? 0 : (int)channel;
			}

			internal static VFObjectList Group(string name, LevelSetting[] levels)
			{
				var list = new VFObjectList(name);
				for (int slot = 0; slot < levels.Length; slot++)
				{
					list.Add(FrameGenerator.Group(ChannelOf(slot).ToString(), levels[slot].High, levels[slot].Low, levels[slot].Terminated, levels[slot].HasTerminationVoltage));
				}
				return list;
			}

			internal void Watch(FrameGenerator generator, Key key)
			{
				High.ValueChanged += delegate { generator.MarkChanged(key); };
				Low.ValueChanged += delegate { generator.MarkChanged(key); };
				Terminated.ValueChanged += delegate { generator.MarkChanged(key); };
				HasTerminationVoltage.ValueChanged += delegate { generator.MarkChanged(key); };
			}

			internal OutputLevels Get()
			{
				var levels = new OutputLevels { Terminated = Terminated.Value, HasTerminationVoltage = HasTerminationVoltage.Value };
				levels.SetLevels(High.Value, Low.Value);
				return levels;
			}

			internal void Set(OutputLevels levels)
			{
				High.Value = levels.SingleEndedHighLevel;
				Low.Value = levels.SingleEndedLowLevel;
				Terminated.Value = levels.Terminated;
				HasTerminationVoltage.Value = levels.HasTerminationVoltage;
			}
		}

		/// <summary>
		/// One jitter source, as settings.
		/// </summary>
		private sealed class JitterSetting
		{
			internal readonly string Name;
			internal readonly VFBoolean Enabled = new VFBoolean("Enabled", false);
			internal readonly VFValue Amplitude = new VFValue("Amplitude", 0, UnitType.unitNone);
			internal readonly VFValue Frequency;
			internal readonly VFObjectList List;

			internal JitterSetting(string name)
			{
				Name = name;
				Frequency = new VFValue("Frequency", name == "SSC" ? 33e3 : 1e6, UnitType.Hertz);
				List = Group(name, Enabled, Amplitude, Frequency);
			}

			internal void Watch(FrameGenerator generator, Key[] keys)
			{
				Enabled.ValueChanged += delegate { generator.MarkChanged(keys); };
				Amplitude.ValueChanged += delegate { generator.MarkChanged(keys); };
				Frequency.ValueChanged += delegate { generator.MarkChanged(keys); };
			}

			internal JitterSource Get()
			{
				return new JitterSource { Name = Name, Enabled = Enabled.Value, Amplitude = Amplitude.Value, Frequency = Frequency.Value };
			}

			internal void Set(JitterSource source)
			{
				Enabled.Value = source.Enabled;
				Amplitude.Value = source.Amplitude;
				Frequency.Value = source.Frequency;
			}
		}
	}
}

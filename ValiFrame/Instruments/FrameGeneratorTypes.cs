using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace TelbeRen.ValiFrame.Instruments
{
	/// <summary>
	/// The keys of the settings and states that <see cref="FrameGenerator.DisplayRequest"/>
	/// reports. Names that mean the same fact share one value.
	/// </summary>
	public enum FrameGeneratorParameter
	{
		/// <summary>The GUI has been built.</summary>
		GuiInitialized,
		/// <summary>Expert mode on or off.</summary>
		ExpertMode,
		/// <summary>Expert mode on or off.</summary>
		EXPERT_MODE = ExpertMode,
		/// <summary>New frames were loaded; the received count starts again.</summary>
		ReceivedFrames,
		/// <summary>The error-ratio mode changed.</summary>
		RatioMode,
		/// <summary>The module asks for a full apply.</summary>
		ValidationStatus,
		/// <summary>Connected or disconnected.</summary>
		ConnectionStatus,
		/// <summary>Connected or disconnected.</summary>
		CONNECTION_STATUS = ConnectionStatus,
		/// <summary>Connected or disconnected.</summary>
		Connected = ConnectionStatus,
		/// <summary>Levels of the reference clock output changed.</summary>
		OutputDataAVoltageHigh,
		/// <summary>Levels of data output 0 changed.</summary>
		OutputDataAVoltageLow,
		/// <summary>Levels of data output 1 changed.</summary>
		OutputDataBVoltageHigh,
		/// <summary>Levels of data output 2 changed.</summary>
		OutputDataBVoltageLow,
		/// <summary>Levels of data output 3 changed.</summary>
		OutputDataCVoltageHigh,
		/// <summary>Levels of the LS generator's clock output changed.</summary>
		LsGenOutputDataAVoltageHigh,
		/// <summary>Levels of the LS generator's data output 0 changed.</summary>
		LsGenOutputDataAVoltageLow,
		/// <summary>Levels of the LS generator's data output 1 changed.</summary>
		LsGenOutputDataBVoltageHigh,
		/// <summary>Levels of the LS generator's data output 2 changed.</summary>
		LsGenOutputDataBVoltageLow,
		/// <summary>Levels of the LS generator's data output 3 changed.</summary>
		LsGenOutputDataCVoltageHigh,
		/// <summary>De-emphasis in dB.</summary>
		DeEmphasis,
		/// <summary>Pre-shoot in dB.</summary>
		Preshoot,
		/// <summary>Random jitter on or off.</summary>
		RjOn,
		/// <summary>Deterministic jitter on or off.</summary>
		DjOn,
		/// <summary>Reverse position of the jitter sources.</summary>
		ReversePositionEnabled,
		/// <summary>Jitter pre-processing.</summary>
		PerformPreProcessing,
		/// <summary>Sinusoidal jitter on or off.</summary>
		SjOn,
		/// <summary>Periodic jitter on or off.</summary>
		PjOn,
		/// <summary>Common-mode interference on or off.</summary>
		CommonInterference,
		/// <summary>Common-mode interference on or off.</summary>
		CommonInterferenceEnable = CommonInterference,
		/// <summary>Common-mode interference amplitude in mV.</summary>
		CommonInterferenceAmplitude,
		/// <summary>Common-mode interference frequency in MHz.</summary>
		CommonInterferenceFrequency,
		/// <summary>Differential interference on or off.</summary>
		DifferentialInterference,
		/// <summary>Differential interference on or off.</summary>
		DifferentialInterferenceEnable = DifferentialInterference,
		/// <summary>Differential interference amplitude in mV.</summary>
		DifferentialInterferenceAmplitude,
		/// <summary>Differential interference frequency in MHz.</summary>
		DifferentialInterferenceFrequency,
		/// <summary>The data rate follows the external clock.</summary>
		AutoExternalDataRate,
		/// <summary>The data rate follows the external clock.</summary>
		GENERATOR_AUTO_DATA_RATE = AutoExternalDataRate,
		/// <summary>Data rate in bit/s.</summary>
		DataRate,
		/// <summary>Data rate in bit/s.</summary>
		GENERATOR_DATA_RATE = DataRate,
		/// <summary>Data-rate deviation in ppm.</summary>
		DataRateDeviation,
		/// <summary>Data-rate deviation in ppm.</summary>
		GENERATOR_DATA_RATE_DEVIATION = DataRateDeviation,
		/// <summary>Generator clock source (a <see cref="FrameGeneratorClockSource"/> name).</summary>
		GeneratorClockSource,
		/// <summary>Generator clock source (a <see cref="FrameGeneratorClockSource"/> name).</summary>
		GENERATOR_CLOCK_SOURCE = GeneratorClockSource,
		/// <summary>Requested reference clock in Hz.</summary>
		ReferenceClockSource,
		/// <summary>Requested reference clock in Hz.</summary>
		GENERATOR_REF_CLOCK = ReferenceClockSource,
		/// <summary>Actual reference clock in Hz.</summary>
		ReferenceClockAdjustment,
		/// <summary>Actual reference clock in Hz.</summary>
		GENERATOR_REF_CLOCK_ACTUAL = ReferenceClockAdjustment,
		/// <summary>The analyzer recovers its clock from the data.</summary>
		UseClockRecovery,
		/// <summary>The analyzer recovers its clock from the data.</summary>
		ANALYZER_USE_CDR = UseClockRecovery,
		/// <summary>Custom clock-recovery settings.</summary>
		CustomClockRecovery,
		/// <summary>Custom clock-recovery settings.</summary>
		ANALYZER_CUSTOM_CLOCK_RECOVERY = CustomClockRecovery,
		/// <summary>Clock recovery tracks SSC.</summary>
		CdrTrackSsc,
		/// <summary>Clock recovery tracks SSC.</summary>
		ANALYZER_SSC_TRACKING_ENABLED = CdrTrackSsc,
		/// <summary>Clock-recovery loop bandwidth in Hz.</summary>
		ANALYZER_CDR_LOOP_BANDWIDTH,
		/// <summary>Clock-recovery peaking in dB.</summary>
		ANALYZER_CDR_PEAKING,
		/// <summary>Clock-recovery loop (an <see cref="M8000CdrLoopSelectionE"/> name).</summary>
		M8000_CDR_LOOP_SELECTION,
		/// <summary>Clock-recovery transition density in percent.</summary>
		ANALYZER_CDR_TRANSITION_DENSITY,
		/// <summary>SSC deviation in percent.</summary>
		ANALYZER_SSC_DEVIATION,
		/// <summary>Analyzer symbol rate in Bd.</summary>
		ANALYZER_SYMBOL_RATE,
		/// <summary>The analyzer follows the system clock.</summary>
		ANALYZER_FOLLOW_SYSCLK,
		/// <summary>Analyzer equalization.</summary>
		ANALYZER_EQUALIZATION,
		/// <summary>PWM mode on or off.</summary>
		UsePwmMode,
		/// <summary>PWM data rate in bit/s.</summary>
		PwmDataRate,
		/// <summary>PWM ratio in percent.</summary>
		PwmRatio,
		/// <summary>PWM ratio type.</summary>
		PwmModeRatioType,
		/// <summary>The standard uses the force-amplitude level.</summary>
		UseForceAmplitudeLevel,
		/// <summary>Force-amplitude level in V.</summary>
		ForceAmplitudeLevel,
		/// <summary>Force amplitude on or off.</summary>
		ForceAmplitudeEnabled,
		/// <summary>The standard offers 50 Ohm to GND termination.</summary>
		Use50OhmToGNDTermination,
		/// <summary>The standard offers unterminated outputs.</summary>
		UseUnterminatedTermination,
		/// <summary>The standard uses the sequencer.</summary>
		UseSequencer,
		/// <summary>The default clock table is to be restored.</summary>
		DefaultClockTable,
		/// <summary>The instrument type.</summary>
		InstrumentType
	}

	/// <summary>
	/// Changed settings with their values as text: bool and double <c>ToString()</c>, enum names.
	/// </summary>
	public class FrameGeneratorParameters : Dictionary<FrameGeneratorParameter, string>
	{
		/// <summary>
		/// Creates an empty set.
		/// </summary>
		public FrameGeneratorParameters()
		{
		}

		/// <summary>
		/// Creates a set of one value.
		/// </summary>
		public FrameGeneratorParameters(FrameGeneratorParameter key, string value)
		{
			this[key] = value;
		}

		/// <summary>
		/// Creates a set of two values.
		/// </summary>
		public FrameGeneratorParameters(FrameGeneratorParameter key1, string value1, FrameGeneratorParameter key2, string value2)
		{
			this[key1] = value1;
			this[key2] = value2;
		}
	}

	/// <summary>
	/// An output of a generator.
	/// </summary>
	public enum FrameGeneratorChannel
	{
		/// <summary>Data output 0.</summary>
		Data0,
		/// <summary>Data output 1.</summary>
		Data1,
		/// <summary>Data output 2.</summary>
		Data2,
		/// <summary>Data output 3.</summary>
		Data3,
		/// <summary>All data outputs.</summary>
		DataAll,
		/// <summary>The reference clock output.</summary>
		RefClock
	}

	/// <summary>
	/// Where the generator takes its clock from.
	/// </summary>
	public enum FrameGeneratorClockSource
	{
		/// <summary>Internal clock.</summary>
		FRAME_GENERATOR_CLOCK_INTERNAL,
		/// <summary>External clock.</summary>
		FRAME_GENERATOR_CLOCK_EXTERNAL,
		/// <summary>External clock via the PLL.</summary>
		FRAME_GENERATOR_CLOCK_EXTERNAL_PHASE_LOCKED_TO_INTERNAL,
		/// <summary>External clock multiplier.</summary>
		FRAME_GENERATOR_CLOCK_EXTERNAL_MULTIPLIER
	}

	/// <summary>
	/// The termination of an output, as the GUI offers it.
	/// </summary>
	public enum TerminationModeE
	{
		/// <summary>No mode chosen yet.</summary>
		V50,
		/// <summary>Terminated, without termination voltage (100 Ohm differential).</summary>
		[Description("100 Ω differential")]
		floating,
		/// <summary>Unterminated.</summary>
		[Description("Unterminated")]
		unterminated,
		/// <summary>Terminated with 50 Ohm into GND.</summary>
		[Description("50 Ω into GND")]
		unterminatedGNDTermination50
	}

	/// <summary>
	/// The levels of one output: single-ended high/low and differential amplitude/offset are
	/// two views of one pair.
	/// </summary>
	public class OutputLevels
	{
		/// <summary>
		/// The output is terminated.
		/// </summary>
		public bool Terminated { get; set; }

		/// <summary>
		/// The termination has a voltage.
		/// </summary>
		public bool HasTerminationVoltage { get; set; }

		/// <summary>
		/// Single-ended high level in V.
		/// </summary>
		public double SingleEndedHighLevel { get; set; }

		/// <summary>
		/// Single-ended low level in V.
		/// </summary>
		public double SingleEndedLowLevel { get; set; }

		/// <summary>
		/// Amplitude in V: high less low.
		/// </summary>
		public double DifferentialAmplitude
		{
			get { return SingleEndedHighLevel - SingleEndedLowLevel; }
			set { SetLevels(Offset + value / 2, Offset - value / 2); }
		}

		/// <summary>
		/// Offset in V: the middle of high and low.
		/// </summary>
		public double Offset
		{
			get { return (SingleEndedHighLevel + SingleEndedLowLevel) / 2; }
			set { SetLevels(value + DifferentialAmplitude / 2, value - DifferentialAmplitude / 2); }
		}

		/// <summary>
		/// Sets high and low level at once.
		/// </summary>
		public void SetLevels(double singleEndedHighLevel, double singleEndedLowLevel)
		{
			SingleEndedHighLevel = singleEndedHighLevel;
			SingleEndedLowLevel = singleEndedLowLevel;
		}
	}

	/// <summary>
	/// A reading of the error counters.
	/// </summary>
	public struct ErrorRatioMeasurementResult
	{
		/// <summary>
		/// Bits received since the measurement started.
		/// </summary>
		public long ReceivedCounter;

		/// <summary>
		/// Errors counted since the measurement started.
		/// </summary>
		public long ErrorCounter;

		/// <summary>
		/// The error ratio over the last interval.
		/// </summary>
		public double CurrentErrorRatio { get; internal set; }

		/// <summary>
		/// The error ratio since the measurement started.
		/// </summary>
		public double CalculateErrorRatio()
		{
			return ReceivedCounter == 0 ? 0 : (double)ErrorCounter / ReceivedCounter;
		}
	}

	/// <summary>
	/// The state of the analyzer's input.
	/// </summary>
	public enum AnalyzerState
	{
		/// <summary>Clock and data are recognised.</summary>
		Normal,
		/// <summary>No clock.</summary>
		ClockLoss,
		/// <summary>Not in sync with the expected data.</summary>
		SyncLoss
	}

	/// <summary>
	/// A jitter source of the generator.
	/// </summary>
	public class JitterSource
	{
		/// <summary>
		/// The source's name, e.g. "RJ".
		/// </summary>
		public string Name { get; set; }

		/// <summary>
		/// The source is on.
		/// </summary>
		public bool Enabled { get; set; }

		/// <summary>
		/// Amplitude in UI.
		/// </summary>
		public double Amplitude { get; set; }

		/// <summary>
		/// Frequency in Hz.
		/// </summary>
		public double Frequency { get; set; }
	}

	/// <summary>
	/// The instruments a system is made of.
	/// </summary>
	public enum GenericSystemConfigE
	{
		/// <summary>One M8020A-class BERT.</summary>
		M8020,
		/// <summary>A BERT with an LS generator.</summary>
		M8020Dsga
	}

	/// <summary>
	/// Where the instruments are and how they are joined.
	/// </summary>
	public struct GenericSystemConnectionInfo
	{
		/// <summary>
		/// The BERT address used until another is set.
		/// </summary>
		public const string DefaultBertAddress = "TCPIP0::localhost::hislip0::INSTR";

		private string m_BertAddress;

		/// <summary>
		/// The BERT's VISA address; <see cref="DefaultBertAddress"/> until set.
		/// </summary>
		public string BertAddress
		{
			get { return m_BertAddress ?? DefaultBertAddress; }
			set { m_BertAddress = value; }
		}

		/// <summary>
		/// The LS generator's VISA address; empty without one.
		/// </summary>
		public string LowSpeedGeneratorAddress { get; set; }

		/// <summary>
		/// The generator's clock source.
		/// </summary>
		public FrameGeneratorClockSource GeneratorClockSource { get; set; }

		/// <summary>
		/// The system's instruments.
		/// </summary>
		public GenericSystemConfigE BertConfig
		{
			get { return DsgaAvailable ? GenericSystemConfigE.M8020Dsga : GenericSystemConfigE.M8020; }
		}

		/// <summary>
		/// An LS generator is part of the system.
		/// </summary>
		public bool DsgaAvailable
		{
			get { return !string.IsNullOrEmpty(LowSpeedGeneratorAddress); }
		}
	}

	/// <summary>
	/// Coupling of an M8000 output.
	/// </summary>
	public enum M8000CouplingE
	{
		/// <summary>High and low level are set.</summary>
		LogicalHigh,
		/// <summary>Only the differential voltage is set.</summary>
		DifferentialVoltage
	}

	/// <summary>
	/// Clock-recovery loop of an M8000 analyzer.
	/// </summary>
	public enum M8000CdrLoopSelectionE
	{
		/// <summary>Loop 1.</summary>
		LOOP1,
		/// <summary>Loop 2.</summary>
		LOOP2,
		/// <summary>Loop 3.</summary>
		LOOP3,
		/// <summary>Loop 4.</summary>
		LOOP4
	}

	/// <summary>
	/// Loop bandwidth of an M8000 clock multiplier.
	/// </summary>
	public enum M8000ClkMultLoopBandwidthE
	{
		/// <summary>Low.</summary>
		LOW,
		/// <summary>Middle.</summary>
		MID,
		/// <summary>High.</summary>
		HIGH
	}

	/// <summary>
	/// Order of an M8000 clock-recovery loop.
	/// </summary>
	public enum M8000CdrLoopOrderE
	{
		/// <summary>First order.</summary>
		LOOP_FIRST,
		/// <summary>Second order.</summary>
		LOOP_SECOND
	}
}

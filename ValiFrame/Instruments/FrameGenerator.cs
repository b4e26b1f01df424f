using System;
using System.Collections.Generic;
using Stubs.Bert;
using TelbeRen.ValiFrame.Base;

namespace TelbeRen.ValiFrame.Instruments
{
	public partial class FrameGenerator
	{
		private BertSession m_Bert;
		private BertSession m_LsGenerator;

		private void RaiseDisplayRequest(FrameGeneratorParameters parameters)
		{
			DisplayRequest?.Invoke(parameters);
		}

		public struct InterferenceCapabilities
		{
			public bool CommonMode;
			public bool DifferentialMode;
			public bool Simultaneous;
		}

		public event Action<FrameGeneratorParameters> DisplayRequest;
		public bool Connected { get { throw new NotImplementedException(); } }
		public bool GeneratorIsM8000 { get { throw new NotImplementedException(); } }
		public bool GeneratorIsM8020A { get { throw new NotImplementedException(); } }
		public bool GeneratorIsM8040A { get { throw new NotImplementedException(); } }
		public GenericSystemConnectionInfo ConnectionInfo { get; set; }
		public IEnumerable<object> SettingsList { get { throw new NotImplementedException(); } }
		public VFEnum<M8000CouplingE> M8000CouplingMode { get { throw new NotImplementedException(); } }
		public string[] InstrumentNames { get { throw new NotImplementedException(); } }
		public string LowSpeedGeneratorName { get { throw new NotImplementedException(); } }
		public double DataRate { get { throw new NotImplementedException(); } }
		public double DataRateDeviation { get { throw new NotImplementedException(); } }
		public bool AutoExternalDataRate { get { throw new NotImplementedException(); } }
		public FrameGeneratorClockSource GeneratorClockSource { get { throw new NotImplementedException(); } }
		public double ReferenceClockAdjusted { get { throw new NotImplementedException(); } }
		public bool UseClockRecovery { get { throw new NotImplementedException(); } }
		public bool CustomClockRecovery { get { throw new NotImplementedException(); } }
		public bool CdrTrackSsc { get { throw new NotImplementedException(); } }
		public double PwmDataRate { get { throw new NotImplementedException(); } }
		public double PwmRatio { get { throw new NotImplementedException(); } }
		public bool UseForceAmplitudeLevel { get { throw new NotImplementedException(); } }
		public double ForceAmplitudeLevel { get { throw new NotImplementedException(); } }
		public bool ForceAmplitudeEnabled { get { throw new NotImplementedException(); } }
		public bool UseUnterminatedTermination { get { throw new NotImplementedException(); } }
		public bool Use50OhmToGNDTermination { get { throw new NotImplementedException(); } }
		public bool UseSequencer { get { throw new NotImplementedException(); } }
		public bool CommonInterferenceEnabled { get { throw new NotImplementedException(); } }
		public bool DifferentialInterferenceEnabled { get { throw new NotImplementedException(); } }
		public bool UseInterferenceSetup() { throw new NotImplementedException(); }
		public void DisplayAllSettings() { throw new NotImplementedException(); }
		public void DisplayCustomParameters(FrameGeneratorParameters parameters) { throw new NotImplementedException(); }
		public void DisplaySpecificSettings(FrameGeneratorParameter[] parameters) { throw new NotImplementedException(); }
		public void GetErrorRatioMode(ref string mode, ref string unit) { throw new NotImplementedException(); }
		public IEnumerable<JitterSource> GetJitterSourcesCopy() { throw new NotImplementedException(); }
		public bool HasAnalyzer() { throw new NotImplementedException(); }
		public OutputLevels GetLevels(FrameGeneratorChannel channel) { throw new NotImplementedException(); }
		public OutputLevels GetLsGenLevels(FrameGeneratorChannel channel) { throw new NotImplementedException(); }
		public void SetLevels(FrameGeneratorChannel channel, OutputLevels levels, bool b) { throw new NotImplementedException(); }
		public void SetLsGenLevels(FrameGeneratorChannel channel, OutputLevels levels, bool b) { throw new NotImplementedException(); }
		public void EnableOutputs(bool enable) { throw new NotImplementedException(); }
		public void EnableLsGenOutputs(bool enable) { throw new NotImplementedException(); }
		public void SetForceAmplitude(bool b, double level) { throw new NotImplementedException(); }
		public void SetGeneratorEqualization(double preShoot, double deEmphasis, bool b) { throw new NotImplementedException(); }
		public void InitializeInstruments(bool b) { throw new NotImplementedException(); }
		public void WaitUntilInstrumentsAreReady() { throw new NotImplementedException(); }
		public void RestartSequencer() { throw new NotImplementedException(); }
		public void BreakSequencerLoop() { throw new NotImplementedException(); }
		public int GetSequencerState() { throw new NotImplementedException(); }
		public string GetSequencerStateName(int state) { throw new NotImplementedException(); }
		public void AutoAlign(TimeSpan timeOut, out bool didSucceed, out bool abortRequested, Func<bool> abortRequest) { throw new NotImplementedException(); }
		public ErrorRatioMeasurementResult GetErrorRatioMeasurement() { throw new NotImplementedException(); }
		public AnalyzerState GetAnalyzerState() { throw new NotImplementedException(); }
		public void EnableBerMeasurement(bool enable) { throw new NotImplementedException(); }
		public void ResetBerMeasurement() { throw new NotImplementedException(); }
		public void InsertError(int count, bool b) { throw new NotImplementedException(); }
		public bool GetOverallOutputState() { throw new NotImplementedException(); }
		public void SetOverallOutputState(bool enabled) { throw new NotImplementedException(); }
		public void SaveSettings(string fileName) { throw new NotImplementedException(); }
		public void LoadSettings(string fileName) { throw new NotImplementedException(); }
		public void RestoreDefaultSettings() { throw new NotImplementedException(); }
		public void Disconnect() { throw new NotImplementedException(); }
		public double GetDataRate() { throw new NotImplementedException(); }
		public void SetDataRate(double dataRate, double deviation, bool autoDataRate, double refClock, FrameGeneratorClockSource clockSource, int i1, int i2, bool b, M8000ClkMultLoopBandwidthE clkMultLoopBandwidth) { throw new NotImplementedException(); }
		public void SetClockRecovery(bool useCdr, bool custom, double loopBandwidth, double peaking, M8000CdrLoopSelectionE loopSelection, double transitionDensityPercent, bool b, bool trackSsc, double sscDeviationPercent, int i, M8000CdrLoopOrderE loopOrder) { throw new NotImplementedException(); }
		public bool ClockNeedsAdaptation() { throw new NotImplementedException(); }
		public void AdaptAllAnalyzerClock(bool followSysClk, double symbolRate) { throw new NotImplementedException(); }
		public void SetAnalyzerEqualization(string equalization) { throw new NotImplementedException(); }
		public bool CanClockRecovery() { throw new NotImplementedException(); }
		public IEnumerable<FrameGeneratorClockSource> GetSupportedClockSources() { throw new NotImplementedException(); }
		public IEnumerable<string> GetAvailableAnalyzerEqualizationValues() { throw new NotImplementedException(); }
		public void SetDmInterference(bool enable, double amplitude, double frequency, bool b) { throw new NotImplementedException(); }
		public void SetCmInterference(bool enable, double amplitude, double frequency, bool b) { throw new NotImplementedException(); }
		public InterferenceCapabilities GetInterferenceCaps() { throw new NotImplementedException(); }
	}
}

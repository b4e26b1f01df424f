using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Stubs.Bert;
using Key = TelbeRen.ValiFrame.Instruments.FrameGeneratorParameter;

namespace TelbeRen.ValiFrame.Instruments
{
	public partial class FrameGenerator
	{
		private ErrorRatioMeasurementResult m_LastMeasurement;
		private bool m_OutputsEnabled;
		private bool m_LsGenOutputsEnabled;
		private bool m_OverallOutputState = true;

		/// <summary>
		/// What the connected BERT offers for interference.
		/// </summary>
		public struct InterferenceCapabilities
		{
			/// <summary>Common-mode interference.</summary>
			public bool CommonMode;
			/// <summary>Differential interference.</summary>
			public bool DifferentialMode;
			/// <summary>Both at once.</summary>
			public bool Simultaneous;
		}

		#region Outputs

		/// <summary>
		/// The levels of an output of the BERT as stored: what it took when they were set while
		/// connected, else what was set, loaded or restored.
		/// </summary>
		public OutputLevels GetLevels(FrameGeneratorChannel channel)
		{
			return m_Levels[LevelSetting.SlotOf(channel)].Get();
		}

		/// <summary>
		/// The levels of an output of the LS generator as stored, as <see cref="GetLevels"/>.
		/// </summary>
		public OutputLevels GetLsGenLevels(FrameGeneratorChannel channel)
		{
			return m_LsGenLevels[LevelSetting.SlotOf(channel)].Get();
		}

		/// <summary>
		/// Sets the levels of an output of the BERT (<see cref="FrameGeneratorChannel.DataAll"/>:
		/// of every data output) and stores what the instrument took; ends force amplitude.
		/// </summary>
		/// <param name="channel">The output.</param>
		/// <param name="levels">The levels.</param>
		/// <param name="b">Reserved.</param>
		public void SetLevels(FrameGeneratorChannel channel, OutputLevels levels, bool b)
		{
			SetLevels(m_Bert, m_Levels, channel, levels);
			m_ForceAmplitudeEnabled.Value = false;
			RaiseChanged();
		}

		/// <summary>
		/// Sets the levels of an output of the LS generator and stores what the instrument took.
		/// </summary>
		/// <param name="channel">The output.</param>
		/// <param name="levels">The levels.</param>
		/// <param name="b">Reserved.</param>
		public void SetLsGenLevels(FrameGeneratorChannel channel, OutputLevels levels, bool b)
		{
			SetLevels(m_LsGenerator, m_LsGenLevels, channel, levels);
			RaiseChanged();
		}

		/// <summary>
		/// Sets the amplitude of every data output of the BERT around its offset.
		/// </summary>
		/// <param name="b">Reserved.</param>
		/// <param name="level">The amplitude in V.</param>
		public void SetForceAmplitude(bool b, double level)
		{
			foreach (FrameGeneratorChannel channel in Channels(m_Bert, FrameGeneratorChannel.DataAll))
			{
				OutputLevels levels = GetLevels(channel);
				levels.DifferentialAmplitude = level;
				SetLevels(m_Bert, m_Levels, channel, levels);
			}
			m_ForceAmplitudeLevel.Value = level;
			m_ForceAmplitudeEnabled.Value = true;
			RaiseChanged();
		}

		/// <summary>
		/// Switches the outputs of the BERT on or off.
		/// </summary>
		public void EnableOutputs(bool enable)
		{
			EnableOutputs(m_Bert, enable);
			m_OutputsEnabled = enable;
		}

		/// <summary>
		/// Switches the outputs of the LS generator on or off.
		/// </summary>
		public void EnableLsGenOutputs(bool enable)
		{
			EnableOutputs(m_LsGenerator, enable);
			m_LsGenOutputsEnabled = enable;
		}

		/// <summary>
		/// The BERT's outputs are on as a whole.
		/// </summary>
		public bool GetOverallOutputState()
		{
			return m_Bert?.OutputsOn ?? m_OverallOutputState;
		}

		/// <summary>
		/// Switches the BERT's outputs on or off as a whole.
		/// </summary>
		public void SetOverallOutputState(bool enabled)
		{
			m_Bert?.SetOutputsOn(enabled);
			m_OverallOutputState = enabled;
		}

		/// <summary>
		/// Sets the equalization of the BERT's data outputs.
		/// </summary>
		/// <param name="preShoot">Pre-shoot in dB.</param>
		/// <param name="deEmphasis">De-emphasis in dB.</param>
		/// <param name="b">Reserved.</param>
		public void SetGeneratorEqualization(double preShoot, double deEmphasis, bool b)
		{
			m_Bert?.SetEqualization(preShoot, deEmphasis);
			m_PreShoot.Value = preShoot;
			m_DeEmphasis.Value = deEmphasis;
			RaiseChanged();
		}

		#endregion

		#region Timing

		/// <summary>
		/// The data rate in bit/s: the instrument's when connected.
		/// </summary>
		public double GetDataRate()
		{
			return m_Bert?.DataRate ?? m_DataRate.Value;
		}

		/// <summary>
		/// Sets the generator's clock and stores the data rate the instrument took.
		/// </summary>
		/// <param name="dataRate">Data rate in bit/s.</param>
		/// <param name="deviation">Deviation in ppm.</param>
		/// <param name="autoDataRate">The data rate follows the external clock.</param>
		/// <param name="refClock">Reference clock in Hz.</param>
		/// <param name="clockSource">Clock source.</param>
		/// <param name="i1">Reserved.</param>
		/// <param name="i2">Reserved.</param>
		/// <param name="b">Reserved.</param>
		/// <param name="clkMultLoopBandwidth">Loop bandwidth of the clock multiplier.</param>
		public void SetDataRate(double dataRate, double deviation, bool autoDataRate, double refClock, FrameGeneratorClockSource clockSource, int i1, int i2, bool b, M8000ClkMultLoopBandwidthE clkMultLoopBandwidth)
		{
			BertSession bert = m_Bert;
			if (bert != null)
			{
				// both enums list the sources in the same order
				bert.SetTiming(dataRate, deviation, (BertClockSource)clockSource, refClock);
				dataRate = bert.DataRate;
				m_ReferenceClockActual = bert.ReferenceClock;
				MarkChanged(Key.ReferenceClockAdjustment);
			}
			m_DataRate.Value = dataRate;
			m_DataRateDeviation.Value = deviation;
			m_AutoDataRate.Value = autoDataRate;
			m_ReferenceClock.Value = refClock;
			m_ClockSource.Value = clockSource;
			m_ClkMultLoopBandwidth.Value = clkMultLoopBandwidth;
			RaiseChanged();
		}

		/// <summary>
		/// The clock sources of the connected BERT; every source when not connected.
		/// </summary>
		public IEnumerable<FrameGeneratorClockSource> GetSupportedClockSources()
		{
			BertSession bert = m_Bert;
			return bert != null
				? bert.ClockSources.Select(source => (FrameGeneratorClockSource)source).ToList()
				: Enum.GetValues(typeof(FrameGeneratorClockSource)).Cast<FrameGeneratorClockSource>().ToList();
		}

		/// <summary>
		/// The connected BERT's analyzer can recover the clock.
		/// </summary>
		public bool CanClockRecovery()
		{
			return HasAnalyzer();
		}

		/// <summary>
		/// Sets the analyzer's clock recovery.
		/// </summary>
		/// <param name="useCdr">Recover the clock from the data.</param>
		/// <param name="custom">Use the loop parameters below.</param>
		/// <param name="loopBandwidth">Loop bandwidth in Hz.</param>
		/// <param name="peaking">Peaking in dB.</param>
		/// <param name="loopSelection">Loop.</param>
		/// <param name="transitionDensityPercent">Transition density in percent.</param>
		/// <param name="b">Reserved.</param>
		/// <param name="trackSsc">Track SSC.</param>
		/// <param name="sscDeviationPercent">SSC deviation in percent.</param>
		/// <param name="i">Reserved.</param>
		/// <param name="loopOrder">Reserved.</param>
		public void SetClockRecovery(bool useCdr, bool custom, double loopBandwidth, double peaking, M8000CdrLoopSelectionE loopSelection, double transitionDensityPercent, bool b, bool trackSsc, double sscDeviationPercent, int i, M8000CdrLoopOrderE loopOrder)
		{
			m_Bert?.SetClockRecovery(useCdr, custom, loopBandwidth, peaking, (int)loopSelection, transitionDensityPercent, trackSsc, sscDeviationPercent);
			m_UseClockRecovery.Value = useCdr;
			m_CustomClockRecovery.Value = custom;
			m_LoopBandwidth.Value = loopBandwidth;
			m_Peaking.Value = peaking;
			m_LoopSelection.Value = loopSelection;
			m_TransitionDensity.Value = transitionDensityPercent;
			m_TrackSsc.Value = trackSsc;
			m_SscDeviation.Value = sscDeviationPercent;
			RaiseChanged();
		}

		/// <summary>
		/// The analyzer's clock is set apart from the generator's (an M8040A's is).
		/// </summary>
		public bool ClockNeedsAdaptation()
		{
			return GeneratorIsM8040A;
		}

		/// <summary>
		/// Lets the analyzer follow the system clock, or sets its symbol rate in Bd.
		/// </summary>
		public void AdaptAllAnalyzerClock(bool followSysClk, double symbolRate)
		{
			m_Bert?.SetAnalyzerClock(followSysClk, symbolRate);
			m_FollowSystemClock.Value = followSysClk;
			m_AnalyzerSymbolRate.Value = symbolRate;
			RaiseChanged();
		}

		/// <summary>
		/// The analyzer equalizations of the connected BERT; none when not connected.
		/// </summary>
		public IEnumerable<string> GetAvailableAnalyzerEqualizationValues()
		{
			return m_Bert?.AnalyzerEqualizations ?? new string[0];
		}

		// Connected, the analyzer equalization is one that the BERT offers: else its first.
		private void KeepAnalyzerEqualizationOffered()
		{
			if (m_Bert != null && !m_Bert.AnalyzerEqualizations.Contains(m_AnalyzerEqualization.Value))
			{
				m_AnalyzerEqualization.Value = m_Bert.AnalyzerEqualizations.FirstOrDefault();
			}
		}

		/// <summary>
		/// Sets the analyzer equalization, one of <see cref="GetAvailableAnalyzerEqualizationValues"/>.
		/// </summary>
		public void SetAnalyzerEqualization(string equalization)
		{
			m_Bert?.SetAnalyzerEqualization(equalization);
			m_AnalyzerEqualization.Value = equalization;
			RaiseChanged();
		}

		#endregion

		#region Jitter and interference

		/// <summary>
		/// Sets the jitter sources (by name, as <see cref="GetJitterSourcesCopy"/> gives them).
		/// </summary>
		public void SetJitterSources(IEnumerable<JitterSource> sources)
		{
			foreach (JitterSource source in sources)
			{
				m_Bert?.SetJitter(source.Name, source.Enabled, source.Amplitude, source.Frequency);
				m_Jitter.First(setting => setting.Name == source.Name).Set(source);
			}
			MarkChanged(JitterKeys);
			RaiseChanged();
		}

		/// <summary>
		/// The interference the connected BERT offers; none when not connected.
		/// </summary>
		public InterferenceCapabilities GetInterferenceCaps()
		{
			bool has = m_Bert?.HasInterference == true;
			return new InterferenceCapabilities { CommonMode = has, DifferentialMode = has, Simultaneous = has };
		}

		/// <summary>
		/// Sets differential interference.
		/// </summary>
		/// <param name="enable">On.</param>
		/// <param name="amplitude">Amplitude in mV.</param>
		/// <param name="frequency">Frequency in MHz.</param>
		/// <param name="b">Reserved.</param>
		public void SetDmInterference(bool enable, double amplitude, double frequency, bool b)
		{
			m_Bert?.SetInterference(false, enable, amplitude, frequency);
			m_DifferentialInterference.Value = enable;
			m_DifferentialAmplitude.Value = amplitude;
			m_DifferentialFrequency.Value = frequency;
			RaiseChanged();
		}

		/// <summary>
		/// Sets common-mode interference.
		/// </summary>
		/// <param name="enable">On.</param>
		/// <param name="amplitude">Amplitude in mV.</param>
		/// <param name="frequency">Frequency in MHz.</param>
		/// <param name="b">Reserved.</param>
		public void SetCmInterference(bool enable, double amplitude, double frequency, bool b)
		{
			m_Bert?.SetInterference(true, enable, amplitude, frequency);
			m_CommonInterference.Value = enable;
			m_CommonAmplitude.Value = amplitude;
			m_CommonFrequency.Value = frequency;
			RaiseChanged();
		}

		#endregion

		#region Instruments

		/// <summary>
		/// Sends every setting and the output switches to the connected instruments.
		/// </summary>
		/// <param name="reset">Put the instruments into their default state first.</param>
		public void InitializeInstruments(bool reset)
		{
			BertSession bert = m_Bert, lsGenerator = m_LsGenerator;
			if (bert == null)
			{
				return;
			}
			if (reset)
			{
				bert.Reset();
				lsGenerator?.Reset();
			}
			SendLevels(bert, m_Levels);
			SendLevels(lsGenerator, m_LsGenLevels);
			EnableOutputs(bert, m_OutputsEnabled);
			EnableOutputs(lsGenerator, m_LsGenOutputsEnabled);
			bert.SetOutputsOn(m_OverallOutputState);
			SetGeneratorEqualization(m_PreShoot.Value, m_DeEmphasis.Value, true);
			SetDataRate(m_DataRate.Value, m_DataRateDeviation.Value, m_AutoDataRate.Value, m_ReferenceClock.Value, m_ClockSource.Value, 1, 1, true, m_ClkMultLoopBandwidth.Value);
			SetJitterSources(GetJitterSourcesCopy());
			SetClockRecovery(m_UseClockRecovery.Value, m_CustomClockRecovery.Value, m_LoopBandwidth.Value, m_Peaking.Value, m_LoopSelection.Value, m_TransitionDensity.Value, true, m_TrackSsc.Value, m_SscDeviation.Value, 0, M8000CdrLoopOrderE.LOOP_FIRST);
			AdaptAllAnalyzerClock(m_FollowSystemClock.Value, m_AnalyzerSymbolRate.Value);
			if (bert.AnalyzerEqualizations.Contains(m_AnalyzerEqualization.Value))
			{
				SetAnalyzerEqualization(m_AnalyzerEqualization.Value);
			}
			if (bert.HasInterference)
			{
				SetDmInterference(m_DifferentialInterference.Value, m_DifferentialAmplitude.Value, m_DifferentialFrequency.Value, true);
				SetCmInterference(m_CommonInterference.Value, m_CommonAmplitude.Value, m_CommonFrequency.Value, true);
			}
			RaiseChanged();
		}

		/// <summary>
		/// Returns when the instruments have finished what they were sent.
		/// </summary>
		public void WaitUntilInstrumentsAreReady()
		{
			m_Bert?.WaitOperationComplete();
			m_LsGenerator?.WaitOperationComplete();
		}

		/// <summary>
		/// The connected BERT has an error detector.
		/// </summary>
		public bool HasAnalyzer()
		{
			return m_Bert?.HasAnalyzer == true;
		}

		#endregion

		#region Sequencer

		/// <summary>
		/// The index of the sequence block the BERT's sequencer stands in; 0 when not connected.
		/// </summary>
		public int GetSequencerState()
		{
			return m_Bert?.SequencerState ?? 0;
		}

		/// <summary>
		/// The name of a sequence block; "" when the query fails or not connected.
		/// </summary>
		public string GetSequencerStateName(int state)
		{
			try
			{
				return m_Bert?.GetBlockName(state) ?? "";
			}
			catch (InvalidOperationException)
			{
				return "";
			}
		}

		/// <summary>
		/// Starts the sequences again.
		/// </summary>
		public void RestartSequencer()
		{
			m_Bert?.RestartSequencer();
			m_LsGenerator?.RestartSequencer();
		}

		/// <summary>
		/// Lets the BERT's sequencer leave its looping block for the next block.
		/// </summary>
		public void BreakSequencerLoop()
		{
			m_Bert?.BreakLoop();
		}

		#endregion

		#region Analyzer

		/// <summary>
		/// The error-ratio mode and the unit counted.
		/// </summary>
		public void GetErrorRatioMode(ref string mode, ref string unit)
		{
			mode = "BER";
			unit = "Bit";
		}

		/// <summary>
		/// Starts or stops the BER measurement.
		/// </summary>
		public void EnableBerMeasurement(bool enable)
		{
			m_Bert?.EnableBer(enable);
		}

		/// <summary>
		/// Sets the BER counters to zero.
		/// </summary>
		public void ResetBerMeasurement()
		{
			m_Bert?.ResetBer();
			m_LastMeasurement = new ErrorRatioMeasurementResult();
		}

		/// <summary>
		/// Inserts bit errors into the BERT's data.
		/// </summary>
		/// <param name="count">Number of errors.</param>
		/// <param name="b">Reserved.</param>
		public void InsertError(int count, bool b)
		{
			m_Bert?.InsertErrors(count);
		}

		/// <summary>
		/// The BER counters; the current ratio is that since the previous reading.
		/// </summary>
		public ErrorRatioMeasurementResult GetErrorRatioMeasurement()
		{
			BertSession bert = m_Bert;
			if (bert == null)
			{
				return new ErrorRatioMeasurementResult();
			}
			var result = new ErrorRatioMeasurementResult { ErrorCounter = bert.ErrorBits, ReceivedCounter = bert.ReceivedBits };
			long received = result.ReceivedCounter - m_LastMeasurement.ReceivedCounter;
			result.CurrentErrorRatio = received > 0 ? (double)(result.ErrorCounter - m_LastMeasurement.ErrorCounter) / received : 0;
			m_LastMeasurement = result;
			return result;
		}

		/// <summary>
		/// The state of the analyzer's input; clock loss when not connected.
		/// </summary>
		public AnalyzerState GetAnalyzerState()
		{
			BertSession bert = m_Bert;
			return bert == null ? AnalyzerState.ClockLoss : bert.InSync ? AnalyzerState.Normal : AnalyzerState.SyncLoss;
		}

		/// <summary>
		/// Aligns the analyzer to the incoming data, trying until it succeeds, the time-out passes or
		/// <paramref name="abortRequest"/> returns true.
		/// </summary>
		public void AutoAlign(TimeSpan timeOut, out bool didSucceed, out bool abortRequested, Func<bool> abortRequest)
		{
			didSucceed = abortRequested = false;
			BertSession bert = m_Bert;
			Stopwatch time = Stopwatch.StartNew();
			while (bert != null)
			{
				if (bert.AutoAlign())
				{
					didSucceed = true;
					return;
				}
				if (abortRequest != null && abortRequest())
				{
					abortRequested = true;
					return;
				}
				if (time.Elapsed >= timeOut)
				{
					return;
				}
				Thread.Sleep(100);
			}
		}

		#endregion

		private static IEnumerable<FrameGeneratorChannel> Channels(BertSession instrument, FrameGeneratorChannel channel)
		{
			return channel != FrameGeneratorChannel.DataAll
				? new[] { channel }
				: Enumerable.Range(0, instrument?.DataOutputCount ?? 4).Select(i => (FrameGeneratorChannel)i);
		}

		private static int OutputOf(FrameGeneratorChannel channel)
		{
			return channel == FrameGeneratorChannel.RefClock ? BertSession.ClockOutput : (int)channel;
		}

		private static OutputLevels GetLevels(BertSession instrument, FrameGeneratorChannel channel)
		{
			OutputState state = instrument.GetOutput(OutputOf(channel));
			var levels = new OutputLevels { Terminated = state.Terminated, HasTerminationVoltage = state.TerminationVoltage };
			levels.SetLevels(state.High, state.Low);
			return levels;
		}

		private static void SetLevels(BertSession instrument, LevelSetting[] settings, FrameGeneratorChannel channel, OutputLevels levels)
		{
			foreach (FrameGeneratorChannel single in Channels(instrument, channel))
			{
				instrument?.SetLevels(OutputOf(single), levels.SingleEndedHighLevel, levels.SingleEndedLowLevel, levels.Terminated, levels.HasTerminationVoltage);
				settings[LevelSetting.SlotOf(single)].Set(instrument != null ? GetLevels(instrument, single) : levels);
			}
		}

		// The stored levels of each output the instrument has.
		private static void SendLevels(BertSession instrument, LevelSetting[] settings)
		{
			if (instrument == null)
			{
				return;
			}
			foreach (FrameGeneratorChannel channel in Channels(instrument, FrameGeneratorChannel.DataAll).Concat(new[] { FrameGeneratorChannel.RefClock }))
			{
				SetLevels(instrument, settings, channel, settings[LevelSetting.SlotOf(channel)].Get());
			}
		}

		private static void EnableOutputs(BertSession instrument, bool enable)
		{
			if (instrument == null)
			{
				return;
			}
			instrument.EnableOutput(BertSession.ClockOutput, enable);
			for (int output = 0; output < instrument.DataOutputCount; output++)
			{
				instrument.EnableOutput(output, enable);
			}
		}
	}
}

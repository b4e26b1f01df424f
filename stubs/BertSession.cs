// Stand-in for the BERT instrument and its driver: an in-process M8020A-class bit-error-ratio tester
// (pattern generator with data outputs and a clock output, error detector, sequencer) or, opened as
// such, a low-speed generator (outputs and sequencer, no analyzer). It keeps what it is sent and
// answers from that state.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using Agilent.TMFramework.InstrumentDriverInterop;

namespace Stubs.Bert
{
	/// <summary>
	/// One block of a downloaded sequence.
	/// </summary>
	public class SequenceBlock
	{
		/// <summary>The block's name.</summary>
		public string Name;
		/// <summary>The pattern as '0'/'1' characters.</summary>
		public string Bits;
		/// <summary>How often the block plays when it does not loop.</summary>
		public int Repetitions;
		/// <summary>The block repeats until the sequencer loop is broken.</summary>
		public bool Loop;
	}

	/// <summary>
	/// Levels and enable of one output.
	/// </summary>
	public class OutputState
	{
		/// <summary>High level in V.</summary>
		public double High = 0.2;
		/// <summary>Low level in V.</summary>
		public double Low = -0.2;
		/// <summary>The output is terminated.</summary>
		public bool Terminated = true;
		/// <summary>The termination has a voltage.</summary>
		public bool TerminationVoltage = true;
		/// <summary>The output is on.</summary>
		public bool Enabled;
	}

	/// <summary>
	/// Clock sources of the pattern generator.
	/// </summary>
	public enum BertClockSource
	{
		/// <summary>Internal clock.</summary>
		Internal,
		/// <summary>External clock.</summary>
		External,
		/// <summary>External reference, phase-locked.</summary>
		PhaseLocked,
		/// <summary>External clock multiplier (needs one attached).</summary>
		Multiplier
	}

	/// <summary>
	/// A session to one instrument. Opening an address that is already open gives its session.
	/// </summary>
	public class BertSession
	{
		/// <summary>The output number of the clock output.</summary>
		public const int ClockOutput = -1;
		/// <summary>Level window in V.</summary>
		public const double MinLevel = -1.0, MaxLevel = 3.0;
		/// <summary>Amplitude range in V.</summary>
		public const double MinAmplitude = 0.05, MaxAmplitude = 1.2;
		/// <summary>Data-rate range in bit/s.</summary>
		public const double MinDataRate = 256e6, MaxDataRate = 16.2e9;
		/// <summary>Range of the jitter delay line in s.</summary>
		public const double DelayLineRange = 1e-9;

		private static readonly Dictionary<string, BertSession> s_Open = new Dictionary<string, BertSession>(StringComparer.OrdinalIgnoreCase);
		private static readonly Stopwatch s_Time = Stopwatch.StartNew();

		private readonly object m_Lock = new object();
		private readonly OutputState[] m_Outputs;
		private readonly Dictionary<string, double> m_Jitter = new Dictionary<string, double>();
		private List<SequenceBlock> m_Sequence;
		private bool m_BerRunning;
		private double m_ReceivedBits;
		private long m_ErrorBits;
		private double m_LastUpdate;

		private BertSession(string address, bool lowSpeedGenerator)
		{
			Address = address;
			Identity = lowSpeedGenerator ? "Stand-in,LSG,0002,1.0" : "Stand-in,M8020A,0001,1.0";
			HasAnalyzer = !lowSpeedGenerator;
			// the data outputs, then the clock output
			m_Outputs = Enumerable.Range(0, (lowSpeedGenerator ? 4 : 2) + 1).Select(i => new OutputState()).ToArray();
			Reset();
		}

		/// <summary>
		/// Opens the instrument at a VISA address; only this machine's instruments are found.
		/// </summary>
		/// <exception cref="COMException">ViErrorResourceNotFound: the host is not this machine.</exception>
		public static BertSession Open(string address, bool lowSpeedGenerator = false)
		{
			string[] parts = (address ?? "").Split(new[] { "::" }, StringSplitOptions.None);
			string host = parts.Length > 1 ? parts[1] : "";
			if (!host.Equals("localhost", StringComparison.OrdinalIgnoreCase) && host != "127.0.0.1")
			{
				throw new COMException("Resource not found: " + address, IviCConstants.ViErrorResourceNotFound);
			}
			lock (s_Open)
			{
				if (!s_Open.TryGetValue(address, out BertSession session))
				{
					session = s_Open[address] = new BertSession(address, lowSpeedGenerator);
				}
				return session;
			}
		}

		/// <summary>The VISA address.</summary>
		public string Address { get; }
		/// <summary>Maker, model, serial number, firmware.</summary>
		public string Identity { get; }
		/// <summary>The model, from the identity.</summary>
		public string Model { get { return Identity.Split(',')[1]; } }
		/// <summary>The instrument has an error detector.</summary>
		public bool HasAnalyzer { get; }
		/// <summary>Number of data outputs.</summary>
		public int DataOutputCount { get { return m_Outputs.Length - 1; } }
		/// <summary>The instrument has a clock output.</summary>
		public bool HasClockOutput { get { return true; } }
		/// <summary>Common-mode and differential interference, also both at once (error detector's instrument only).</summary>
		public bool HasInterference { get { return HasAnalyzer; } }
		/// <summary>The clock sources it can use: no clock multiplier is attached.</summary>
		public IList<BertClockSource> ClockSources { get; } = new[] { BertClockSource.Internal, BertClockSource.External, BertClockSource.PhaseLocked };
		/// <summary>The analyzer's equalization settings.</summary>
		public IList<string> AnalyzerEqualizations { get { return HasAnalyzer ? new[] { "Off", "CTLE 3 dB", "CTLE 6 dB" } : new string[0]; } }

		/// <summary>Outputs on or off as a whole.</summary>
		public bool OutputsOn { get; private set; }
		/// <summary>Data rate in bit/s.</summary>
		public double DataRate { get; private set; }
		/// <summary>Data-rate deviation in ppm.</summary>
		public double DataRateDeviation { get; private set; }
		/// <summary>The reference clock in Hz the data rate is locked to: the data rate divided by a whole number.</summary>
		public double ReferenceClock { get; private set; }
		/// <summary>Clock source.</summary>
		public BertClockSource ClockSource { get; private set; }
		/// <summary>Pre-shoot and de-emphasis of the data outputs in dB.</summary>
		public (double PreShoot, double DeEmphasis) Equalization { get; private set; }
		/// <summary>The analyzer's clock recovery.</summary>
		public (bool On, bool Custom, double LoopBandwidth, double Peaking, int Loop, double TransitionDensity, bool TrackSsc, double SscDeviation) ClockRecovery { get; private set; }
		/// <summary>The analyzer follows the system clock, else its symbol rate in Bd.</summary>
		public (bool FollowSystemClock, double SymbolRate) AnalyzerClock { get; private set; }
		/// <summary>Analyzer equalization.</summary>
		public string AnalyzerEqualization { get; private set; }
		/// <summary>Common-mode interference (mV, MHz).</summary>
		public (bool Enabled, double Amplitude, double Frequency) CommonModeInterference { get; private set; }
		/// <summary>Differential interference (mV, MHz).</summary>
		public (bool Enabled, double Amplitude, double Frequency) DifferentialInterference { get; private set; }

		/// <summary>Closes the session; the next Open starts afresh.</summary>
		public void Close()
		{
			lock (s_Open)
			{
				s_Open.Remove(Address);
			}
		}

		/// <summary>Power-on state: outputs off (the overall switch on), no jitter, measurement stopped.</summary>
		public void Reset()
		{
			Change(() =>
			{
				foreach (OutputState output in m_Outputs)
				{
					output.Enabled = false;
				}
				OutputsOn = true;
				m_Jitter.Clear();
				m_BerRunning = false;
				m_ReceivedBits = m_ErrorBits = 0;
				DataRate = 8e9;
				ReferenceClock = 100e6;
			});
		}

		/// <summary>Returns when every operation sent before has finished.</summary>
		public void WaitOperationComplete()
		{
			lock (m_Lock)
			{
			}
		}

		/// <summary>A copy of an output's state (<see cref="ClockOutput"/> for the clock).</summary>
		public OutputState GetOutput(int output)
		{
			lock (m_Lock)
			{
				OutputState state = Output(output);
				return new OutputState { High = state.High, Low = state.Low, Terminated = state.Terminated, TerminationVoltage = state.TerminationVoltage, Enabled = state.Enabled };
			}
		}

		/// <summary>Sets an output's levels, clamped to the level window and the amplitude range around their middle.</summary>
		public void SetLevels(int output, double high, double low, bool terminated, bool terminationVoltage)
		{
			Change(() =>
			{
				OutputState state = Output(output);
				double offset = Clamp((high + low) / 2, MinLevel + MinAmplitude / 2, MaxLevel - MinAmplitude / 2);
				double amplitude = Clamp(high - low, MinAmplitude, Math.Min(MaxAmplitude, 2 * Math.Min(offset - MinLevel, MaxLevel - offset)));
				state.High = offset + amplitude / 2;
				state.Low = offset - amplitude / 2;
				state.Terminated = terminated;
				state.TerminationVoltage = terminationVoltage;
			});
		}

		/// <summary>Switches one output.</summary>
		public void EnableOutput(int output, bool enable)
		{
			Change(() => Output(output).Enabled = enable);
		}

		/// <summary>Switches the outputs as a whole.</summary>
		public void SetOutputsOn(bool on)
		{
			Change(() => OutputsOn = on);
		}

		/// <summary>Sets the equalization of the data outputs.</summary>
		public void SetEqualization(double preShoot, double deEmphasis)
		{
			Change(() => Equalization = (preShoot, deEmphasis));
		}

		/// <summary>Sets the clock; the data rate is clamped to its range.</summary>
		/// <exception cref="ArgumentException">The clock source is not available.</exception>
		/// <exception cref="InvalidOperationException">The jitter set does not fit the delay line at this rate.</exception>
		public void SetTiming(double dataRate, double deviationPpm, BertClockSource source, double referenceClock)
		{
			Change(() =>
			{
				if (!ClockSources.Contains(source))
				{
					throw new ArgumentException("Clock source " + source + " is not available.");
				}
				double rate = Clamp(dataRate, MinDataRate, MaxDataRate);
				CheckDelayLine(m_Jitter, rate);
				DataRate = rate;
				DataRateDeviation = deviationPpm;
				ClockSource = source;
				ReferenceClock = referenceClock > 0 ? rate / Math.Max(1, Math.Round(rate / referenceClock)) : 0;
			});
		}

		/// <summary>Sets the analyzer's clock recovery.</summary>
		public void SetClockRecovery(bool on, bool custom, double loopBandwidth, double peaking, int loop, double transitionDensity, bool trackSsc, double sscDeviation)
		{
			Change(() => ClockRecovery = (on, custom, loopBandwidth, peaking, loop, transitionDensity, trackSsc, sscDeviation));
		}

		/// <summary>Sets whether the analyzer follows the system clock, else its symbol rate.</summary>
		public void SetAnalyzerClock(bool followSystemClock, double symbolRate)
		{
			Change(() => AnalyzerClock = (followSystemClock, symbolRate));
		}

		/// <summary>Sets the analyzer's equalization, one of <see cref="AnalyzerEqualizations"/>.</summary>
		public void SetAnalyzerEqualization(string equalization)
		{
			if (!AnalyzerEqualizations.Contains(equalization))
			{
				throw new ArgumentException("Analyzer equalization '" + equalization + "' is not available.");
			}
			Change(() => AnalyzerEqualization = equalization);
		}

		/// <summary>Sets a jitter source; the amplitude is in UI.</summary>
		/// <exception cref="InvalidOperationException">The jitter does not fit the delay line at the data rate.</exception>
		public void SetJitter(string name, bool enabled, double amplitude, double frequency)
		{
			Change(() =>
			{
				var jitter = new Dictionary<string, double>(m_Jitter);
				jitter[name] = enabled && name != "SSC" ? amplitude : 0;
				CheckDelayLine(jitter, DataRate);
				m_Jitter[name] = jitter[name];
			});
		}

		/// <summary>Sets common-mode or differential interference (mV, MHz).</summary>
		public void SetInterference(bool commonMode, bool enabled, double amplitude, double frequency)
		{
			if (!HasInterference)
			{
				throw new InvalidOperationException("The instrument has no interference source.");
			}
			Change(() =>
			{
				if (commonMode)
					CommonModeInterference = (enabled, amplitude, frequency);
				else
					DifferentialInterference = (enabled, amplitude, frequency);
			});
		}

		/// <summary>Loads a sequence; the sequencer stands in its first looping block, or plays through to the last.</summary>
		public void DownloadSequence(IList<SequenceBlock> blocks)
		{
			Change(() =>
			{
				m_Sequence = blocks.Select(b => new SequenceBlock { Name = b.Name, Bits = b.Bits, Repetitions = b.Repetitions, Loop = b.Loop }).ToList();
				RestartSequencerCore();
			});
		}

		/// <summary>The index of the block the sequencer stands in; 0 without a sequence.</summary>
		public int SequencerState { get; private set; }

		/// <summary>The name of a block of the sequence.</summary>
		/// <exception cref="InvalidOperationException">No sequence, or no such block.</exception>
		public string GetBlockName(int index)
		{
			lock (m_Lock)
			{
				if (m_Sequence == null || index < 0 || index >= m_Sequence.Count)
				{
					throw new InvalidOperationException("No sequence block " + index + ".");
				}
				return m_Sequence[index].Name;
			}
		}

		/// <summary>Starts the sequence again.</summary>
		public void RestartSequencer()
		{
			Change(RestartSequencerCore);
		}

		/// <summary>Leaves the looping block for the next block.</summary>
		public void BreakLoop()
		{
			Change(() =>
			{
				if (m_Sequence != null && m_Sequence[SequencerState].Loop)
				{
					SequencerState = Math.Min(SequencerState + 1, m_Sequence.Count - 1);
				}
			});
		}

		/// <summary>The analyzer is in sync: a sequence is loaded and the first data output delivers it.</summary>
		public bool InSync
		{
			get { lock (m_Lock) return IsInSync(); }
		}

		/// <summary>Starts or stops counting.</summary>
		public void EnableBer(bool enable)
		{
			Change(() => m_BerRunning = enable);
		}

		/// <summary>Sets the counters to zero.</summary>
		public void ResetBer()
		{
			Change(() => m_ReceivedBits = m_ErrorBits = 0);
		}

		/// <summary>Inserts bit errors into the data; the analyzer counts them while it measures in sync.</summary>
		public void InsertErrors(int count)
		{
			Change(() =>
			{
				if (m_BerRunning && IsInSync())
				{
					m_ErrorBits += count;
				}
			});
		}

		/// <summary>Bits compared since the last reset.</summary>
		public long ReceivedBits
		{
			get { lock (m_Lock) { Accumulate(); return (long)m_ReceivedBits; } }
		}

		/// <summary>Bit errors since the last reset.</summary>
		public long ErrorBits
		{
			get { lock (m_Lock) return m_ErrorBits; }
		}

		/// <summary>Aligns the analyzer's sampling point; succeeds when it is in sync.</summary>
		public bool AutoAlign()
		{
			return InSync;
		}

		private OutputState Output(int output)
		{
			if (output != ClockOutput && (output < 0 || output >= DataOutputCount))
			{
				throw new ArgumentOutOfRangeException(nameof(output), "The instrument has no data output " + output + ".");
			}
			return m_Outputs[output == ClockOutput ? DataOutputCount : output];
		}

		private bool IsInSync()
		{
			return HasAnalyzer && m_Sequence != null && OutputsOn && m_Outputs[0].Enabled;
		}

		private void RestartSequencerCore()
		{
			int loop = m_Sequence?.FindIndex(b => b.Loop) ?? 0;
			SequencerState = loop >= 0 ? loop : m_Sequence.Count - 1;
		}

		// Counts the bits received up to now at the rate and sync state that held since the last change.
		private void Accumulate()
		{
			double now = s_Time.Elapsed.TotalSeconds;
			if (m_BerRunning && IsInSync())
			{
				m_ReceivedBits += DataRate * (1 + DataRateDeviation * 1e-6) * (now - m_LastUpdate);
			}
			m_LastUpdate = now;
		}

		private void Change(Action change)
		{
			lock (m_Lock)
			{
				Accumulate();
				change();
			}
		}

		private static void CheckDelayLine(Dictionary<string, double> jitter, double dataRate)
		{
			if (jitter.Values.Sum() / dataRate > DelayLineRange)
			{
				throw new InvalidOperationException("Jitter settings exceed limit of delay line at " + dataRate + " bit/s.");
			}
		}

		private static double Clamp(double value, double min, double max)
		{
			return Math.Max(min, Math.Min(max, value));
		}
	}
}

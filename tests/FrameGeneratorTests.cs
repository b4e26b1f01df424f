/*
 * Exercises the frame generator against the in-process instrument session from Stubs.Bert:
 * connecting and host checks, output levels, timing and jitter, settings files, error counting,
 * sequencer stepping, auto-align and interference. xUnit makes a new class instance for each test,
 * so every test gets a fresh generator that the constructor points at Address and whose
 * DisplayRequest payloads are collected in m_Raised. Tests read the last announced value of a key
 * through Raised, Dispose disconnects afterwards, and ConnectAndPlay writes a known sequence
 * straight into the session.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using Agilent.TMFramework.InstrumentDriverInterop;
using Stubs.Bert;
using TelbeRen.ValiFrame.Base;
using TelbeRen.ValiFrame.Instruments;
using Xunit;
using Key = TelbeRen.ValiFrame.Instruments.FrameGeneratorParameter;

namespace Tests
{
	public class FrameGeneratorTests : IDisposable
	{
		/// <summary>
		/// Used both in the generator's connection info and in BertSession.Open in ConnectAndPlay,
		/// so both address the same session.
		/// </summary>
		private const string Address = "TCPIP0::localhost::hislip7::INSTR";
		/// <summary>
		/// A second address for the low-speed generator, used where a test connects both
		/// instruments.
		/// </summary>
		private const string LsGenAddress = "TCPIP0::localhost::hislip8::INSTR";
		private readonly FrameGenerator m_Generator = new FrameGenerator();
		/// <summary>
		/// Every DisplayRequest payload in the order raised; Raised searches it from the end.
		/// </summary>
		private readonly List<FrameGeneratorParameters> m_Raised = new List<FrameGeneratorParameters>();

		public FrameGeneratorTests()
		{
			m_Generator.ConnectionInfo = new GenericSystemConnectionInfo { BertAddress = Address };
			m_Generator.DisplayRequest += parameters => m_Raised.Add(parameters);
		}

		public void Dispose()
		{
			m_Generator.Disconnect();
		}

		/// <summary>
		/// Picks the most recent payload that holds the key and returns its value, or null when
		/// none did, so later payloads without that key do not hide an earlier announcement.
		/// </summary>
		private string Raised(Key key)
		{
			return m_Raised.LastOrDefault(parameters => parameters.ContainsKey(key))?[key];
		}

		/// <summary>
		/// Connects, then downloads three blocks directly into the session and enables the outputs,
		/// giving the analyzer a pattern to sync on. Blocks 0 and 2 loop and block 1 repeats twice;
		/// the sequencer test relies on the order Idle, Train, Data.
		/// </summary>
		private void ConnectAndPlay()
		{
			m_Generator.Connect();
			BertSession.Open(Address).DownloadSequence(new[]
			{
				new SequenceBlock { Name = "Idle", Bits = "0101", Repetitions = 1, Loop = true },
				new SequenceBlock { Name = "Train", Bits = "0011", Repetitions = 2 },
				new SequenceBlock { Name = "Data", Bits = "1100", Repetitions = 1, Loop = true }
			});
			m_Generator.EnableOutputs(true);
		}

		[Fact]
		public void ConnectsToTheInstrumentsAndAnnouncesConnectionAndDisconnection()
		{
			// Only the low-speed address is set here, yet two instrument names are expected, so
			// the main instrument comes from whatever BertAddress the connection info starts with.
			m_Generator.ConnectionInfo = new GenericSystemConnectionInfo { LowSpeedGeneratorAddress = LsGenAddress };
			m_Generator.Connect();

			Assert.Equal("True", Raised(Key.ConnectionStatus));
			Assert.Equal(new[] { "M8020A", "LSG" }, m_Generator.InstrumentNames);
			Assert.Equal("LSG", m_Generator.LowSpeedGeneratorName);
			Assert.True(m_Generator.GeneratorIsM8000 && m_Generator.GeneratorIsM8020A && !m_Generator.GeneratorIsM8040A);
			// Compares four values in one array: data output count and clock output of the main
			// instrument, then of the low-speed generator.
			Assert.Equal(new object[] { 2, true, 4, true }, new object[] { m_Generator.DataOutputCount, m_Generator.HasClockOutput, m_Generator.LsGenDataOutputCount, m_Generator.LsGenHasClockOutput });

			m_Generator.Disconnect();

			// Disconnection is announced under the Connected key, whereas connection was checked
			// under ConnectionStatus.
			Assert.Equal("False", Raised(Key.Connected));
			Assert.Empty(m_Generator.InstrumentNames);
			Assert.Equal(0, m_Generator.DataOutputCount);
		}

		[Theory]
		[InlineData("TCPIP0::bert.example::hislip0::INSTR", "")]
		[InlineData(Address, "TCPIP0::lsgen.example::hislip0::INSTR")]
		public void RefusesAnInstrumentOnAnotherHost(string bertAddress, string lsGenAddress)
		{
			m_Generator.ConnectionInfo = new GenericSystemConnectionInfo { BertAddress = bertAddress, LowSpeedGeneratorAddress = lsGenAddress };

			// Connecting to a host other than the local one must fail with a COM error carrying
			// the resource-not-found code, leave the generator disconnected and announce nothing.
			var exception = Assert.Throws<COMException>(() => m_Generator.Connect());

			Assert.Equal(IviCConstants.ViErrorResourceNotFound, exception.ErrorCode);
			Assert.False(m_Generator.Connected);
			Assert.Null(Raised(Key.ConnectionStatus));
		}

		[Theory]
		[InlineData(FrameGeneratorChannel.RefClock, Key.OutputDataAVoltageHigh)]
		[InlineData(FrameGeneratorChannel.Data0, Key.OutputDataAVoltageLow)]
		[InlineData(FrameGeneratorChannel.Data1, Key.OutputDataBVoltageHigh)]
		public void SetsLevelsWithinTheInstrumentsLimitsAndReportsTheChannel(FrameGeneratorChannel channel, Key key)
		{
			m_Generator.Connect();
			var levels = new OutputLevels { Terminated = true };
			// A 2.0 V high and -0.5 V low are requested; the assertion below expects them stored
			// as 1.35 and 0.15.
			levels.SetLevels(2.0, -0.5);

			m_Generator.SetLevels(channel, levels, true);
			// The levels are read after Disconnect, so the expected values must survive
			// disconnection.
			m_Generator.Disconnect();

			OutputLevels stored = m_Generator.GetLevels(channel);
			// Rounding to nine places removes floating-point residue before the exact comparison.
			Assert.Equal(new[] { 1.35, 0.15 }, new[] { stored.SingleEndedHighLevel, stored.SingleEndedLowLevel }.Select(v => Math.Round(v, 9)));
			// Each InlineData pair names the key under which that channel is announced.
			Assert.Equal(channel.ToString(), Raised(key));
		}

		[Fact]
		public void SettingsMadeWhileDisconnectedReachTheInstrumentsOnInitialize()
		{
			var levels = new OutputLevels();
			levels.SetLevels(0.3, -0.1);
			m_Generator.SetLevels(FrameGeneratorChannel.Data1, levels, true);
			// Made while disconnected: 20e9 is requested and the outputs are switched off before
			// any instrument is there.
			m_Generator.SetDataRate(20e9, 0, false, 100e6, FrameGeneratorClockSource.FRAME_GENERATOR_CLOCK_INTERNAL, 1, 1, true, M8000ClkMultLoopBandwidthE.LOW);
			m_Generator.SetOverallOutputState(false);
			m_Generator.Connect();
			// Connect alone still reports the defaults, 8e9 and outputs on, so the settings made
			// earlier are held back at this point.
			Assert.Equal(new object[] { 8e9, true }, new object[] { m_Generator.GetDataRate(), m_Generator.GetOverallOutputState() });

			// InitializeInstruments pushes the held settings: outputs turn off, Data1 high becomes
			// 0.3 V and the 20e9 request ends at BertSession.MaxDataRate, which is also the
			// announced rate.
			m_Generator.InitializeInstruments(true);

			Assert.False(m_Generator.GetOverallOutputState());

			Assert.Equal(0.3, m_Generator.GetLevels(FrameGeneratorChannel.Data1).SingleEndedHighLevel, 9);
			Assert.Equal(BertSession.MaxDataRate, m_Generator.GetDataRate());
			Assert.Equal(BertSession.MaxDataRate.ToString(), Raised(Key.GENERATOR_DATA_RATE));
		}

		[Fact]
		public void TimingLocksTheReferenceClockAndRefusesJitterBeyondTheDelayLine()
		{
			m_Generator.Connect();

			// 5e9 in the external phase-locked mode with a 120 MHz reference; the expected
			// adjusted reference is 5e9 / 42, about 119.05 MHz, given in MHz by the property and
			// in Hz by the announcement.
			m_Generator.SetDataRate(5e9, 10, false, 120e6, FrameGeneratorClockSource.FRAME_GENERATOR_CLOCK_EXTERNAL_PHASE_LOCKED_TO_INTERNAL, 1, 1, true, M8000ClkMultLoopBandwidthE.HIGH);

			Assert.Equal(5e9 / 42 / 1e6, m_Generator.ReferenceClockAdjusted);
			Assert.Equal((5e9 / 42).ToString(), Raised(Key.GENERATOR_REF_CLOCK_ACTUAL));
			Assert.Equal("FRAME_GENERATOR_CLOCK_EXTERNAL_PHASE_LOCKED_TO_INTERNAL", Raised(Key.GENERATOR_CLOCK_SOURCE));

			// The list is changed locally and only takes effect when passed to SetJitterSources,
			// which then announces SjOn.
			var sources = m_Generator.GetJitterSourcesCopy().ToList();
			sources.Single(s => s.Name == "SJ").Enabled = true;
			sources.Single(s => s.Name == "SJ").Amplitude = 4;
			m_Generator.SetJitterSources(sources);
			Assert.Equal("True", Raised(Key.SjOn));

			// With SJ at amplitude 4 the drop to 1e9 must be refused, and DataRate staying 5e9
			// shows the failed call changed nothing.
			var exception = Assert.Throws<InvalidOperationException>(() => m_Generator.SetDataRate(1e9, 0, false, 100e6, FrameGeneratorClockSource.FRAME_GENERATOR_CLOCK_INTERNAL, 1, 1, true, M8000ClkMultLoopBandwidthE.LOW));
			Assert.Contains("exceed limit of delay line", exception.Message);
			Assert.Equal(5e9, m_Generator.DataRate);
		}

		[Fact]
		public void SavesAndLoadsTheSettingsWithTheModulesOwn()
		{
			// A module-owned parameter added to the generator's settings must be saved and loaded
			// along with them.
			var moduleSetting = new VFParameter<string>("Module Script", "");
			m_Generator.AddSettings(moduleSetting);
			m_Generator.UseSequencer = true;
			m_Generator.SetDataRate(10e9, 0, false, 100e6, FrameGeneratorClockSource.FRAME_GENERATOR_CLOCK_INTERNAL, 1, 1, true, M8000ClkMultLoopBandwidthE.LOW);
			// Mixed CRLF and LF line ends check that the value round-trips through the file
			// unchanged.
			moduleSetting.Value = "A: 01\r\nB: 10\n";
			string file = Path.GetTempFileName();
			try
			{
				m_Generator.SaveSettings(file);
				// Resets the rate to 8e9 and the added setting to empty, so the values checked
				// after loading can only come from the file.
				m_Generator.RestoreDefaultSettings();
				Assert.Equal(new object[] { 8e9, "" }, new object[] { m_Generator.DataRate, moduleSetting.Value });
				// Cleared so Raised only sees what LoadSettings announces.
				m_Raised.Clear();

				m_Generator.LoadSettings(file);

				Assert.Equal(new object[] { 10e9, "A: 01\r\nB: 10\n" }, new object[] { m_Generator.DataRate, moduleSetting.Value });
				Assert.Equal(10e9.ToString(), Raised(Key.DataRate));
				Assert.True(m_Generator.UseSequencer);
			}
			finally
			{
				File.Delete(file);
			}
		}

		/// <summary>
		/// Three rejects: text that is not XML, a wrong root element, and a right root with an
		/// unparsable rate; each must throw and leave the default 8e9 rate.
		/// </summary>
		[Theory]
		[InlineData("not a settings file")]
		[InlineData("<Other><Parameter Name=\"Data Rate\">1</Parameter></Other>")]
		[InlineData("<FrameGeneratorSettings><List Name=\"Timing\"><Parameter Name=\"Data Rate\">fast</Parameter></List></FrameGeneratorSettings>")]
		public void RefusesAFileThatIsNoSettingsFile(string content)
		{
			string file = Path.GetTempFileName();
			try
			{
				File.WriteAllText(file, content);

				Assert.ThrowsAny<Exception>(() => m_Generator.LoadSettings(file));
				Assert.Equal(8e9, m_Generator.DataRate);
			}
			finally
			{
				File.Delete(file);
			}
		}

		[Fact]
		public void CountsReceivedBitsAndInsertedErrorsWhileInSync()
		{
			ConnectAndPlay();
			m_Generator.EnableBerMeasurement(true);
			m_Generator.ResetBerMeasurement();
			// The reset and short sleep let received bits accumulate before errors are inserted.
			Thread.Sleep(50);

			m_Generator.InsertError(1, false);
			m_Generator.InsertError(1, false);
			ErrorRatioMeasurementResult result = m_Generator.GetErrorRatioMeasurement();

			Assert.Equal(AnalyzerState.Normal, m_Generator.GetAnalyzerState());
			Assert.Equal(2, result.ErrorCounter);
			// The range is wide because the count grows with elapsed time; the ratio must be
			// exactly 2 errors over the received count.
			Assert.InRange(result.ReceivedCounter, 300000000L, 80000000000L);
			Assert.Equal(2.0 / result.ReceivedCounter, result.CurrentErrorRatio);

			// Switching the outputs off is expected to lose sync: the received count freezes and
			// the error inserted meanwhile is not counted, so ErrorCounter stays 2.
			m_Generator.SetOverallOutputState(false);
			long received = m_Generator.GetErrorRatioMeasurement().ReceivedCounter;
			Thread.Sleep(20);
			m_Generator.InsertError(1, false);

			Assert.Equal(AnalyzerState.SyncLoss, m_Generator.GetAnalyzerState());
			Assert.Equal(received, m_Generator.GetErrorRatioMeasurement().ReceivedCounter);
			Assert.Equal(2, m_Generator.GetErrorRatioMeasurement().ErrorCounter);
		}

		[Fact]
		public void BreakingTheLoopMovesTheSequencerToTheNextBlock()
		{
			m_Generator.Connect();
			// Before any sequence is downloaded the current state's name is empty.
			Assert.Equal("", m_Generator.GetSequencerStateName(m_Generator.GetSequencerState()));
			// ConnectAndPlay calls Connect again on an already connected generator, which must be
			// accepted.
			ConnectAndPlay();
			Assert.Equal("Idle", m_Generator.GetSequencerStateName(m_Generator.GetSequencerState()));

			m_Generator.BreakSequencerLoop();

			// Breaking Idle's loop moves to index 1, Train; RestartSequencer then returns to index
			// 0, Idle.
			Assert.Equal(1, m_Generator.GetSequencerState());
			Assert.Equal("Train", m_Generator.GetSequencerStateName(1));
			m_Generator.RestartSequencer();
			Assert.Equal("Idle", m_Generator.GetSequencerStateName(m_Generator.GetSequencerState()));
		}

		[Fact]
		public void AutoAlignSucceedsInSyncAndOtherwiseEndsAtTheTimeOutOrTheAbort()
		{
			m_Generator.Connect();
			// Without a pattern there is no sync: the 200 ms wait ends neither succeeded nor
			// aborted, and an abort callback returning true ends the three-minute wait at once as
			// aborted.
			m_Generator.AutoAlign(TimeSpan.FromMilliseconds(200), out bool succeeded, out bool aborted, () => false);
			Assert.Equal(new[] { false, false }, new[] { succeeded, aborted });
			m_Generator.AutoAlign(TimeSpan.FromMinutes(3), out succeeded, out aborted, () => true);
			Assert.Equal(new[] { false, true }, new[] { succeeded, aborted });

			ConnectAndPlay();
			// The same aborting callback now gives success, so sync is checked before the abort
			// callback.
			m_Generator.AutoAlign(TimeSpan.FromMinutes(3), out succeeded, out aborted, () => true);

			Assert.Equal(new[] { true, false }, new[] { succeeded, aborted });
		}

		[Fact]
		public void InterferenceFollowsTheInstrumentsCapabilities()
		{
			// Before Connect no common-mode capability is reported.
			Assert.False(m_Generator.GetInterferenceCaps().CommonMode);
			m_Generator.Connect();
			FrameGenerator.InterferenceCapabilities caps = m_Generator.GetInterferenceCaps();
			Assert.True(caps.CommonMode && caps.DifferentialMode && caps.Simultaneous);

			// Only the 200 argument is checked, announced as the common interference frequency.
			m_Generator.SetCmInterference(true, 50, 200, true);

			Assert.True(m_Generator.CommonInterferenceEnabled);
			Assert.Equal("True", Raised(Key.CommonInterference));
			Assert.Equal("200", Raised(Key.CommonInterferenceFrequency));
		}

		[Fact]
		public void CustomParametersAreStoredAndEchoedBeforeReturning()
		{
			// Expert mode on, so the following 10e9 rate is taken.
			m_Generator.DisplayCustomParameters(new FrameGeneratorParameters(Key.ExpertMode, true.ToString()));
			m_Generator.SetDataRate(10e9, 0, false, 100e6, FrameGeneratorClockSource.FRAME_GENERATOR_CLOCK_INTERNAL, 1, 1, true, M8000ClkMultLoopBandwidthE.LOW);
			m_Raised.Clear();

			// Switching expert mode off brings DataRate back to 8e9 and announces it, and both
			// keys sent come back, ExpertMode under the EXPERT_MODE key.
			m_Generator.DisplayCustomParameters(new FrameGeneratorParameters(Key.ExpertMode, false.ToString(), Key.GuiInitialized, ""));

			Assert.Equal("False", Raised(Key.EXPERT_MODE));
			Assert.Equal("", Raised(Key.GuiInitialized));
			Assert.Equal(8e9, m_Generator.DataRate);
			Assert.Equal(8e9.ToString(), Raised(Key.GENERATOR_DATA_RATE));
		}
	}
}

/*
 * Checks the plaintext frame script from parsing through to instrument download. The shared Script
 * mixes comment lines, blank lines, LF and CRLF endings, hex and binary patterns, a repetition
 * count and a loop, so one input covers each parser path. The tests parse it into a pattern
 * sequence, write it back as a tab-separated sequence script, show scripts in the viewer, and
 * download it to two connected instruments that write pattern files and let the sequencer leave
 * its loop.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Stubs.Bert;
using TelbeRen.ValiFrame.Base;
using TelbeRen.ValiFrame.Instruments;
using TelbeRen.ValiFrame.UserInterface;
using Xunit;

namespace Tests
{
	public class ScriptTests
	{
		/// <summary>
		/// Expected blocks: SYNC, 0xA5 twice with a trailing comment; IDLE, bits 0101 looping;
		/// DATA, 0x0f once, which shows lowercase hex is accepted.
		/// </summary>
		private const string Script = "# generic script\nSYNC: 0xA5 x2  # twice\r\nIDLE: 0101 loop\n\nDATA: 0x0f\n";

		/// <summary>
		/// Kept as a constant so the low-speed generator's session can be reopened after the
		/// download.
		/// </summary>
		private const string LsGenAddress = "TCPIP0::localhost::hislip3::INSTR";

		[Fact]
		public void DownloadsEachInstrumentsSequenceAndWritesItsPatternFiles()
		{
			var standard = KnownStandards.GetFromCommandLineSwitches(new[] { "gui.exe", "-standard=Generic" });
			Assert.True(new VFComponentLoader().Load(standard.Value.DllFileName, out VFComponent component));
			var module = (IApplicationControl)component.CreateInstance();
			FrameGenerator generator = module.Init();
			((UserControl)module).Controls.Find("ScriptTextBox", true)[0].Text = Script;
			generator.ConnectionInfo = new GenericSystemConnectionInfo { BertAddress = "TCPIP0::localhost::hislip0::INSTR", LowSpeedGeneratorAddress = LsGenAddress };
			var raised = new List<FrameGeneratorParameters>();
			// Collects every DisplayRequest, so the test can check that one of them carried an
			// empty ReceivedFrames value.
			generator.DisplayRequest += parameters => raised.Add(parameters);
			string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
			generator.Connect();
			try
			{
				// Scripts are read from the module, turned into sequences, then downloaded with
				// pattern files written to folder, and only after that is the sequencer queried.
				generator.PreProcessScripts(module);
				generator.GeneratePatternSequences();
				generator.DownloadSequences(folder);
				// Before the break the sequencer sits in the looping IDLE block. Breaking the loop
				// moves it on to DATA, the next block.
				string before = generator.GetSequencerStateName(generator.GetSequencerState());
				generator.BreakSequencerLoop();

				Assert.Equal("IDLE DATA", before + " " + generator.GetSequencerStateName(generator.GetSequencerState()));
				// Index 2 is the third block, DATA, counted from 0 as in the written sequence
				// script.
				Assert.Equal("DATA", BertSession.Open(LsGenAddress, true).GetBlockName(2));
				// Ordinal sorting keeps the expected order independent of culture. Each of the two
				// instruments gets one file per block, named with its own prefix.
				Assert.Equal(new[] { "LSG_DATA.txt", "LSG_IDLE.txt", "LSG_SYNC.txt", "M8020A_DATA.txt", "M8020A_IDLE.txt", "M8020A_SYNC.txt" },
					Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(name => name, System.StringComparer.Ordinal));
				// 0xA5 is written as its eight bits, with no separators and no line end.
				Assert.Equal("10100101", File.ReadAllText(Path.Combine(folder, "M8020A_SYNC.txt")));
				Assert.Contains(raised, parameters => parameters.TryGetValue(FrameGeneratorParameter.ReceivedFrames, out string value) && value == "");
			}
			finally
			{
				generator.Disconnect();
				Directory.Delete(folder, true);
			}
		}

		[Fact]
		public void ParsesBlocksOfHexAndBinaryPatterns()
		{
			PatternSequence sequence = new FrameGenerator().GeneratePatternSequence(Script);

			// Binary keeps its digits and length, so 0101 stays four bits, while hex gives four
			// bits per digit. Repetitions default to 1 and x2 sets 2. Loop keeps the count at 1
			// and sets Loop to true.
			Assert.Equal(new[] { "SYNC 10100101 2 False", "IDLE 0101 1 True", "DATA 00001111 1 False" },
				sequence.Blocks.Select(b => b.Name + " " + b.Bits + " " + b.Repetitions + " " + b.Loop));
		}

		[Theory]
		[InlineData("A: 0101\nB 0101", "line 2: ")]
		[InlineData("A: 0121", "line 1: ")]
		[InlineData("A: 0x\n", "line 1: ")]
		[InlineData("A: 01 x0", "line 1: ")]
		[InlineData("A: 01 loop x2", "line 1: ")]
		[InlineData("A: 01 x99999999999", "line 1: ")]
		[InlineData("", "line 1: ")]
		[InlineData("# no block\n\n", "line 3: ")]
		public void RefusesBadLinesAndEmptyScriptsNamingTheLine(string script, string line)
		{
			var exception = Assert.Throws<PlaintextScriptException>(() => new FrameGenerator().GeneratePatternSequence(script));

			// Only the line prefix is checked, not the wording of the message.
			Assert.StartsWith(line, exception.Plaintext);
		}

		[Theory]
		[InlineData(false, "sequence\n0\tSYNC\t8\t2\t10100101\n1\tIDLE\t4\tloop\t0101\n2\tDATA\t8\t1\t00001111\nend\n")]
		[InlineData(true, "sequence\n0\tSYNC\t8\t2\t10100101\nend\nsequence\n1\tIDLE\t4\tloop\t0101\nend\nsequence\n2\tDATA\t8\t1\t00001111\nend\n")]
		public void WritesTheSequenceBackAsPostProcessedScript(bool separate, string blocks)
		{
			// EnforceSeparateSequences wraps each block in its own sequence/end pair instead of
			// one pair around all blocks.
			var maker = new SequenceScriptMaker { EnforceSeparateSequences = separate };

			string script = maker.GenerateSequenceScript(new FrameGenerator().GeneratePatternSequence(Script));

			// The header line is written once whether or not the sequences are separate.
			Assert.Equal("# index\tname\tlength\trepetition\tpattern\n" + blocks, script);
		}

		[Fact]
		public void ViewerShowsEachScriptReadOnlyOnATabNamedByInstrument()
		{
			// Tabs take their names from InstrumentNames by position, matched to the scripts
			// passed to ViewScript.
			var viewer = new PatternEditorForm(new FrameGenerator()) { InstrumentNames = new[] { "BERT", "LS" } };
			string[] tabs = null;
			// The assert after ViewScript needs this handler to have run, so the viewer is shown,
			// read and closed within that call.
			viewer.Shown += (s, e) =>
			{
				var control = viewer.Controls.OfType<TabControl>().Single();
				tabs = control.TabPages.Cast<TabPage>().Select(p => p.Text + ":" + p.Controls[0].Text + ":" + ((TextBox)p.Controls[0]).ReadOnly).ToArray();
				viewer.Close();
			};

			viewer.ViewScript(null, "Viewer", new[] { "a\nb", "c" }, false);

			// LF in the input shows as CRLF in the text box.
			Assert.Equal(new[] { "BERT:a\r\nb:True", "LS:c:True" }, tabs);
		}
	}
}

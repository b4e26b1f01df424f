using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using TelbeRen.ValiFrame.Base;

namespace TelbeRen.ValiFrame.Instruments
{
	/// <summary>
	/// One block of a pattern sequence: a named pattern played a number of times or looped.
	/// </summary>
	public class PatternBlock
	{
		/// <summary>
		/// Creates a block.
		/// </summary>
		public PatternBlock(string name, string bits, int repetitions, bool loop)
		{
			Name = name;
			Bits = bits;
			Repetitions = repetitions;
			Loop = loop;
		}

		/// <summary>The block's name.</summary>
		public string Name { get; }

		/// <summary>The pattern as '0'/'1' characters.</summary>
		public string Bits { get; }

		/// <summary>How often the block plays when it does not loop.</summary>
		public int Repetitions { get; }

		/// <summary>The block repeats until a manual trigger breaks the loop.</summary>
		public bool Loop { get; }
	}

	/// <summary>
	/// The blocks of a generic script, in script order.
	/// </summary>
	public class PatternSequence
	{
		// NAME: PATTERN [xCOUNT | loop], the comment already cut off.
		private static readonly Regex BlockPattern = new Regex(@"^\s*(\w+)\s*:\s*(?:0x([0-9a-f]+)|([01]+))(?:\s+(?:x(\d+)|(loop)))?\s*$", RegexOptions.IgnoreCase);

		private readonly List<PatternBlock> m_Blocks = new List<PatternBlock>();

		private PatternSequence(bool forLowSpeedGenerator)
		{
			ForLowSpeedGenerator = forLowSpeedGenerator;
		}

		/// <summary>The blocks in playing order.</summary>
		public IList<PatternBlock> Blocks { get { return m_Blocks; } }

		/// <summary>The sequence is meant for the low-speed generator.</summary>
		public bool ForLowSpeedGenerator { get; }

		/// <summary>
		/// Parses a generic script: one block a line, <c>NAME: PATTERN [xCOUNT | loop]</c>, <c>#</c> starts a comment.
		/// PATTERN is binary digits, or hex digits after <c>0x</c>.
		/// </summary>
		/// <exception cref="PlaintextScriptException">A line does not parse, or the script holds no block.</exception>
		internal static PatternSequence Parse(string script, bool forLowSpeedGenerator)
		{
			var sequence = new PatternSequence(forLowSpeedGenerator);
			string[] lines = (script ?? "").Split('\n');
			for (int i = 0; i < lines.Length; i++)
			{
				string line = lines[i];
				int comment = line.IndexOf('#');
				if (comment >= 0)
					line = line.Substring(0, comment);
				if (line.Trim().Length == 0)
					continue;

				Match match = BlockPattern.Match(line);
				int repetitions = 1;
				if (!match.Success || (match.Groups[4].Success && (!int.TryParse(match.Groups[4].Value, out repetitions) || repetitions < 1)))
					throw new PlaintextScriptException("line " + (i + 1) + ": \"" + line.Trim() + "\" is no block of the form NAME: PATTERN [xCOUNT | loop]");

				string bits = match.Groups[3].Value;
				if (match.Groups[2].Success)
				{
					var hexBits = new StringBuilder();
					foreach (char digit in match.Groups[2].Value)
						hexBits.Append(Convert.ToString(Convert.ToInt32(digit.ToString(), 16), 2).PadLeft(4, '0'));
					bits = hexBits.ToString();
				}
				sequence.m_Blocks.Add(new PatternBlock(match.Groups[1].Value, bits, repetitions, match.Groups[5].Success));
			}
			if (sequence.m_Blocks.Count == 0)
				throw new PlaintextScriptException("line " + lines.Length + ": the script ends without any block");
			return sequence;
		}
	}

	/// <summary>
	/// Writes a pattern sequence as the post-processed script.
	/// </summary>
	public class SequenceScriptMaker
	{
		/// <summary>
		/// Writes each block as a sequence of its own instead of all blocks as one sequence.
		/// </summary>
		public bool EnforceSeparateSequences { get; set; }

		/// <summary>
		/// The post-processed script: one line a block with index, name, length in bits,
		/// repetition (a count or <c>loop</c>) and pattern bits, grouped into sequences.
		/// </summary>
		public string GenerateSequenceScript(PatternSequence sequence)
		{
			var script = new StringBuilder("# index\tname\tlength\trepetition\tpattern\n");
			for (int i = 0; i < sequence.Blocks.Count; i++)
			{
				PatternBlock block = sequence.Blocks[i];
				if (i == 0 || EnforceSeparateSequences)
					script.Append("sequence\n");
				script.Append(i + "\t" + block.Name + "\t" + block.Bits.Length + "\t" + (block.Loop ? "loop" : block.Repetitions.ToString()) + "\t" + block.Bits + "\n");
				if (i == sequence.Blocks.Count - 1 || EnforceSeparateSequences)
					script.Append("end\n");
			}
			return script.ToString();
		}
	}
}

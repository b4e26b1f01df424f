using System;
using System.IO;
using System.Linq;
using Stubs.Bert;
using TelbeRen.ValiFrame.Base;

namespace TelbeRen.ValiFrame.Instruments
{
	public partial class FrameGenerator
	{
		private string[] m_ProcessedScripts;
		private PatternSequence[] m_PatternSequences;

		/// <summary>
		/// Takes the processed script of each instrument in <see cref="InstrumentNames"/> from the module.
		/// </summary>
		public void PreProcessScripts(IApplicationControl applicationControl)
		{
			m_ProcessedScripts = InstrumentNames.Select(name => applicationControl.GetScript(true, name)).ToArray();
		}

		/// <summary>
		/// Parses the pre-processed scripts into pattern sequences, the LS generator's with its own variant.
		/// </summary>
		/// <exception cref="PlaintextScriptException">A script does not parse.</exception>
		public void GeneratePatternSequences()
		{
			string[] names = InstrumentNames;
			m_PatternSequences = new PatternSequence[m_ProcessedScripts.Length];
			for (int i = 0; i < m_ProcessedScripts.Length; i++)
			{
				m_PatternSequences[i] = names[i] == LowSpeedGeneratorName
					? GenerateLowSpeedGeneratorPatternSequence(m_ProcessedScripts[i])
					: GeneratePatternSequence(m_ProcessedScripts[i]);
			}
		}

		/// <summary>
		/// Downloads each pattern sequence to its instrument; writes each block's pattern as a file
		/// into <paramref name="patternPath"/> when it is set.
		/// </summary>
		public void DownloadSequences(string patternPath)
		{
			string[] names = InstrumentNames;
			for (int i = 0; i < m_PatternSequences.Length; i++)
			{
				PatternSequence sequence = m_PatternSequences[i];
				BertSession instrument = sequence.ForLowSpeedGenerator ? m_LsGenerator : m_Bert;
				instrument.DownloadSequence(sequence.Blocks.Select(block => new SequenceBlock { Name = block.Name, Bits = block.Bits, Repetitions = block.Repetitions, Loop = block.Loop }).ToList());
				if (!string.IsNullOrEmpty(patternPath))
				{
					foreach (PatternBlock block in sequence.Blocks)
						File.WriteAllText(Path.Combine(patternPath, names[i] + "_" + block.Name + ".txt"), block.Bits);
				}
			}
			RaiseDisplayRequest(new FrameGeneratorParameters(FrameGeneratorParameter.ReceivedFrames, ""));
		}

		/// <summary>
		/// Parses a generic script into a pattern sequence.
		/// </summary>
		/// <exception cref="PlaintextScriptException">The script does not parse.</exception>
		public PatternSequence GeneratePatternSequence(string script)
		{
			return PatternSequence.Parse(script, false);
		}

		/// <summary>
		/// Parses a generic script into a pattern sequence for the low-speed generator.
		/// </summary>
		/// <exception cref="PlaintextScriptException">The script does not parse.</exception>
		public PatternSequence GenerateLowSpeedGeneratorPatternSequence(string script)
		{
			return PatternSequence.Parse(script, true);
		}
	}
}

using System;

namespace TelbeRen.ValiFrame.Instruments
{
	public class PatternSequence
	{
	}

	public class SequenceScriptMaker
	{
		public bool EnforceSeparateSequences { get; set; }
		public string GenerateSequenceScript(PatternSequence sequence) { throw new NotImplementedException(); }
	}
}

using System;
using TelbeRen.ValiFrame.Base;

namespace TelbeRen.ValiFrame.Instruments
{
	public partial class FrameGenerator
	{
		public void PreProcessScripts(IApplicationControl applicationControl) { throw new NotImplementedException(); }
		public void GeneratePatternSequences() { throw new NotImplementedException(); }
		public void DownloadSequences(string patternPath) { throw new NotImplementedException(); }
		public PatternSequence GeneratePatternSequence(string script) { throw new NotImplementedException(); }
		public PatternSequence GenerateLowSpeedGeneratorPatternSequence(string script) { throw new NotImplementedException(); }
	}
}

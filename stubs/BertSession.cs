// Stand-in for the BERT instrument and its driver (skeleton; to be written).
using System;
using System.Collections.Generic;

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

	public class BertSession
	{
		public void DownloadSequence(IList<SequenceBlock> blocks) { throw new NotImplementedException(); }
	}
}

using System.Collections.Generic;
using System.Windows.Forms;
using TelbeRen.ValiFrame.Base;
using TelbeRen.ValiFrame.Instruments;
using TelbeRen.ValiFrame.UserInterface;
using Microsoft.Win32;

namespace TelbeRen.FrameGeneratorGui
{
    /// <summary>
    /// Main program form.
    /// </summary>
    public partial class MainForm : Form
    {
        private enum LevelSliderTargetE
        {
            Low,
            High,
            DiffAmpl,
            Offset
        }

        /// <summary>
        /// Set of output parameters.
        ///
        /// Note that this structure should NOT implement IDeepClone.
        /// </summary>
        private struct Parameters
        {
            /// <summary>
            /// Output levels are stored per channel. A channel with no entry has no stored level.
            /// </summary>
            public Dictionary<FrameGeneratorChannel, GuiOutputLevels> Levels;
            public Dictionary<FrameGeneratorChannel, GuiOutputLevels> LsGenLevels;
            public double DeEmphasis;
            public double PreShoot;
            public bool ForceAmplitudeEnabled;
            public double ForceAmplitudeLevel;
        }

        /// <summary>
        /// The outputs of the connected generators.
        /// </summary>
        private struct OutputCaps
        {
            public bool HasClockOutput;
            public bool LsGenHasClockOutput;
            public int DataOutputCount;
            public int LsGenDataOutputCount;
        }

        private void ConnectionStatusChanged()
        {
        }
    }
}

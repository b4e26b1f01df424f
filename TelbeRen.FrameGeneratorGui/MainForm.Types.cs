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

        /// <summary>
        /// Takes the outputs of the newly connected (or disconnected) instruments: the level
        /// dictionaries and channel lists follow the output capabilities, the levels are read back
        /// from the generator, and the Connect/Apply button switches its job.
        /// </summary>
        private void ConnectionStatusChanged()
        {
            m_OutputCaps.HasClockOutput = m_FrameGenerator.HasClockOutput;
            m_OutputCaps.DataOutputCount = m_FrameGenerator.DataOutputCount;
            m_OutputCaps.LsGenHasClockOutput = m_FrameGenerator.LsGenHasClockOutput;
            m_OutputCaps.LsGenDataOutputCount = m_FrameGenerator.LsGenDataOutputCount;

            // The dictionaries first: the channel lists select an entry of them, and the read-back
            // below fills only the channels they hold.
            UpdateOutputLevelsDictionary();
            UpdateLsGenOutputLevelsDictionary();
            LoadLevelsChannel();
            LoadLsGenLevelsChannel();

            // Single channels only; the DataAll entry groups the data channels' own levels.
            foreach (FrameGeneratorChannel channel in new[] { FrameGeneratorChannel.RefClock, FrameGeneratorChannel.Data0,
                FrameGeneratorChannel.Data1, FrameGeneratorChannel.Data2, FrameGeneratorChannel.Data3 })
            {
                OutputLevelChanged(channel);
                LsGenOutputLevelChanged(channel);
            }

            UpdateVoltageLevelsControls();
            CheckAnalyzerCapabilities();
            ActivateOutputStatePolling();

            // Connected, the button applies the settings (see ConnectApplyButton_Click).
            ConnectApplyButton.Text = m_FrameGenerator.Connected ? "&Apply" : "&Connect...";
            QuickInfo.SetToolTip(ConnectApplyButton, m_FrameGenerator.Connected
                ? "Apply all settings to the instruments (with Shift: apply the pattern only)"
                : "Connect to instruments");
        }
    }
}

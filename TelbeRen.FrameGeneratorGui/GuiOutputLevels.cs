using System;
using System.Collections.Generic;
using TelbeRen.ValiFrame.Instruments;



namespace TelbeRen.FrameGeneratorGui
{
    /// <summary>
    /// A single or group of output levels for the user interface
    /// </summary>
    internal class GuiOutputLevels
    {
        /// <summary>
        /// Creates a new GuiOutputLevels
        /// </summary>
        /// <param name="outputLevels">An output levels to add</param>
        internal GuiOutputLevels(OutputLevels outputLevels)
        {
            // A single instance makes IsCollection false, and OutputLevels returns it.
            m_OutputLevels.Add(outputLevels);
        }
        /// <summary>
        /// Creates a new GuiOutputLevels of multiple output levels
        /// </summary>
        /// <param name="outputLevels">The output levels collection to add</param>
        internal GuiOutputLevels(IEnumerable<OutputLevels> outputLevels)
        {
            // An empty sequence leaves the list empty, and then OutputLevels, Terminated,
            // HasTerminationVoltage and AlignContainedLevels throw on index 0, while the averaging
            // getters return NaN.
            m_OutputLevels.AddRange(outputLevels);
        }
        /// <summary>
        /// True if this class is a collection of multiple output levels
        /// </summary>
        internal bool IsCollection
        {
            get { return m_OutputLevels.Count > 1; }
        }
        /// <summary>
        /// The output levels instance itself if IsCollection is false
        /// </summary>
        internal OutputLevels OutputLevels
        {
            // Always the first entry, also when this is a collection.
            get { return m_OutputLevels[0]; }
        }
        /// <summary>
        /// True if this is a collection where all are terminated
        /// This will be null if some are and some aren't.
        /// </summary>
        internal bool? Terminated
        {
            get
            {
                // Compares every entry to the first, so any single mismatch makes the result null.
                for (int n = 1; n < m_OutputLevels.Count; n++)
                {
                    if (m_OutputLevels[0].Terminated != m_OutputLevels[n].Terminated) return null;
                }
                return m_OutputLevels[0].Terminated;
            }
            set
            {
                foreach (var ol in m_OutputLevels)
                {
                    // Setting null throws InvalidOperationException from Value, so only true or
                    // false can be applied.
                    ol.Terminated = value.Value;
                }
            }
        }
        /// <summary>
        /// True if this is a collection where all has the termination voltage
        /// This will be null if some are and some aren't.
        /// </summary>
        internal bool? HasTerminationVoltage
        {
            get
            {
                for (int n = 1; n < m_OutputLevels.Count; n++)
                {
                    if (m_OutputLevels[0].HasTerminationVoltage != m_OutputLevels[n].HasTerminationVoltage) return null;
                }
                return m_OutputLevels[0].HasTerminationVoltage;
            }
            set
            {
                foreach (var ol in m_OutputLevels)
                {
                    // Setting null throws InvalidOperationException from Value, so only true or
                    // false can be applied.
                    ol.HasTerminationVoltage = value.Value;
                }
            }
        }
        /// <summary>
        /// Set analog output levels
        /// </summary>
        /// <param name="singleEndedHighLevel">Single ended high-level in V</param>
        /// <param name="singleEndedLowLevel">Single ended low-level in V</param>
        internal void SetLevels(double singleEndedHighLevel, double singleEndedLowLevel)
        {
            foreach (var oll in m_OutputLevels)
            {
                // Every contained instance receives the same pair, so a mixed collection ends up
                // uniform.
                oll.SetLevels(singleEndedHighLevel, singleEndedLowLevel);
            }
        }
        /// <summary>
        /// Single ended high-level in V
        /// </summary>
        internal double SingleEndedHighLevel
        {
            get
            {
                double ret = 0.0;
                foreach (var oll in m_OutputLevels)
                {
                    ret += oll.SingleEndedHighLevel;
                }
                // Arithmetic mean: highs of 1.0 and 0.5 V give 0.75 V. No instance needs to hold
                // the returned value.
                ret /= m_OutputLevels.Count;
                return ret;
            }
            set
            {
                foreach (var oll in m_OutputLevels)
                {
                    oll.SingleEndedHighLevel = value;
                }
            }
        }
        /// <summary>
        /// Single ended low-level in V
        /// </summary>
        internal double SingleEndedLowLevel
        {
            get
            {
                double ret = 0.0;
                foreach (var oll in m_OutputLevels)
                {
                    ret += oll.SingleEndedLowLevel;
                }
                // Arithmetic mean: lows of 0.0 and -0.2 V give -0.1 V.
                ret /= m_OutputLevels.Count;
                return ret;
            }
            set
            {
                foreach (var oll in m_OutputLevels)
                {
                    oll.SingleEndedLowLevel = value;
                }
            }
        }
        /// <summary>
        /// Differential amplitude in V peak-peak
        /// </summary>
        internal double DifferentialAmplitude
        {
            get
            {
                double ret = 0.0;
                foreach (var oll in m_OutputLevels)
                {
                    ret += oll.DifferentialAmplitude;
                }
                ret /= m_OutputLevels.Count;
                // Averaged per instance, like the single-ended levels.
                return ret;
            }
            set
            {
                foreach (var oll in m_OutputLevels)
                {
                    oll.DifferentialAmplitude = value;
                }
            }
        }
        /// <summary>
        /// Offset in V
        /// </summary>
        internal double Offset
        {
            get
            {
                double ret = 0.0;
                foreach (var oll in m_OutputLevels)
                {
                    ret += oll.Offset;
                }
                ret /= m_OutputLevels.Count;
                // Averaged per instance, like the other levels.
                return ret;
            }
            set
            {
                foreach (var oll in m_OutputLevels)
                {
                    oll.Offset = value;
                }
            }
        }
        /// <summary>
        /// Aligns all contained levels to the average single ended levels unless single instance
        /// </summary>
        internal void AlignContainedLevels()
        {
            //If we don't collect multiple output levels then there is no need to do anything (saves some cpu works).
            if (!IsCollection) return;
            //Use the average single ended levels of all as the base
            double averageHighLevel = SingleEndedHighLevel;
            // Both averages are read before anything is written, so the low average is not taken
            // from levels the loop has already changed.
            double averageLowLevel = SingleEndedLowLevel;
            //Set all to be just that
            foreach (var oll in m_OutputLevels)
            {
                // Both levels are set in one call so each instance gets the averaged pair
                // together.
                oll.SetLevels(averageHighLevel, averageLowLevel);
            }
        }
        /// <summary>
        /// List of output levels
        /// </summary>
        private List<OutputLevels> m_OutputLevels = new List<OutputLevels>();
    }
}

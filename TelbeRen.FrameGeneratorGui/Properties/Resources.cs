using System.Drawing;
using System.Resources;

namespace TelbeRen.FrameGeneratorGui.Properties
{
    /// <summary>
    /// The images of Resources.resx.
    /// </summary>
    internal static class Resources
    {
        private static readonly ResourceManager m_ResourceManager = new ResourceManager("TelbeRen.FrameGeneratorGui.Properties.Resources", typeof(Resources).Assembly);

        /// <summary>
        /// The output indicator when the outputs are on.
        /// </summary>
        internal static Bitmap OutputGreenIndicator
        {
            get { return (Bitmap)m_ResourceManager.GetObject("OutputGreenIndicator"); }
        }

        /// <summary>
        /// The output indicator when the outputs are off.
        /// </summary>
        internal static Bitmap OutputRedIndicator
        {
            get { return (Bitmap)m_ResourceManager.GetObject("OutputRedIndicator"); }
        }

        /// <summary>
        /// The output indicator when the outputs are saturated.
        /// </summary>
        internal static Bitmap OutputSaturatedIndicator
        {
            get { return (Bitmap)m_ResourceManager.GetObject("OutputSaturatedIndicator"); }
        }
    }
}

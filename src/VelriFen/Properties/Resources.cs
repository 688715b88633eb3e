namespace VelriFen.Properties
{
    using System.Drawing;
    using System.Resources;

    /// <summary>
    /// Strongly typed access to the texts and images in Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("VelriFen.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        /// <summary>
        /// Text of the question whether to start another instance while one is running.
        /// </summary>
        internal static string MsgDblInst
        {
            get { return ResourceManager.GetString("MsgDblInst"); }
        }

        /// <summary>
        /// Caption of that question.
        /// </summary>
        internal static string QstDblInst
        {
            get { return ResourceManager.GetString("QstDblInst"); }
        }

        /// <summary>
        /// The proxy setting that means "no proxy at all".
        /// </summary>
        internal static string NoProxy
        {
            get { return ResourceManager.GetString("NoProxy"); }
        }

        /// <summary>
        /// Background of the main window when the layout names no image of its own.
        /// </summary>
        internal static Bitmap Background
        {
            get { return (Bitmap)ResourceManager.GetObject("Background"); }
        }
    }
}

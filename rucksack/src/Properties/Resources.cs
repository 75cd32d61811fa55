using System.Drawing;
using System.Globalization;
using System.Resources;

namespace rucksack.Properties
{
    /// <summary>
    /// The program's images, read from the embedded Properties/Resources.resx. The images in
    /// src/Resources are blank placeholders of the right type.
    /// </summary>
    internal static class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("rucksack.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static Icon SFIcon
        {
            get { return (Icon)ResourceManager.GetObject("SFIcon", Culture); }
        }

        internal static Bitmap FenleTec
        {
            get { return (Bitmap)ResourceManager.GetObject("FenleTec", Culture); }
        }

        internal static Bitmap Ranger
        {
            get { return (Bitmap)ResourceManager.GetObject("Ranger", Culture); }
        }

        internal static Bitmap Honeywell_Logo_RGB_Blk
        {
            get { return (Bitmap)ResourceManager.GetObject("Honeywell_Logo_RGB_Blk", Culture); }
        }

        internal static Bitmap ERX150
        {
            get { return (Bitmap)ResourceManager.GetObject("ERX150", Culture); }
        }
    }
}

using System.Drawing;
using System.Globalization;
using System.Resources;

namespace BralaDor.Properties
{
    /// <summary>
    /// The tray and window icons for each connection state (both ports open, only the cloud
    /// port, only the field device software port, neither), read from the embedded
    /// Properties/Resources.resx. src/Resources/Cloud.ico is a blank placeholder icon.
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
                    resourceMan = new ResourceManager("BralaDor.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static Icon Cloud_CONNECTED
        {
            get { return (Icon)ResourceManager.GetObject("Cloud_CONNECTED", Culture); }
        }

        internal static Icon Cloud_LEFT_PLUG
        {
            get { return (Icon)ResourceManager.GetObject("Cloud_LEFT_PLUG", Culture); }
        }

        internal static Icon Cloud_RIGHT_PLUG
        {
            get { return (Icon)ResourceManager.GetObject("Cloud_RIGHT_PLUG", Culture); }
        }

        internal static Icon Cloud_DISCONNECTED
        {
            get { return (Icon)ResourceManager.GetObject("Cloud_DISCONNECTED", Culture); }
        }
    }
}

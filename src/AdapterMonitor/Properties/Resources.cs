using System.Drawing;
using System.Resources;

namespace AdapterMonitor.Properties
{
    /// <summary>
    /// The program's images in Properties/Resources.resx.
    /// </summary>
    internal static class Resources
    {
        private static ResourceManager _resourceManager = new ResourceManager("AdapterMonitor.Properties.Resources", typeof(Resources).Assembly);

        /// <summary>
        /// Background of the adapter window's toolbar.
        /// </summary>
        internal static Bitmap BitmToolBarBack
        {
            get { return (Bitmap)_resourceManager.GetObject("BitmToolBarBack"); }
        }
    }
}

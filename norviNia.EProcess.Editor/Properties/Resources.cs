using System.Drawing;
using System.Globalization;
using System.Resources;

namespace norviNia.EProcess.Editor.Properties
{
    /// <summary>
    /// 流程编辑器的资源（编译结果列表的图标）。仓库中没有这些图标，资源中为空白的占位图。
    /// </summary>
    internal class Resources
    {
        /// <summary>
        /// Created on first use and then reused. The base name must match the embedded resource
        /// name, or lookups fail.
        /// </summary>
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("norviNia.EProcess.Editor.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// While null, lookups use the current UI culture.
        /// </summary>
        internal static CultureInfo Culture { get; set; }

        internal static Bitmap error
        {
            // The cast fails if the resource stored under this name is not a bitmap.
            get { return (Bitmap)ResourceManager.GetObject("error", Culture); }
        }

        internal static Bitmap warning
        {
            get { return (Bitmap)ResourceManager.GetObject("warning", Culture); }
        }

        internal static Bitmap flowtip
        {
            get { return (Bitmap)ResourceManager.GetObject("flowtip", Culture); }
        }

        internal static Bitmap accept
        {
            get { return (Bitmap)ResourceManager.GetObject("accept", Culture); }
        }
    }
}

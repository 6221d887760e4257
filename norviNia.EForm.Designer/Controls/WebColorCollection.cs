using System.Drawing;

namespace norviNia.EForm.Designer.Controls
{
    /// <summary>
    /// 网页颜色：从 Transparent 到 YellowGreen 的已知颜色
    /// </summary>
    public class WebColorCollection : ColorCollection
    {
        public WebColorCollection()
        {
            // Adds every KnownColor whose enum value lies between Transparent and YellowGreen, in
            // enum order.
            for (int i = (int)KnownColor.Transparent; i <= (int)KnownColor.YellowGreen; i++)
            {
                Add(Color.FromKnownColor((KnownColor)i));
            }
        }
    }
}

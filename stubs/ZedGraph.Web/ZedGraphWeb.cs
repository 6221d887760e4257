// Stand-in for ZedGraph.Web's ZedGraphWeb control (third-party, not served here): it holds one GraphPane whose
// axes the pages set, raises RenderGraph for the page to fill the pane and, in RawImage mode, answers the
// request with the drawn chart as a PNG image.
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace ZedGraph.Web
{
    public delegate void ZedGraphWebControlEventHandler(ZedGraphWeb webObject, Graphics g, MasterPane pane);

    public enum RenderModeType
    {
        ImageTag,
        RawImage
    }

    public class ZedGraphWeb : WebControl
    {
        private readonly GraphPane _pane = new GraphPane();

        public event ZedGraphWebControlEventHandler RenderGraph;

        public RenderModeType RenderMode { get; set; }

        public float MinBarGap
        {
            get { return _pane.BarSettings.MinBarGap; }
            set { _pane.BarSettings.MinBarGap = value; }
        }

        public XAxis XAxis
        {
            get { return _pane.XAxis; }
        }

        public YAxis YAxis
        {
            get { return _pane.YAxis; }
        }

        public Y2Axis Y2Axis
        {
            get { return _pane.Y2Axis; }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            int width = (int)Width.Value, height = (int)Height.Value;
            _pane.Rect = new RectangleF(0, 0, width, height);
            MasterPane master = new MasterPane();
            master.Rect = _pane.Rect;
            master.PaneList.Clear();
            master.Add(_pane);
            using (Bitmap bitmap = new Bitmap(width, height))
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                if (RenderGraph != null)
                {
                    RenderGraph(this, g, master);
                }
                master.Draw(g);
                MemoryStream stream = new MemoryStream();
                bitmap.Save(stream, ImageFormat.Png);
                if (RenderMode == RenderModeType.RawImage)
                {
                    Page.Response.Clear();
                    Page.Response.ContentType = "image/png";
                    Page.Response.BinaryWrite(stream.ToArray());
                    Page.Response.End();
                }
                else
                {
                    // In ImageTag mode this stub embeds the PNG as a data URI; ZedGraphWeb writes
                    // an img tag whose image comes by a separate request.
                    writer.Write("<img width=\"" + width + "\" height=\"" + height + "\" src=\"data:image/png;base64," +
                        System.Convert.ToBase64String(stream.ToArray()) + "\" />");
                }
            }
        }
    }
}

using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using norviNia.EProcess.Core;
using norviNia.EProcess.Core.Base;
using norviNia.EProcess.Core.Common;
using norviNia.EProcess.Core.Entities;
using norviNia.EProcess.Core.WfActivityModel;
using Xunit;

namespace norviNia.Tests
{
    public class EProcessCoreTests
    {
        [Fact]
        public void ActivityKeepsItsTimeLimitAndReadOnlyDomainsThroughSerialization()
        {
            ActivityItem activity = new ActivityItem();
            activity.Name = "审核";
            activity.ActivityPattern = FlowPattern.SynchronousJoin;
            activity.actTimeLimitSetting.tmLengthTotalSeconds = 3 * 86400 + 2 * 3600;
            DomainItem domain = new DomainItem();
            domain.Oid = 42;
            domain.DomainName = "意见";
            activity.DomainReadOnlyList.Add(domain);
            activity.CancelItemList.Add("0270");

            ActivityItem copy;
            using (MemoryStream stream = new MemoryStream())
            {
                new BinaryFormatter().Serialize(stream, activity);
                stream.Position = 0;
                copy = (ActivityItem)new BinaryFormatter().Deserialize(stream);
            }

            Assert.Equal("审核", copy.Name);
            Assert.Equal(FlowPattern.SynchronousJoin, copy.ActivityPattern);
            Assert.Equal("3天2小时", copy.actTimeLimitSetting.TimeLimitDesc);
            DomainItem domainCopy = Assert.IsType<DomainItem>(Assert.Single(copy.DomainReadOnlyList));
            Assert.Equal(42, domainCopy.Oid);
            Assert.Equal("意见", domainCopy.DomainName);
            Assert.Equal(new[] { "0270" }, copy.CancelItemList);
        }

        /// <summary>
        /// The flow image the editor saves for the diagram page (flow/flowimg.aspx) is drawn on white, for a transparent
        /// background and for a white one.
        /// </summary>
        [Fact]
        public void FlowImageIsDrawnOnWhite()
        {
            foreach (Color back in new[] { Color.Transparent, Color.White })
            {
                CsFlowDocument flow = ProcessEditorServerTests.NewFlow();
                flow.BackColor = back;
                byte[] jpeg = new FlowIllustrator(flow, 0).FlowIllustrate(null);
                using (Bitmap image = new Bitmap(new MemoryStream(jpeg)))
                {
                    Color corner = image.GetPixel(image.Width - 1, image.Height - 1);
                    Assert.True(corner.R > 240 && corner.G > 240 && corner.B > 240, back + ": " + corner);
                }
            }
        }

        /// <summary>Dragging two selected steps moves the link between them (not itself selected) along whole.</summary>
        [Fact]
        public void DraggingTwoLinkedStepsMovesTheirLinkWhole()
        {
            CsFlowDocument doc = new CsFlowDocument();
            CsFlowEntity fill = ProcessEditorServerTests.Add(doc, new CsManualTrans(new RectangleF(40, 10, 25, 12)), "填写");
            CsFlowEntity check = ProcessEditorServerTests.Add(doc, new CsManualTrans(new RectangleF(80, 10, 25, 12)), "审批");
            CsNavigation link = ProcessEditorServerTests.Link(doc, fill, check);
            RectangleF before = link.BoundRectangle;
            doc.SelectedEntities.Add(fill);
            doc.SelectedEntities.Add(check);
            using (Panel panel = new Panel())
            {
                doc.OnMouseDown(50, 15, MouseButtons.Left, panel);
                doc.OnMouseMove(60, 35, MouseButtons.Left, panel);
                doc.OnMouseUp(panel);
            }
            before.Offset(10, 20);
            Assert.Equal(before, link.BoundRectangle);
        }
    }
}

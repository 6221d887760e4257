using System.Drawing;
using System.Runtime.Serialization;
using norviNia.EProcess.Framework;
using norviNia.EProcess.Framework.Entities;
using Xunit;

namespace norviNia.Tests
{
    public class EProcessFrameworkTests
    {
        [Fact]
        public void GroupCloneCarriesItsMembersThroughSerialization()
        {
            CsRectEntity box = new CsRectEntity(RectEntityType.Ellipse, new RectangleF(10, 20, 30, 40));
            box.ForeColor = Color.Red;
            box.FillMode = EntityFillMode.Hatch;
            CsGroupEntity group = new CsGroupEntity();
            group.Add(box);
            group.Add(new CsLine(new PointF(50, 70), new PointF(80, 90)));

            CsGroupEntity copy = (CsGroupEntity)group.Clone();

            Assert.NotSame(group, copy);
            Assert.Equal(group.BoundRectangle, copy.BoundRectangle);
            Assert.Equal(2, copy.GroupedEntities.Count);
            CsRectEntity boxCopy = Assert.IsType<CsRectEntity>(copy.GroupedEntities[0]);
            Assert.Equal(new RectangleF(10, 20, 30, 40), boxCopy.BoundRectangle);
            // Compared by ARGB because Color equality also compares name and state, which a copy
            // need not keep.
            Assert.Equal(Color.Red.ToArgb(), boxCopy.ForeColor.ToArgb());
            Assert.Equal(EntityFillMode.Hatch, boxCopy.FillMode);
            Assert.Equal(new PointF(80, 90), Assert.IsType<CsLine>(copy.GroupedEntities[1]).endPoint);
        }

        [Fact]
        public void ALineDrawnFromRightToLeftKeepsItsShapeWhenItsPositionIsSet()
        {
            CsLine line = new CsLine(new PointF(50, 10), new PointF(20, 30));
            // The leftmost x is 20, the end point's, so X = 25 shifts both ends by +5 and leaves y
            // alone.
            line.X = 25;

            Assert.Equal(new PointF(55, 10), line.beginPoint);
            Assert.Equal(new PointF(25, 30), line.endPoint);
        }

        [Fact]
        public void AGroupWithALeafAndANestedGroupOfAnotherColourShowsItsColourAsMixed()
        {
            CsGroupEntity inner = new CsGroupEntity();
            inner.Add(new CsRectEntity(RectEntityType.Rectangle, new RectangleF(0, 0, 10, 10)));
            inner.GroupedEntities[0].ForeColor = Color.Blue;
            CsGroupEntity group = new CsGroupEntity();
            group.Add(new CsRectEntity(RectEntityType.Rectangle, new RectangleF(20, 0, 10, 10)));
            group.GroupedEntities[0].ForeColor = Color.Red;
            group.Add(inner);

            // Null is how GetForeColor reports that the members' colours differ.
            Assert.Null(group.GetForeColor(group));
        }

        [Fact]
        public void DraggingTheBottomRightHandleOfARoundedRectangleKeepsItsRoundingInProportion()
        {
            CsRoundRect box = new CsRoundRect(new RectangleF(10, 10, 40, 20));
            using (Bitmap bitmap = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                // Handles are laid out in millimetres, the unit of the sizing points below.
                g.PageUnit = GraphicsUnit.Millimeter;
                box.DrawSelectionBlocks(g, false);
                // After both resizes the box is 44 × 22. The rounding ends at 11 and 5.5, a
                // quarter of each side.
                box.TrySizing(new PointF(50.04f, 29));
                box.Inflate(-10.04f, -4);
                box.DrawSelectionBlocks(g, false);
                box.TrySizing(new PointF(50, 30));
                box.Inflate(4, 2);
            }

            // The rounding is read from the serialised fields roundwidth and roundheight.
            SerializationInfo info = new SerializationInfo(typeof(CsRoundRect), new FormatterConverter());
            box.GetObjectData(info, new StreamingContext());
            Assert.Equal(new RectangleF(10, 10, 44, 22), box.BoundRectangle);
            Assert.Equal(11, info.GetSingle("roundwidth"), 3);
            Assert.Equal(5.5, info.GetSingle("roundheight"), 3);
        }
    }
}

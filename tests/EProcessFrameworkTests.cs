using System.Drawing;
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
            Assert.Equal(Color.Red.ToArgb(), boxCopy.ForeColor.ToArgb());
            Assert.Equal(EntityFillMode.Hatch, boxCopy.FillMode);
            Assert.Equal(new PointF(80, 90), Assert.IsType<CsLine>(copy.GroupedEntities[1]).endPoint);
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

            Assert.Null(group.GetForeColor(group));
        }
    }
}

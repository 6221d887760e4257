using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using norviNia.EProcess.Core;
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
        }
    }
}

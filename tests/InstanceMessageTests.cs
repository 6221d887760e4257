using System;
using norviNia.InstanceMessage.Common;
using Xunit;

namespace norviNia.Tests
{
    public class InstanceMessageTests
    {
        [Fact]
        public void DialogueLogSurvivesSerializationWithItsItems()
        {
            DialogueLog log = new DialogueLog(10000, "系统管理员", 10001, "张三");
            log.LogItems.Add(new DialogueLogItem(10000, new DateTime(2026, 1, 2, 3, 4, 5), "<b>你好</b>"));

            // The log must come back with its other party and its item, and the item's HTML
            // unchanged.
            DialogueLog back = DialogueLog.Deserialize(log.Serialize());

            Assert.Equal(10001, back.OtherOID);
            Assert.Equal("张三", back.OtherFullName);
            Assert.Single(back.LogItems);
            Assert.Equal("<b>你好</b>", back.LogItems[0].MsgHtml);
        }
    }
}

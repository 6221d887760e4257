using System;
using System.Drawing;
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

            DialogueLog back = DialogueLog.Deserialize(log.Serialize());

            Assert.Equal(10001, back.OtherOID);
            Assert.Equal("张三", back.OtherFullName);
            Assert.Single(back.LogItems);
            Assert.Equal("<b>你好</b>", back.LogItems[0].MsgHtml);
        }

        /// <summary>The dialogue style of a user with the default font, applied to one in a bold red custom font, sets the defaults.</summary>
        [Fact]
        public void DefaultFontStyleReplacesACustomOne()
        {
            DialogueUserInfo custom = new DialogueUserInfo { FontName = "Arial", FontSize = 12, FontColor = Color.Red, FontBold = true };

            custom.SetFontFromMsgStyleString(new DialogueUserInfo().MsgStyleString);

            Assert.Equal("宋体", custom.FontName);
            Assert.Equal(10f, custom.FontSize);
            Assert.Equal(Color.Black.ToArgb(), custom.FontColor.ToArgb());
            Assert.False(custom.FontBold);
        }
    }
}

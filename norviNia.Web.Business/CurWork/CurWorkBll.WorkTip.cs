using norviNia.Core;
using norviNia.Core.Meta.EAPI;

namespace norviNia.Web.Business.CurWork
{
    public partial class CurWorkBll
    {
        /// <summary>
        /// 提交或退回后给用户的提示：每个环节一行（自由流程不列环节名），后跟处理人的姓名；行间为 JavaScript 字符串中的 \n 两个字符
        /// </summary>
        public string FromatWorkTip(ActivityInstructionList activities, bool isFree)
        {
            string tip = "";
            foreach (ActivityInstruction ai in activities)
            {
                string names = "";
                foreach (PerformerInstruction pi in ai.PerformerInstructions)
                {
                    names += (names == "" ? "" : "，") + PublicAssistant.GetUserNames(new long[] { pi.PerformerOID })[0];
                }
                tip += (isFree ? names : string.Format("【{0}】{1}", ai.ActivityName, names)) + "\\n";
            }
            return tip;
        }
    }
}

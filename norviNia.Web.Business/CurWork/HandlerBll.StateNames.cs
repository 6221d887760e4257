using norviNia.Core.Meta;

namespace norviNia.Web.Business.CurWork
{
    public partial class HandlerBll
    {
        /// <summary>
        /// 工作项状态的名称（各状态在 AssignmentState 中的中文名，拒签的为“已拒签”，如流转历史；页面用的别名不作名称）
        /// </summary>
        public static string GetAssignStateString2(AssignmentState state)
        {
            // Every name except one equals its enum member's name, so the text shown is fixed here
            // and not taken from the member names.
            switch (state)
            {
                case AssignmentState.未签收: return "未签收";
                case AssignmentState.签收未办: return "签收未办";
                case AssignmentState.挂起未办: return "挂起未办";
                case AssignmentState.初始化: return "初始化";
                case AssignmentState.拟办: return "拟办";
                case AssignmentState.已转交: return "已转交";
                case AssignmentState.转交返回: return "转交返回";
                case AssignmentState.退回提交: return "退回提交";
                case AssignmentState.退回返回: return "退回返回";
                case AssignmentState.已改派: return "已改派";
                // A refused reassignment takes the flow history's name rather than its member
                // name.
                case AssignmentState.拒绝改派: return "已拒签";
                case AssignmentState.管理员回退: return "管理员回退";
                case AssignmentState.管理员撤销: return "管理员撤销";
                case AssignmentState.管理员改派: return "管理员改派";
                case AssignmentState.管理员跳转: return "管理员跳转";
                case AssignmentState.已删除: return "已删除";
                // A state not listed gets an empty string.
                default: return "";
            }
        }
    }
}

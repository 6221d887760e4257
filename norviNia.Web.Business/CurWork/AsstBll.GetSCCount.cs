using System.Web.UI;

namespace norviNia.Web.Business.CurWork
{
    public partial class AsstBll
    {
        /// <summary>
        /// 待后台任务定时提示：把页面给出的提示脚本登记为页面启动脚本（没有脚本时不登记）
        /// </summary>
        public void GetSCCount(Page page, string jsScript)
        {
            if (string.IsNullOrEmpty(jsScript))
            {
                return;
            }
            // The key is fixed per page type, so a second registration in the same request is
            // ignored. true wraps the script in script tags.
            page.ClientScript.RegisterStartupScript(page.GetType(), "_sc_count_js", jsScript, true);
        }
    }
}

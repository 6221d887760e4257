// Stand-in for AjaxControlToolkit's CollapsiblePanelExtender (third-party, not served here): it keeps the
// properties the pages set and draws nothing, so the target panel simply stays open.
using System.Web.UI;
using System.Web.UI.WebControls;

namespace AjaxControlToolkit
{
    public class CollapsiblePanelExtender : WebControl
    {
        public string TargetControlID { get; set; }
        public string ExpandControlID { get; set; }
        public string CollapseControlID { get; set; }
        public bool Collapsed { get; set; }
        public string BehaviorID { get; set; }

        protected override void Render(HtmlTextWriter writer)
        {
        }
    }
}

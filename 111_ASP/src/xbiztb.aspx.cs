using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using norviNia.Data.Transactions;
using norviNia.Web.Common;
using norviNia.Data.WebMetaClient;
using norviNia.Utility;
using norviNia.XBiz.XProcFlow;

public partial class xforms_xbiztb : PageBase
{
}

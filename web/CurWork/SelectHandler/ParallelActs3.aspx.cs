using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using norviNia.Utility;
using norviNia.Core;

public partial class CurWork_SelectHandler_ParallelActs3 : System.Web.UI.Page
{
}

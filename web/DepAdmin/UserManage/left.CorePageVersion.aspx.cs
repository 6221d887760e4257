using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using norviNia.EConsole.Business.Manage;
using norviNia.EConsole.Entity;
using norviNia.Core.Utilities;

public partial class UserManage_left : norviNia.Core.Page
{
}

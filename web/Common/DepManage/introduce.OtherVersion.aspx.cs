using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using norviNia.Core;
using norviNia.Core.Utilities;
using norviNia.Common.Utilities;
using norviNia.EConsole.Common;
using norviNia.EConsole.Utilities;
using norviNia.EConsole.Business.Handlers;
using norviNia.EConsole.Entity;
using norviNia.EConsole.Entity.CustomEntity;

public partial class DepManage_introduce : BasePage
{

}

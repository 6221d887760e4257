using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using norviNia.EConsole.Business;
using norviNia.EConsole.Entity;
using norviNia.EConsole.Common;

    public partial class GetOnLineUser_Index : System.Web.UI.Page
    {
       

}

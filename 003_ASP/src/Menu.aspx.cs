using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
//--------------------扩展-------------------

public partial class Archives_Menu : System.Web.UI.Page
{
   
}

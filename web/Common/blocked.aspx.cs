using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Security;

public partial class Common_blocked : System.Web.UI.Page
{
}

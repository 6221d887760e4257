using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using norviNia.Core;

public partial class Common_utl
{

	    /// <summary>
	    /// form1 control.
	    /// </summary>
	    /// <remarks>
	    /// Auto-generated field.
	    /// To modify move field declaration from designer file to code-behind file.
	    /// </remarks>
	    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
	}

//------------------------------------------------------------------------------
// Controls of the page's markup (web/CurWork/UpLoadAttach.aspx), declared for the page compiled into bin/: five
// rows of a file, its title and whether it is public, with the row's result.
//------------------------------------------------------------------------------
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public partial class CurWork_UpLoadAttach
{
    protected HtmlForm form1;
    protected HtmlInputFile File1, File2, File3, File4, File5;
    protected HtmlInputText txtTitle1, txtTitle2, txtTitle3, txtTitle4, txtTitle5;
    protected CheckBox chkrd1, chkrd2, chkrd3, chkrd4, chkrd5;
    protected Label Label1, Label2, Label3, Label4, Label5;
    protected HtmlInputHidden UploadFlag;
    protected Button UploadButton;
    protected Label TipInfo;
}

public partial class CurWork_EditWork
{
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    protected System.Web.UI.HtmlControls.HtmlInputHidden txtAssignOID;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hidProcessOID;
    protected System.Web.UI.HtmlControls.HtmlInputHidden HidIsFirst;
    protected System.Web.UI.HtmlControls.HtmlInputHidden txtDelay;
    protected System.Web.UI.HtmlControls.HtmlInputHidden txtDelayFlag;
    protected System.Web.UI.HtmlControls.HtmlInputHidden txtFormCount;
    protected System.Web.UI.WebControls.ImageButton btnEdit;
    protected System.Web.UI.WebControls.ImageButton BtnSave;
    protected System.Web.UI.WebControls.ImageButton btnBack;
    protected System.Web.UI.WebControls.ImageButton BtnSubmit;
    protected System.Web.UI.WebControls.ImageButton btnFinish;
    protected System.Web.UI.WebControls.Button btnHid;
    protected System.Web.UI.WebControls.Image ImgEdit;
    protected System.Web.UI.WebControls.Label labSecrecyLevel;
    protected System.Web.UI.WebControls.TextBox txtSubject;
    protected System.Web.UI.WebControls.DropDownList ddlCatalog;
    protected System.Web.UI.WebControls.Label lbCatalog;
    protected System.Web.UI.WebControls.Label labBizCharacter;
    protected System.Web.UI.WebControls.Label labDeptCatalogOID;
    protected System.Web.UI.WebControls.DropDownList ddlDeptCatalog;
    protected System.Web.UI.WebControls.Label lbBeginner;
    protected System.Web.UI.WebControls.Label lbBeginTime;
    protected System.Web.UI.WebControls.Label lbIsSubProc;
    protected System.Web.UI.WebControls.HyperLink hlProcLimitDate;
    protected System.Web.UI.WebControls.HyperLink hlActivityName;
    protected System.Web.UI.WebControls.Label lbDays;
    protected System.Web.UI.WebControls.Label lbFormTime;
    protected System.Web.UI.WebControls.Label labFormName;
    protected System.Web.UI.HtmlControls.HtmlTableCell tdFormTitle;
    protected System.Web.UI.HtmlControls.HtmlTableCell tdForm;
    protected System.Web.UI.WebControls.DropDownList drpOpinion;
    protected System.Web.UI.WebControls.TextBox txtOpinion;
    protected System.Web.UI.WebControls.GridView gvWorkList;
    protected System.Web.UI.WebControls.Label TipInfo;
}

/*
 * Code-behind for a page that edits one user record, addressed by the USEROID query value. The
 * first GET stores that id in ViewState and fills the form from UserBll and DepartmentBll. Every
 * request also builds a slash-separated list of the user's linked business tables and forms. The
 * update and password-reset handlers read the id back from ViewState, call UserBll, show the
 * outcome in TipInfo and log only on success. The return button makes the parent window navigate
 * away.
 */
using System;
using System.Linq;
using System.Threading;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using norviNia.Core.Database;
using norviNia.EConsole.Business;
using norviNia.EConsole.Utility;
using MCS.Library.Core;
using MCS.Library.SOA.DataObjects;

using System.Text;
using System.Data;

using norviNia.EConsole.Entity;
using System.Data.Common;
using norviNia.EConsole.Utility.DatabaseAttributeMapping;

public partial class UserManage_UserInfo_Edit : BasePage
{
    public UserManage_UserInfo_Edit()
    {
    }

    /// <summary>
    /// Stays at this placeholder when the user has no linked business rows, and holds an error span
    /// if the lookup throws.
    /// </summary>
    protected string bizdatashtml = "(无)";

    protected void Page_Load(object sender, EventArgs e)
    {
        // If USEROID is missing or non-numeric, TryParse leaves 0, and the lookup below is
        // skipped.
        long orgoid = 0;
        long.TryParse(Request["USEROID"], out orgoid);
        if (!IsPostBack && Request["USEROID"] != null)
        {
            SetViewState("USEROID", Request["USEROID"].ToString());
            DispEntityData(long.Parse(Request["USEROID"].ToString()));
        }
        // Runs on postbacks too, so the list is rebuilt on every request.
        if (orgoid > 0)
        {
            try
            {
                // The three branches resolve display names by link type: type 0 and type 10 match
                // table names case-insensitively in two different catalogs, and type 1 matches a
                // form definition by oid. UNION also drops duplicate (type, name) rows.
                string sql = string.Format(@"select a.xbiztype, b.cnname from eng_userxbiz a inner join eng_xbiztable b on a.xbiztype = 0 and upper(a.xbizname) = upper(b.tablename) where a.useroid = {0}
union select a.xbiztype, b.cnname from eng_userxbiz a inner join eng_biztable b on a.xbiztype = 10 and upper(a.xbizname) = upper(b.tablename) where a.useroid = {0}
union select a.xbiztype, b.name as cnname from eng_userxbiz a inner join eng_xformdefinition b on a.xbiztype = 1 and a.xbizname = b.oid where a.useroid = {0}",
orgoid);

                var dv = new DatabaseHelper().ExecuteDataSet(sql);
                if (dv.Tables[0].Rows.Count > 0)
                {
                    // The placeholder is cleared only once at least one row exists, e.g. rows "A"
                    // and "B" give "A/B".
                    bizdatashtml = "";
                    foreach (DataRow dr in dv.Tables[0].Rows)
                    {
                        if (bizdatashtml == "")
                        {
                            bizdatashtml = dr["cnname"].ToString();
                        }
                        else
                        {
                            bizdatashtml = bizdatashtml + "/" + dr["cnname"].ToString();
                        }
                    }
                }
            }
            catch (System.Threading.ThreadAbortException)
            {
                // NOTHING.
            }
            catch (Exception ex)
            {
                // Other failures show the exception message in an error span, with the message
                // passed through ReplaceForInnerText first.
                bizdatashtml = string.Format(NewAssistant.HtmlFmtErrorSpan, NewAssistant.ReplaceForInnerText(ex.Message));
            }
        }
    }

    protected void btnUpdate_Click(object sender, EventArgs e)
    {
        // The limit counts bytes in the default encoding, not characters, e.g. 31 ASCII letters
        // give 31 bytes and are rejected.
        if (Encoding.Default.GetByteCount(txtName.Text.Trim()) > 30)
        {
            TipInfo.Text = "用户姓名过长。";
            return;
        }
        UserData entity = new UserData();
        // The id comes from ViewState saved on the first GET, not from the query string.
        entity.Oid = long.Parse(GetViewState("USEROID"));
        entity.Code = txtCode.Text.Trim();
        entity.Name = txtName.Text.Trim();
        entity.Departmentoid = long.Parse(GetSelTextCtrl(selTxtParentoid));
        entity.Id = txtId.Text.Trim();
        entity.Officetel = txtOfficetel.Text.Trim();
        entity.Birthdate = null;
        entity.Mobile = txtMobile.Text.Trim();
        entity.Email = txtEmail.Text.Trim();
        entity.Delflag = 0;
        // Stores the selected position of the dropdown, not its value.
        entity.Islocked = this.drpIslocked.SelectedIndex;
        entity.Creatoroid = this.UserOIdInBase;
        entity.Memo = txtMemo.Text.Trim();
        entity.Sex = drpSex.SelectedValue; ;

        UserBll bll = new UserBll();
        // UserBll signals failure with -1 and keeps the message for GetError.
        if (bll.Update(entity, NewAssistant.CurrentUserOID) == -1)
        {
            TipInfo.Text = bll.GetError();
            return;
        }

        TipInfo.Text = "更新成功";

        // The log entry is written only after a successful update.
        this.WriteOperateLog("用户管理", "ENG_USER", "更新", string.Format("OID={0}", entity.Oid), string.Format("更新用户：{0}", entity.Id));
    }

    protected void btnReturn_Click(object sender, EventArgs e)
    {
        // Sends the parent back to the department now chosen in the selector, which may differ
        // from the one loaded.
        long strSelPortal = long.Parse(GetSelTextCtrl(selTxtParentoid));

        RefreshMain(strSelPortal);
    }
    #region 数据显示
    private void DispEntityData(long aOID)
    {
        UserBll entityBll = new UserBll();
        UserData modReport = entityBll.GetModel(aOID);
        txtCode.Text = modReport.Code.ToString();
        FillSelTextCtrlTextValue(modReport.Departmentoid);
        txtName.Text = modReport.Name.ToString();
        txtId.Text = modReport.Id.ToString();
        txtOfficetel.Text = modReport.Officetel.ToString();
        SetDropSelByValue(drpIslocked, modReport.Islocked.ToString());
        txtMobile.Text = modReport.Mobile.ToString();
        // The "(待验证)" marker shows only when the field has a value and its pending confirmation
        // code is non-empty.
        if (txtMobile.Text != "" && modReport.Confirmcode != "")
        {
            lblMobile.ForeColor = System.Drawing.Color.Red;
            lblMobile.Text = "(待验证)";
        }
        txtEmail.Text = modReport.Email.ToString();
        if (txtEmail.Text != "" && modReport.EmailConfirmCode != "")
        {
            lbEmail.ForeColor = System.Drawing.Color.Red;
            lbEmail.Text = "(待验证)";
        }
        txtMemo.Text = modReport.Memo.ToString();
        SetDropSelByValue(drpSex, modReport.Sex.ToString());

        // A non-null off-job reference means off post ("离岗"); otherwise the user is on post
        // ("在岗").
        if (modReport.OffJobOID != null)
        {
            lbOffJobState.Text = "离岗";
        }
        else
        {
            lbOffJobState.Text = "在岗";
        }
        // Appends to whatever the markup already holds in the label.
        lblNavigate.Text += string.Format("当前用户：{0}", modReport.Name);
    }
    private void FillSelTextCtrlTextValue(long aOid)
    {
        DepartmentBll funcBll = new DepartmentBll();
        DepartmentData func = funcBll.GetModel(aOid);
        // If the department is not found, the selector keeps its current text and value.
        if (func != null)
        {
            SetSelTextCtrlTextValue(selTxtParentoid, func.Shortname, func.Oid.ToString());
        }
    }
    private void RefreshMain(long strKeyValue)
    {
        string mySrcription = "<script Language=\"Javascript\"> ";
        // A non-empty retUrl wins and is JavaScript-encoded before going into the script.
        // Otherwise the parent goes to Main.aspx for the given department.
        if (Request["retUrl"] != null && Request["retUrl"].ToString() != null && Request["retUrl"].ToString() != "")
        {
            mySrcription += string.Format("parent.location.href='../{0}';", HttpUtility.JavaScriptStringEncode(Request["retUrl"].ToString()));
        }
        else
        {
            mySrcription += string.Format("parent.location.href='../Main.aspx?DEPOID={0}';", strKeyValue);
        }
        mySrcription += "</script>";

        // A startup script runs once the page has rendered in the browser, so the parent navigates
        // after this response loads.
        ClientScript.RegisterStartupScript(typeof(Page), "RefreshMain", mySrcription);
    }
    #endregion

    protected void btnClearPwd_Click(object sender, EventArgs e)
    {
        UserBll bll = new UserBll();

        long useroid = long.Parse(GetViewState("USEROID"));

        // Only the user id is passed, so UserBll decides the reset value, and -1 means it failed.
        if (bll.SetUserPwd(useroid) == -1)
        {
            TipInfo.Text = bll.GetError();
            return;
        }
        TipInfo.Text = "密码重置成功！";

        WriteOperateLog("用户管理", "ENG_USER", "重置密码", string.Format("OID={0}", useroid));
    }
}

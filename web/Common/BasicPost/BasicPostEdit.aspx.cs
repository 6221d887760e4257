/*
 * Edits one basic post record identified by the OID query parameter. On first load the level
 * dropdown is filled from the dictionary and the form is filled from the stored record. Update
 * reloads the record by the same OID, overwrites its editable fields from the form and saves it. A
 * successful save writes an operation log entry; a failed one shows the business layer's error.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.Common;
using norviNia.EConsole.Business;
using norviNia.EConsole.Entity;

public partial class BasicPost_BasicPostEdit : BasePage
{
    protected long OID;
    protected string basicPostName;
    protected string retUrl;
    protected void Page_Load(object sender, EventArgs e)
    {
        // Parameters are re-read on every request, postbacks included, so the click handlers
        // always see the OID and return URL from the query.
        OID = Convert.ToInt64(GetParaValue("OID"));
        basicPostName = GetParaValue("BasicPostName");
        retUrl = GetParaValue("retUrl");
        // The form is filled only on the first load, so values the user typed are not overwritten
        // on postback.
        if (!IsPostBack)
        {
            // The dropdown must be bound before the record is shown, or the stored level value has
            // no item to select.
            InitDropDownList();
            DispEntityData();
        }
    }
    protected void btnUpdate_Click(object sender, EventArgs e)
    {
        UnderlyingpostBll sTbl = new UnderlyingpostBll();
        // The record is fetched fresh and only the edited fields are replaced, so any other
        // columns keep their stored values.
        UnderlyingpostData stu = sTbl.GetModel(OID);
        stu.Name = txtName.Text.Trim();
        stu.Isparty = chkIsParty.Checked ? 1 : 0;
        // The selected value goes through Int16 first, so a level outside -32768..32767 raises an
        // OverflowException before saving.
        stu.Levelno = Convert.ToInt32(Convert.ToInt16(drpLevelNo.SelectedValue));
        // Saving through this page always marks the record as not deleted.
        stu.Isdeleted = 0;
        stu.Memo = txtMemo.Text.Trim();
        // Update returns -1 on failure; any other result counts as success.
        int falg = sTbl.Update(stu);
        if (falg == -1)
        {
            TipInfo.Text = sTbl.GetError();
        }
        else
        {
            WriteOperateLog("基础岗位管理", "ENG_UNDERLYINGPOST", "更新", String.Format("OID={0}", stu.Oid), String.Format("更新基础岗位：{0}", stu.Name));
            TipInfo.Text = "更新成功";
        }
    }
    private void InitDropDownList()
    {
        BindDropDownListByDictionary(drpLevelNo, "ENG_UNDERLYINGPOST", "LEVELNO");
    }
    private void DispEntityData()
    {
        UnderlyingpostBll gTbl = new UnderlyingpostBll();
        UnderlyingpostData gTu = gTbl.GetModel(OID);
        // If no record exists for the OID, the form stays empty.
        if (gTu != null)
        {
            txtName.Text = gTu.Name.ToString();
            SetDropSelByValue(drpLevelNo, gTu.Levelno.ToString());
            txtMemo.Text = gTu.Memo.ToString();
            chkIsParty.Checked = gTu.Isparty == 1;
        }

    }

    protected void btnReturn_Click(object sender, EventArgs e)
    {
        Response.Redirect(retUrl);
    }
}

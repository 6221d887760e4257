/*
 * Loads, shows and saves one user record in a web form page. On the first request, the user id
 * from the query string is stored in view state and the form is filled from the business layer and
 * from a direct row read. On every load with a positive id, a summary of the user's business-unit
 * and object permissions is built into an HTML string. The update and password-reset buttons read
 * the id back from view state, call the business layer, report the result in a tip label and write
 * an operation log. The return button emits a script that moves the parent window.
 */
using System.Text;
using norviNia.Core.Database;
using norviNia.EConsole.Business;
using norviNia.EConsole.Entity;
using System;
using System.Data;
using System.Web;
using System.Web.UI;

/// <summary>
/// EDIT 的摘要说明
/// </summary>
public partial class UserManage_UserInfo_Edit : BasePage
{
    /// <summary>
    /// Rendered by the markup after Page_Load fills it: names joined by "/", with "&lt;br /&gt;"
    /// between the two permission groups, "(无)" when both are empty, or an error span.
    /// </summary>
    protected string bizdatashtml = "";

    /// <summary>
    /// 增加页面属性
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
        long id;
        // TryParse leaves id at 0 when the parameter is missing or not numeric, and that skips the
        // permission section below; the display step parses the same value with long.Parse.
        long.TryParse(Request["USEROID"], out id);

        // Runs only on the first request; on postbacks the controls keep the values the user
        // posted, so refilling them here would overwrite the edits.
        if (!Page.IsPostBack && Request["USEROID"] != null)
        {
            SetViewState("USEROID", Request["USEROID"].ToString());
            DispEntityData(long.Parse(Request["USEROID"].ToString()));
        }

        // 业务数据权限
        if (id > 0)
        {
            try
            {
                // 1. 用户在逻辑表(跨业务组)或者业务表(业务子系统)的业务单元权限
                string sqlTxt = string.Format(@"select a.xbiztype, b.cnname from eng_userxbiz a inner join eng_xbiztable b on a.xbiztype = 0 and upper(a.xbizname) = upper(b.tablename) where a.useroid = {0} union select a.xbiztype, b.cnname from eng_userxbiz a inner join eng_biztable b on a.xbiztype = 10 and upper(a.xbizname) = upper(b.tablename) where a.useroid = {0} union select a.xbiztype, b.name as cnname from eng_userxbiz a inner join eng_xformdefinition b on a.xbiztype = 1 and a.xbizname = b.oid where a.useroid = {0} order by cnname", id);
                // The union matches the user's entries by type: 0 joins logical tables and 10
                // joins business tables, both by name ignoring case, and 1 joins form definitions
                // by oid; union also drops duplicate type/name pairs.
                DataSet dataSet = new DatabaseHelper().ExecuteDataSet(sqlTxt);
                if (dataSet.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dataRow in dataSet.Tables[0].Rows)
                    {
                        // The first name starts the string and later ones get a "/" prefix, so
                        // rows A, B, C give "A/B/C".
                        if (bizdatashtml == "")
                        {
                            bizdatashtml = dataRow["cnname"].ToString();
                        }
                        else
                        {
                            bizdatashtml += "/" + dataRow["cnname"].ToString();
                        }
                    }
                }

                // 2. 用户的授权对象权限
                sqlTxt = string.Format(@"
                    select a.*, b.CNNAME as TBCNNAME
                    from MIS_TBUSERRIGHT a 
                    inner join MIS_TB b on upper(a.TABLENAME)=upper(b.TABLENAME) 
                    where a.USEROID={0}
                    order by b.CNNAME
                    ", id);
                DataTable dtUR = new DatabaseHelper().ExecuteDataTable(sqlTxt);
                if (dtUR.Rows.Count > 0)
                {
                    string strTbText = "";
                    foreach (DataRow drUR in dtUR.Rows)
                    {
                        string strRight = "";
                        // Each object is prefixed "+" when CANVIEW is "1" and "-" otherwise, so
                        // rows (1, Orders) and (0, Stock) give "+Orders/-Stock".
                        strRight += drUR["CANVIEW"].ToString() == "1" ? "+" : "-";
                        strRight += drUR["TBCNNAME"].ToString();
                        if (strTbText == "")
                        {
                            strTbText = strRight;
                        }
                        else
                        {
                            strTbText = strTbText + "/" + strRight;
                        }
                    }

                    // The object list goes on its own line after the business units, or stands
                    // alone if there were none.
                    if (bizdatashtml == "")
                    {
                        bizdatashtml = strTbText;
                    }
                    else
                    {
                        bizdatashtml += "<br />" + strTbText;
                    }
                }

                if (bizdatashtml == "")
                {
                    bizdatashtml = "(无)";
                }
            }
            catch (System.Threading.ThreadAbortException) { }
            catch (Exception ex)
            {
                // Any other failure replaces everything built so far with the escaped message, so
                // no partial list is shown.
                bizdatashtml = string.Format(NewAssistant.HtmlFmtErrorSpan, NewAssistant.ReplaceForInnerText(ex.Message));
            }
        }
    }

    /// <summary>
    /// 返回按钮事件
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnUpdate_Click(object sender, EventArgs e)
    {
        // The limit counts bytes in the system default encoding, not characters; where that
        // encoding uses two bytes per Chinese character, 16 such characters (32 bytes) are
        // rejected.
        if (Encoding.Default.GetByteCount(txtName.Text.Trim()) > 30)
        {
            TipInfo.Text = "用户姓名过长。";
            return;
        }
        UserData entity = new UserData();
        // The id comes from the view state set on the first load, not from the query string.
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
        // The selected index is stored, while the display selects this dropdown by value, so the
        // item order must match the stored values.
        entity.Islocked = this.drpIslocked.SelectedIndex;
        entity.Creatoroid = this.UserOIdInBase;
        entity.Memo = txtMemo.Text.Trim();
        entity.Sex = drpSex.SelectedValue; ;

        UserBll bll = new UserBll();
        // A return of -1 means failure; the business layer's error text is shown and no log is
        // written.
        if (bll.Update(entity, NewAssistant.CurrentUserOID) == -1)
        {
            TipInfo.Text = bll.GetError();
            return;
        }

        TipInfo.Text = "更新成功";

        this.WriteOperateLog("用户管理", "ENG_USER", "更新", string.Format("OID={0}", entity.Oid), string.Format("更新用户：{0}", entity.Id));
    }

    protected void btnReturn_Click(object sender, EventArgs e)
    {
        // Uses the department currently chosen in the selector, which may differ from the saved
        // one.
        long strOID = long.Parse(GetSelTextCtrl(selTxtParentoid));
        RefreshMain(strOID);
    }

    protected void btnClearPwd_Click(object sender, EventArgs e)
    {
        UserBll bllObj = new UserBll();
        long aOID = long.Parse(GetViewState("USEROID"));

        // A return of -1 means failure, and only success is logged.
        if (bllObj.SetUserPwd(aOID) == -1)
        {
            TipInfo.Text = bllObj.GetError();
        }
        else
        {
            TipInfo.Text = "密码重置成功！";
            base.WriteOperateLog("用户管理", "ENG_USER", "重置密码", string.Format("OID={0}", aOID), null);
        }
    }

    /// <summary>
    /// 显示用户实体数据
    /// </summary>
    /// <param name="aOID">OID值</param>
    private void DispEntityData(long aOID)
    {
        UserBll bll = new UserBll();

        UserData aModel = bll.GetModel(aOID);
        txtCode.Text = aModel.Code.ToString();
        FillSelTextCtrlTextValue(aModel.Departmentoid);
        txtName.Text = aModel.Name.ToString();
        txtId.Text = aModel.Id.ToString();
        txtOfficetel.Text = aModel.Officetel.ToString();
        SetDropSelByValue(drpIslocked, aModel.Islocked.ToString());
        txtMobile.Text = aModel.Mobile.ToString();
        // A non-empty confirm code next to a filled number marks the number as still unverified.
        if (txtMobile.Text != "" && aModel.Confirmcode != "")
        {
            lblMobile.ForeColor = System.Drawing.Color.Red;
            lblMobile.Text = "(待验证)";
        }
        txtEmail.Text = aModel.Email.ToString();
        if (txtEmail.Text != "" && aModel.EmailConfirmCode != "")
        {
            lbEmail.ForeColor = System.Drawing.Color.Red;
            lbEmail.Text = "(待验证)";
        }
        txtMemo.Text = aModel.Memo.ToString();
        SetDropSelByValue(drpSex, aModel.Sex.ToString());
        // A non-null OffJobOID shows the user as off the job.
        if(aModel.OffJobOID != null)
        {
            lbOffJobState.Text = "离岗";
        }
        else
        {
            lbOffJobState.Text = "在岗";
        }
        lblNavigate.Text += string.Format("当前用户：{0}", aModel.Name);

        // These three phone fields come from the raw ENG_USER row; if no row comes back, they are
        // left unchanged.
        DataRow viewData = new DatabaseHelper().ExecuteDataRow(string.Format("select * from ENG_USER where OID={0}", aOID));
        if (viewData != null)
        {
            txtEXTNUMBER.Text = viewData["EXTNUMBER"].ToString();
            txtEMPHNUMBER.Text = viewData["EMPHNUMBER"].ToString();
            txtMBSHORTNUMBER.Text = viewData["MBSHORTNUMBER"].ToString();
        }
    }

    private void FillSelTextCtrlTextValue(long aOid)
    {
        // If the department is not found, the selector is left unchanged.
        DepartmentData newObj = new DepartmentBll().GetModel(aOid);
        if (newObj != null)
        {
            SetSelTextCtrlTextValue(selTxtParentoid, newObj.Shortname, newObj.Oid.ToString());
        }
    }


    /// <summary>
    /// 刷新父窗口
    /// </summary>
    /// <param name="strKeyValue"></param>
    private void RefreshMain(long strKeyValue)
    {
        string strScript = "<script Language=\"Javascript\"> ";
        // A non-empty retUrl is taken relative to the parent folder and encoded as a JavaScript
        // string literal.
        if (Request["retUrl"] != null && Request["retUrl"].ToString() != "")
        {
            strScript += string.Format("parent.location.href='../{0}';", HttpUtility.JavaScriptStringEncode(Request["retUrl"].ToString())); ;
        }
        else
        {
            strScript += string.Format("parent.location.href='../Main.aspx?DEPOID={0}';", strKeyValue);
        }

        strScript += "</";
        strScript += "script>";

        // The "RefreshMain" key registers this script once per page.
        Page.ClientScript.RegisterStartupScript(typeof(Page), "RefreshMain", strScript);
    }
}

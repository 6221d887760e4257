/*
 * Shows every right that can be assigned to one actual post as a list of checkboxes and grants or
 * revokes a right as soon as its checkbox changes. The page reads the post OID and the acting
 * user's post OID from parameters on every request, along with the post's current rights. It uses
 * those rights only to tick the boxes when the list is bound on the first load. Each change is
 * written straight to the post-right table and logged. A ViewState flag records whether the post's
 * underlying post sits at the lowest level.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using norviNia.EConsole.Entity;
using norviNia.EConsole.Business;
using norviNia.EConsole.Common;
using norviNia.Core.Database;

public class DepAdmin_ActualPost_right : BasePage, System.Web.SessionState.IRequiresSessionState
{
    protected long oid;
    protected long userPostOid;
    protected string postName;
    protected DataSet postRightDs;
    protected HtmlHead Head1;
    protected Button btReturn;
    protected Label lblPostName;
    protected DataList dlRight;
    protected HtmlForm form1;
    private PostRightBll postRightBll = new PostRightBll();

    protected void Page_Load(object sender, EventArgs e)
    {
        // long.Parse throws if OID or PostOid is missing or not numeric.
        oid = long.Parse(GetParaValue("OID"));
        userPostOid = long.Parse(GetParaValue("PostOid"));
        postName = GetParaValue("ActualPostName");
        postRightDs = postRightBll.GetpostRight(oid);

        if (!IsPostBack)
        {
            // Any failure of the lowest-level lookup is swallowed, leaving isMinLevelPost at its
            // default of 0.
            try
            {
                DatabaseHelper dh = new DatabaseHelper();
                // The query returns this post's OID only when its underlying post has the smallest
                // level number in the level table; otherwise it returns no row.
                object obj = dh.ExecuteScalar(string.Format("select a.oid  from eng_actualpost a, eng_underlyingpost b where a.underlyingpostoid = b.oid and a.oid = {0} and b.levelno = (select min(levelno) from con_underlyingpostlevel)", oid));
                if (obj != null && obj != DBNull.Value)
                {
                    isMinLevelPost = 1;

                }

            }
            catch
            {

            }
            lblPostName.Text = HttpUtility.HtmlEncode(postName);
            BindDl();
        }
    }

    private void BindDl()
    {
        DataSet ds;
        RightBll bll = new RightBll();
        // Departments other than the root see the rights whose type starts with 2 plus types 11
        // and 12. The root department sees all types starting with 1 or 2.
        if (GetParaValue("PostDep") != ConstData.GetDepRoot().ToString())
        {
            ds = bll.GetList("RightType Like'2%' or RightType ='11' or RightType ='12'");
        }
        else
        {
            ds = bll.GetList("RightType Like'2%' or RightType Like'1%'");
        }
        dlRight.DataSource = ds;
        dlRight.DataBind();
    }

    protected void dlRight_ItemDataBound(object sender, DataListItemEventArgs e)
    {
        // An ItemIndex of -1 marks header and footer items, which have no data key.
        if (e.Item.ItemIndex != -1)
        {
            long rightOid = Convert.ToInt64(dlRight.DataKeys[e.Item.ItemIndex]);
            CheckBox chk = (CheckBox)e.Item.FindControl("chkSetRight");
            chk.Checked = IsHaveRight(rightOid);
            // The confirmallow check is placed before any existing onclick script, so a declined
            // confirmation returns false and stops the click before the postback.
            chk.Attributes.Add("onclick", string.Format("if (!confirmallow('{0}', '{1}')) return false;{2}",
                chk.ClientID, chk.Text, chk.Attributes["onclick"]));
        }
    }

    private bool IsHaveRight(long rightOid)                  //判断是否有此权限
    {
        DataView dv = postRightDs.Tables[0].DefaultView;
        // Each call replaces the filter on the shared default view, so the count reflects only the
        // right being checked.
        dv.RowFilter = "rightOid = " + rightOid;
        if (dv.Count > 0)
        {
            return true;
        }
        return false;
    }

    protected void chkSetRight_CheckedChanged(object sender, EventArgs e)
    {
        // The sender is matched against each row's checkbox to find which row's data key holds the
        // right being changed.
        foreach (DataListItem row in dlRight.Items)
        {
            CheckBox chk = (CheckBox)row.FindControl("chkSetRight");
            if ((CheckBox)sender == chk)
            {
                if (chk.Checked)     //授权给岗位 ,现在的OID为左边用户点击所选中的
                {
                    PostRightData postright = new PostRightData();
                    postright.Createpostoid = userPostOid;
                    postright.Postoid = oid;
                    postright.Rightoid = Convert.ToInt64(dlRight.DataKeys[row.ItemIndex]);
                    int rec = postRightBll.Add(postright);
                    // Add and Delete both signal failure with -1. In that case the checkbox is set
                    // back to its previous state so the page matches the stored rights.
                    if (rec != -1)
                    {
                        ShowMessageBox("授权成功!");
                        WriteOperateLog("岗位管理", "CON_POSTRIGHT", "授权",
                            "postOid=" + oid + " and rightOid=" + postright.Rightoid,
                            "给 " + new ActualpostBll().GetModel(oid).Name + " 授 " + new RightBll().GetModel(postright.Rightoid).Name);
                    }
                    else
                    {
                        ShowMessageBox("授权失败");
                        chk.Checked = false;
                    }
                }
                else
                {
                    int rec = postRightBll.Delete(Convert.ToInt64(dlRight.DataKeys[row.ItemIndex]), oid);  //根据postOid,rightOid作用删除权限
                    if (rec != -1)
                    {
                        ShowMessageBox("取消授权成功!");
                        WriteOperateLog("岗位管理", "CON_POSTRIGHT", "取消授权",
                            "postOid=" + oid + " and rightOid=" + System.Convert.ToInt64(dlRight.DataKeys[row.ItemIndex]),
                            new ActualpostBll().GetModel(oid).Name + " 取消 " + new RightBll().GetModel(Convert.ToInt64(dlRight.DataKeys[row.ItemIndex])).Name);
                    }
                    else
                    {
                        ShowMessageBox("取消授权失败");
                        chk.Checked = true;
                    }
                }
            }
        }
    }

    protected void btReturn_Click(object sender, EventArgs e)
    {
        string retUrl = GetParaValue("retUrl");
        // A return address that fails the local check leaves the user on this page with no
        // redirect.
        if (IsLocalUrl(retUrl))
        {
            Response.Redirect(retUrl);
        }
    }

    private static bool IsLocalUrl(string url)
    {
        if (string.IsNullOrEmpty(url))
        {
            return false;
        }
        // Backslashes are turned into forward slashes before the check, so "\\host" becomes
        // "//host" and is rejected as protocol-relative.
        string trimmed = url.Trim().Replace('\\', '/');
        if (trimmed.StartsWith("//"))
        {
            return false;
        }
        Uri absolute;
        return !Uri.TryCreate(trimmed, UriKind.Absolute, out absolute);
    }

    /// <summary>
    /// Stored in ViewState because it is set only on the first load and must survive later
    /// postbacks. It reads as 0 until set.
    /// </summary>
    protected int isMinLevelPost
    {
        set
        {
            ViewState["isMinLevelPost"] = value;
        }
        get
        {
            if (ViewState["isMinLevelPost"] == null)
            {
                return 0;
            }
            else
            {
                return (int)ViewState["isMinLevelPost"];
            }
        }
    }
}

/*
 * A popup that picks one user in one department, either from posts grouped with their users or
 * from a name or ID search that lists each matching user's posts. Every load reads the OID,
 * ShortName and ExcUserOid query values; ExcUserOid holds user OIDs separated by underscores that
 * are left out of both lists. Both grids render radio inputs named userrad whose value is
 * "postOid:userOid:name". btnOk_Click sends the checked value back through window.returnValue and
 * closes the window. btnBypost_Click reloads the page with the same query values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using norviNia.Core;
using norviNia.Web.Business.Console;

/// <summary>
/// 单选部门岗位用户
/// </summary>
public partial class SelectOptions_SelectDepPostUserSingleMain : BasePage
{
    /// <summary>
    /// Maps a post OID to its department path for the current request, so users who share a post
    /// cost one path lookup.
    /// </summary>
    private readonly Dictionary<long, string> _postDepts = new Dictionary<long, string>();


    /// <summary>
    /// Stays 0 when ShortName is empty, and both bind methods then do nothing.
    /// </summary>
    protected long OID;

    protected string DepName;

    protected string ret;

    /// <summary>
    /// ExcUserOid split on '_'; for example "12_34" gives {"12","34"}, and an empty value gives one
    /// empty element.
    /// </summary>
    protected string[] ExcUserArrary;

    /// <summary>
    /// 排除的隐藏的数据
    /// </summary>
    protected string ExcSqlUserOid;

    /// <summary>
    /// 排除的用户OID
    /// </summary>
    protected string ExcUserOid;


    /// <summary>
    /// Users of every post in the department, each with a postoid column. It is filled in BindGrid
    /// before CtrlGrid.DataBind so that CtrlGrid_RowDataBound can filter it per post.
    /// </summary>
    private DataTable _postsUsersWithOnlineInfo;
    protected void Page_Load( object sender, EventArgs e )
    {
        Response.CacheControl = "no-cache";
        ExcUserOid = GetParaValue("ExcUserOid");
        ExcUserArrary = ExcUserOid.Split('_');
        // Same list in comma form, for example "12_34" becomes "12,34".
        ExcSqlUserOid = ExcUserOid.Replace('_', ',');
        DepName = GetParaValue( "ShortName" );

        if (DepName != "")
        {
            this.lblDep.Text = HttpUtility.HtmlEncode(DepName);
            // OID is parsed only when a department name was passed; a non-numeric OID makes
            // Int64.Parse throw.
            OID = Int64.Parse(GetParaValue("OID"));
        }
        else
        {
            this.lblDep.Text = "请先选择一个部门";
        }

        // The post grid is bound only on the first request, and later requests rely on the button
        // handlers.
        if (!IsPostBack)
        {
            btnByUser.Visible = true;
            this.txtUserNameCn.Visible = true;
            BindGrid();
        }
        txtUserNameCn.Attributes["onkeypress"] = "onsearchtxtclk();";
        // Registered on every request, so dosearch() exists after postbacks too; it posts back as
        // if btnByUser were clicked.
        String js = ClientScript.GetPostBackEventReference(this.btnByUser, "");
        js = "<script type=\"text/javascript\">function dosearch() { " + js + "; } </script>";
        ClientScript.RegisterClientScriptBlock(this.GetType(), "jsdosearch", js);
    }

    private void BindGrid()
    {
        if (OID != 0)
        {
            // DataBind is delayed until the user table is loaded and filtered, because the row
            // handler reads that table.
            DataTable dtPost = DepBll.GetPostByDepOid(OID);
            CtrlGrid.DataSource = dtPost;
            _postsUsersWithOnlineInfo = DepBll.GetDepPostUsersWithOnlineInfo( OID );
            // Matching rows are collected first and removed afterwards, since removing from Rows
            // while enumerating it would break the foreach. The inner loop stops at the first
            // excluded OID that matches.
            if (_postsUsersWithOnlineInfo != null && _postsUsersWithOnlineInfo.Rows.Count > 0 && ExcUserOid != "")
            {
                var list = new List<DataRow>();
                foreach (DataRow dr in _postsUsersWithOnlineInfo.Rows)
                {
                    foreach (string exc in ExcUserArrary)
                    {
                        if (dr["OID"].ToString() == exc)
                        {
                            if (list.IndexOf(dr) >= 0)
                                break;
                            list.Add(dr);
                            break;
                        }
                    }
                }
                foreach (DataRow dr in list)
                {
                    _postsUsersWithOnlineInfo.Rows.Remove(dr);
                }
            }
            CtrlGrid.DataBind();
        }
    }
    //绑定用户
    private void BindGridUser()
    {
        if ( OID != 0 )
        {
            String _fi = "";
            // With an empty search box no filter is built, so all department users are listed.
            if (this.txtUserNameCn.Text.Trim() != "")
            {
                string _keyword = this.txtUserNameCn.Text.Trim().Replace("'", "''");
                // Keeps only the pieces that parse as numbers; for example "12_x_34" yields
                // "12,34".
                string _excOids = String.Join(",", ExcUserArrary.Where(s => { long v; return Int64.TryParse(s, out v); }).ToArray());
                if (_excOids != "")
                {
                    _fi = String.Format( " where (Id like'%{0}%' or Name like '%{1}%') and oid not in({2})", _keyword, _keyword, _excOids );
                }
                else
                {
                    _fi = String.Format(" where (Id like'%{0}%' or Name like '%{1}%')", _keyword, _keyword);
                }
                
            }
            DataTable _dtUser = DepBll.GetDepUsersWithOnlineInfo( OID, _fi );
            // Extra column filled below with the plain name, or the name in a span carrying the
            // selection attributes when any are returned.
            _dtUser.Columns.Add( "UserNameHtml", typeof( String ) );
            string html, attr;
            foreach (DataRow dr in _dtUser.Rows)
            {
                html = dr["NAME"].ToString();
                attr = NewAssistant.GetUserNameElementAttrForSelection(dr, true);
                if (!string.IsNullOrEmpty(attr))
                {
                    html = string.Format("<span {0}>{1}</span>", attr, dr["NAME"]);
                }
                dr["UserNameHtml"] = html;
            }
            CtrlGridUser.DataSource = _dtUser;
            CtrlGridUser.DataBind();
        }
    }

    //绑定岗位
    protected void CtrlGrid_RowDataBound( object sender, GridViewRowEventArgs e )
    {
        if ( e.Row.RowType == DataControlRowType.DataRow )
        {
            Label lblUserOpenWindow = new Label();
            if ( _postsUsersWithOnlineInfo == null )
            {
                lblUserOpenWindow.Text = "取得的用户表为空。";
                lblUserOpenWindow.ForeColor = System.Drawing.Color.Red;
            }
            else
            {
                // The table's one DefaultView is refiltered for each grid row, so each row sees
                // only its own post's users, ordered by userpriority and then oid.
                long _tempPostoid = Int64.Parse( ( ( DataRowView )e.Row.DataItem )[ "oid" ].ToString() );
                DataView dvPostUsers = _postsUsersWithOnlineInfo.DefaultView;
                dvPostUsers.RowFilter = String.Format( "postoid = {0}", _tempPostoid );
                dvPostUsers.Sort = "userpriority, oid";
                if (dvPostUsers.Count > 0)
                {
                    string allStr = "";
                    string uId, attr;
                    foreach (DataRowView drv in dvPostUsers)
                    {
                        // The element id joins user and post OIDs; user 12 in post 5 gives
                        // "rd125". The value carries "5:12:name".
                        uId = "rd" + drv["oid"].ToString() + drv["postoid"].ToString();
                        attr = NewAssistant.GetUserNameElementAttrForSelection(drv.Row, false);
                        allStr += String.Format("<input id ='{0}' name='userrad' type='radio' value='{1}' style='cursor: hand;'/><label for='{0}' {2} style='cursor: hand;'>{3}</label>", uId, HttpUtility.HtmlEncode(_tempPostoid + ":" + drv["oid"].ToString() + ":" + drv["Name"].ToString()), attr, HttpUtility.HtmlEncode(drv["Name"].ToString()));
                    }
                    lblUserOpenWindow.Text = allStr;
                }
                else
                {
                    // A post with no remaining users shows this text in a disabled label.
                    lblUserOpenWindow.Text = "暂无用户";
                    lblUserOpenWindow.Enabled = false;
                }
            }
            e.Row.Cells[ 0 ].Controls.Add( lblUserOpenWindow );

        }
    }

    protected void btnOk_Click( object sender, EventArgs e )
    {
        // Only one userrad radio can be checked because all of them share one name across both
        // grids.
        ret = Request[ "userrad" ].ToString();
        String jscode = String.Format("<SCRIPT language=\"JavaScript\">" +
                            "  window.returnValue='{0}';" +
                            "  window.close(); " +
                            "</SCRIPT>", ToJsStringContent(ret));
        Response.Write(jscode);
    }

    private static string ToJsStringContent(string value)
    {
        var sb = new System.Text.StringBuilder(value.Length);
        foreach (char c in value)
        {
            if (char.IsLetterOrDigit(c) || c == ':' || c == ' ')
                sb.Append(c);
            else
                sb.AppendFormat("\\u{0:x4}", (int)c);
        }
        return sb.ToString();
    }

    protected void btnCancle_Click( object sender, EventArgs e )
    {
        // Closes the popup without setting window.returnValue.
        String jscode = String.Format("<SCRIPT language=\"JavaScript\">" +
                            "  window.close(); " +
                            "</SCRIPT>");
        Response.Write(jscode);
    }

    protected void btnByUser_Click( object sender, EventArgs e )
    {
        // Switches to the search view; btnBypost lets the user return to the post view.
        this.btnBypost.Visible = true;
        this.CtrlGrid.Visible = false;
        this.CtrlGridUser.Visible = true;
        this.BindGridUser();
    }

    protected void btnBypost_Click( object sender, EventArgs e )
    {
        // A fresh GET request, so IsPostBack is false and BindGrid rebuilds the post view with the
        // same department and exclusions.
        Response.Redirect( String.Format( "SelectDepPostUserSingleMain.aspx?OID={0}&ShortName={1}&ExcUserOid={2}", OID, DepName, ExcUserOid ) );
    }

    protected void CtrlGridUser_RowDataBound( object sender, GridViewRowEventArgs e )
    {
        if ( e.Row.RowType == DataControlRowType.DataRow )
        {
            Int64 _tempUserOID = Int64.Parse( ( ( DataRowView )e.Row.DataItem )[ "oid" ].ToString() );
            string _tempusername = ( ( DataRowView )e.Row.DataItem )[ "Name" ].ToString();
            // Runs one post lookup for each user row shown.
            DataTable _dtPosts = UserBll.GetUserPostByOid( _tempUserOID );
            String _allStr = "";
            Label lblUserOpenWindow = new Label();
            if ( _dtPosts != null && _dtPosts.Rows.Count > 0 )
            {
                for ( int i = 0; i < _dtPosts.Rows.Count; i++ )
                {
                    long postOid = Int64.Parse(_dtPosts.Rows[i]["Postoid"].ToString());
                    string depPath;
                    // Uses the path cached per post, or fetches it once and falls back to the post
                    // OID text when the path is empty.
                    if (_postDepts.ContainsKey(postOid))
                    {
                        depPath = _postDepts[postOid];
                    }
                    else
                    {
                        depPath = PublicAssistant.GetDeptPathByPostOID(postOid, false);
                        if (string.IsNullOrEmpty(depPath))
                        {
                            depPath = postOid.ToString();
                        }
                        _postDepts[postOid] = depPath;
                    }
                    // Uses the same id scheme and value format as the post grid, so btnOk_Click
                    // reads either view the same way.
                    String _id = "rd" + _tempUserOID.ToString() + _dtPosts.Rows[ i ][ "postoid" ].ToString();
                    _allStr += String.Format( "<input name='userrad' id='{0}' type='radio' value='{1}' style='cursor: hand;'/><label for='{0}' style='cursor: hand;'>{2}</label><br>", _id, postOid.ToString() + ":" + _tempUserOID + ":" + _tempusername, depPath + "：" + _dtPosts.Rows[ i ][ "PostName" ]);
                }
                lblUserOpenWindow.Text = _allStr;
            }
            else
            {
                // A user without posts gets a disabled label and no radio to pick.
                lblUserOpenWindow.Text = "暂无岗位";
                lblUserOpenWindow.Enabled = false;
            }
            e.Row.Cells[ 0 ].Controls.Add( lblUserOpenWindow );
        }
    }
}

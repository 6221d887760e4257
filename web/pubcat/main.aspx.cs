/*
 * Lists finished processes (state 10, procresult 1) filed under the selected catalog or any of its
 * descendants, one page at a time, each with a dropdown of its attachments. Page_Load reads
 * catoid, catname and the page number from the query string on first load, or from posted form
 * fields afterwards. BindProcessData then builds the search SQL, runs it through a paging stored
 * procedure, sets up the pager and renders the table into dsHtmlString. A postback carrying
 * dlarccontentoid also sends that attachment file back.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Web;
using System.Web.UI.WebControls;
using norviNia.Core;
using norviNia.Core.Database;
using norviNia.Web.Common;
using SysBizInfo = norviNia.Web.Common.SysBizInfo;

public partial class pubcat_main : BasePage
{
    #region ×Ô¶¨Òå³ÉÔ±±äÁ¿

    /// <summary>
    /// Always the text of a parsed long or the configured root OID, since it is formatted straight
    /// into SQL.
    /// </summary>
    protected string catoid = "";
    protected string catname = "";

    /// <summary>
    /// Page to fetch; it starts at 1 and is replaced by the value the paging procedure returns
    /// through its InputOutput parameter.
    /// </summary>
    protected int currentPageNumber = 1;

    protected int windefw;
    protected int windefh;

    /// <summary>
    /// Pager plus result table HTML, or an error span when binding fails; it is rebuilt on every
    /// request.
    /// </summary>
    protected string dsHtmlString;

    private DatabaseHelper _dbHelper = new DatabaseHelper(SysBizInfo.SysBizString.Instance.DBCommandTimeout);

    private Controls.Paging _ecoPagingCtrl = new Controls.Paging();

    private int pageSize = 15;	//分页控件pageSize


    /// <summary>
    /// Rows of the current page, set by BindProcessData and read by GetRenderHtml.
    /// </summary>
    private DataTable _dataTable = null;

    #endregion

    #region Page_Load事件 - 初始化，获取URL地址中部分参数

    protected void Page_Load(object sender, System.EventArgs e)
    {
        //添加进客户端事件
        txtSubject.Attributes["onblur"] = "RemoveInvalidCharsInTextBox(this, ' ~@#$%&()-_+=[]{}|\\:;,./')";
        txtAttachName.Attributes["onblur"] = "RemoveInvalidCharsInTextBox(this, '@[]()-_.')";



        windefw = SysBizInfo.SysBizString.Instance.attachwindefw;
        windefh = SysBizInfo.SysBizString.Instance.attachwindefh;

        //根据URL地址获取必要执行参数
        long tempLongValue;
        // On postback the values come from posted fields rather than the URL; currentPageNumber
        // uses int.Parse, so a missing or non-numeric field throws here.
        if (Page.IsPostBack)
        {
            if (long.TryParse(Request.Form["catoid"], out tempLongValue))
            {
                catoid = tempLongValue.ToString();
            }
            else
            {
                catoid = SysBizInfo.SysBizString.Instance.PublicDeptCatalogOID.ToString();
            }
            catname = Request.Form["catname"];
            currentPageNumber = int.Parse(Request.Form["currentPageNumber"]);
        }
        else
        {
            // Only the first load checks that a root catalog is configured; postbacks skip this
            // check.
            if (SysBizInfo.SysBizString.Instance.PublicDeptCatalogOID <= 0)
            {
                Response.Clear();
                Response.Write("此模块不可用。");
                try
                {
                    Response.End();	//触发ThreadAbortException，所以使用try {} catch {}

                }
                catch
                {

                }
                return;
            }

            if (long.TryParse(this.Request.QueryString["catoid"], out tempLongValue))
            {
                catoid = tempLongValue.ToString();
            }
            else
            {
                catoid = SysBizInfo.SysBizString.Instance.PublicDeptCatalogOID.ToString();
            }

            if (!string.IsNullOrEmpty(Request.QueryString["subject"]))
            {
                txtSubject.Text = Request.QueryString["subject"].Trim();
            }



            try
            {
                // A null result means the catalog OID has no row, which is reported through the
                // catch below as the whole response.
                object obj = _dbHelper.ExecuteScalar(string.Format("select name from eng_deptbusinesscatalog where oid = {0}", catoid));
                if (obj == null)
                {
                    throw new Exception(string.Format("找不到分类({0})。", catoid));
                }

                catname = obj.ToString();
            }
            catch (System.Threading.ThreadAbortException)
            {

            }
            catch (Exception exception)
            {
                Response.Clear();
                Response.Write(exception.Message);
                try
                {
                    Response.End();	//触发ThreadAbortException，所以使用try {} catch {}

                }
                catch
                {

                }
            }
        }

        ClientScript.RegisterClientScriptBlock(this.GetType(), "jsAttachTypeClientFunction", AttachTypes.Instance.GetClientFunctionJS(true));

        // Runs on first load and on every postback, so the list is always rebuilt with the current
        // filter textboxes.
        btnSearch.Text = string.Format("搜索【{0}】", catname);
        string exceptionMessage = this.BindProcessData();
        if (exceptionMessage != null)
        {
            dsHtmlString = string.Format(@"<span class=""errmsg"">错误：{0}</span>", exceptionMessage);
        }

        if (Page.IsPostBack)
        {
            // Every postback must post a dlarccontentoid field, since Trim is called on it. A
            // non-empty value triggers the download after the list is bound.
            if (Request.Form["dlarccontentoid"].Trim() != "")
            {
                this.DownloadAttachFileByArcContentOID(Convert.ToInt64(Request.Form["dlarccontentoid"]));
            }
        }

    }

    #endregion

    #region 绑定数据

    /// <summary>
    /// Returns null on success or the exception message, which Page_Load turns into an error span
    /// in place of the list. The search SQL is passed as text to the paging procedure with order
    /// 'b.endtime desc', page number and page size. The procedure fills the rows,
    /// v_totalRecordCount and v_pageNumber, which feed the pager.
    /// </summary>
    private string BindProcessData()
    {
        try
        {
            // Trimmed here so both the SQL filters and the echoed textboxes use the trimmed text.
            txtSubject.Text = txtSubject.Text.Trim();
            txtAttachName.Text = txtAttachName.Text.Trim();

            //构造检索数据的sql语句
            string sql = this.ConstructSqlString();

            //根据检索SQL语句，获取结果数据
            DbParameter para1 = _dbHelper.CreateParameter("v_sql", norviNiaDataType.String, sql);
            DbParameter para2 = _dbHelper.CreateParameter("v_colNames", norviNiaDataType.String, _dbHelper.DatabaseType == norviNiaDatabaseType.Oracle ? null : "*");
            DbParameter para3 = _dbHelper.CreateParameter("v_orderBy", norviNiaDataType.String, "b.endtime desc");
            DbParameter para4 = _dbHelper.CreateParameter("v_pageNumber", norviNiaDataType.Numeric, currentPageNumber, ParameterDirection.InputOutput);
            DbParameter para5 = _dbHelper.CreateParameter("v_pageSize", norviNiaDataType.Numeric, pageSize);
            DbParameter para6 = _dbHelper.CreateParameter("v_totalRecordCount", norviNiaDataType.Numeric, null, ParameterDirection.Output);
            DbParameter para7 = _dbHelper.CreateParameter("v_refCur", norviNiaDataType.Cursor, null, ParameterDirection.Output);

            // The Oracle procedure sits in package PKG_PUBLIC; on SQL Server the two parts are
            // joined with an underscore.
            string pkgName = "PKG_PUBLIC.GetPagedRecordSet";
            if (this._dbHelper.DatabaseType == norviNiaDatabaseType.SqlServer)
            {
                pkgName = "PKG_PUBLIC_GetPagedRecordSet";
            }

            DataSet ds = _dbHelper.ExecuteSPDataSet(pkgName, new DbParameter[] { para1, para2, para3, para4, para5, para6, para7 }, true);
            this._dataTable = ds.Tables[0];

            currentPageNumber = Convert.ToInt32(_dbHelper.GetParameterValue(para4));

            this._ecoPagingCtrl.TitleFirstPage = "第一页";
            this._ecoPagingCtrl.TitleLastPage = "最后一页";
            this._ecoPagingCtrl.TitlePreviousPage = "上一页";
            this._ecoPagingCtrl.TitleNextPage = "下一页";
            this._ecoPagingCtrl.TotalEntriesFormatString = "共{0}条数据";
            this._ecoPagingCtrl.RenderNothingWhenNoEntry = true;
            this._ecoPagingCtrl.ClientFunNameForPageLinks = "onEcoPagingLinkClick";
            this._ecoPagingCtrl.PageSize = pageSize;
            // TotalEntries and CurrentPage drive the pager links. With RenderNothingWhenNoEntry an
            // empty result shows no pager, and page links call the client function
            // onEcoPagingLinkClick.
            this._ecoPagingCtrl.TotalEntries = Convert.ToInt32(_dbHelper.GetParameterValue(para6));
            this._ecoPagingCtrl.CurrentPage = currentPageNumber;

            dsHtmlString = GetRenderHtml();
        }
        catch (Exception exception)
        {
            string exceptionMessage = exception.Message;
            return exceptionMessage;
        }

        return null;
    }

    /// <summary>
    /// Joins the selected catalog and all its descendants to finished processes. The distinct
    /// removes duplicates that the attachment join creates when a process has several matching
    /// attachments.
    /// </summary>
    private string ConstructSqlString()
    {
        string sql;
        if (this._dbHelper.DatabaseType == norviNiaDatabaseType.Oracle)
        {
            sql = string.Format("select distinct a.name as deptcatname, b.oid, b.subject, b.endtime from (select oid, name from eng_deptbusinesscatalog connect by prior oid = parentoid start with oid = {0}) a inner join eng_process b on a.oid = b.deptcatalogoid and b.state = 10 and b.procresult = 1", catoid);
        }
        else
        {
            sql = string.Format("select distinct a.name as deptcatname, b.oid, b.subject, b.endtime from dbo.PKG_CON_COMMON_msfunGetDeptBizCatTreeByDeptBizCatOID({0}) a inner join eng_process b on a.oid = b.deptcatalogoid and b.state = 10 and b.procresult = 1", catoid);
        }

        if (txtSubject.Text.Length > 0)
        {
            // Appended to the ON clause of the process join, which for an inner join filters like
            // WHERE. Single quotes are doubled so they stay inside the literal, e.g. O'Neil
            // becomes like '%O''Neil%'.
            sql += String.Format(" and b.subject like '%{0}%'", txtSubject.Text.Replace("'", "''"));
        }
        if (txtAttachName.Text.Length > 0)
        {
            // Joined only when an attachment name is given, so processes without an attachment
            // (isattach = 1) whose title contains the text drop out.
            sql += String.Format(" inner join frm_archives c on b.oid = c.processoid  inner join frm_archivescontent d on c.oid = d.archivesoid and d.isattach = 1 and d.title like '%{0}%'", txtAttachName.Text.Replace("'", "''"));
        }

        return sql;
    }

    #endregion

    #region 获取渲染后的HTML

    /// <summary>
    /// Starts with the pager HTML, then writes one row per process, each running its own attachment
    /// query via GetProcessAttachesHtml. Odd-indexed rows get the Alt suffix, e.g. row i = 1 uses
    /// dsRowAlt and dsCellAlt. The mouseover handler saves the class in currentClassName so
    /// mouseout can restore it.
    /// </summary>
    private string GetRenderHtml()
    {
        string html = "";

        string strPageHtml = _ecoPagingCtrl.GetPagerHtml();
        if (!string.IsNullOrEmpty(strPageHtml))
        {
            html += strPageHtml;
        }

        html += @"<table class=""dsTable"" border=""0"" cellpadding=""4"" cellspacing=""0"">";
        //添加表头
        html += @"<tr class=""dsRowHead"">";
        html += @"<td class=""dsCellHead"" nowrap>主&nbsp;&nbsp;题</td>";
        html += @"<td class=""dsCellHead"" nowrap>附&nbsp;&nbsp;件</td>";
        html += @"</tr>";

        for (int i = 0; i < this._dataTable.Rows.Count; i++)
        {
            DataRow dr = this._dataTable.Rows[i];

            string altCssClassName = "";
            if (i % 2 != 0)
            {
                altCssClassName = "Alt";
            }

            html += string.Format(@"<tr class=""dsRow{0}"" onmouseover=""currentClassName=this.className;this.className='dsRowMouseOver';"" onmouseout=""this.className=currentClassName;"">", altCssClassName);

            string subject = dr["subject"].ToString();

            html += string.Format(@"<td class=""dsCell{0}"">{1}</td>", altCssClassName, NewAssistant.ReplaceForInnerText(subject));

            //查找附件
            html += string.Format(@"<td class=""dsCell{0}"">{1}</td>", altCssClassName, GetProcessAttachesHtml(Convert.ToInt64(dr["oid"])));

            html += @"</tr>";
        }

        html += @"</table>";

        return html;
    }

    /// <summary>
    /// Returns &amp;nbsp; when the process has no attachments and the text 错误 if anything throws,
    /// so one bad row does not fail the whole list. Element IDs carry the process OID, which keeps
    /// them distinct per row; onchange passes both IDs to changeFileImg.
    /// </summary>
    private string GetProcessAttachesHtml(long procOID)
    {
        try
        {
            string sqlCommandText = string.Format(@"select c.oid, c.title, c.attachext, c.attachtype from eng_process a, frm_archives b, frm_archivescontent c where a.oid = b.processoid and b.oid = c.archivesoid and a.oid = {0} and c.isattach = 1", procOID);
            DataSet ds = _dbHelper.ExecuteDataSet(sqlCommandText);
            if (ds.Tables[0].Rows.Count == 0)
            {
                return "&nbsp;";
            }

            string ddlClientID = string.Format("attachddl{0}", procOID);
            string imgClientID = string.Format("attachimg{0}", procOID);

            //根据第一个附件的类型，显示图标
            string c = "";	//common string
            // The icon follows the first attachment's attachext (column index 2), looked up in
            // AttachTypes.
            AttachType sysAttachType = AttachTypes.Instance[ds.Tables[0].Rows[0][2].ToString()];
            c += string.Format(@"<img alt="""" border=""0"" id=""{0}"" src=""{1}"" title=""{2}""/>", imgClientID, ".." + sysAttachType.SmallImageURL, sysAttachType.Title);

            //附件下拉框
            c += string.Format(@"<select id=""{0}"" onchange=""changeFileImg('{0}', '{1}')"">", ddlClientID, imgClientID);
            {
                bool found = false;
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    DataRow dr = ds.Tables[0].Rows[i];
                    bool isCurrentAttach = false;
                    // With no name filter the first attachment is preselected. With a filter, the
                    // first title containing the text, ignoring case, is preselected and found
                    // blocks later matches. Example: filter 'plan' over 'Notes', 'Plan A', 'plan
                    // B' selects 'Plan A'.
                    if (txtAttachName.Text == "")
                    {
                        isCurrentAttach = (i == 0);
                    }
                    else if (!found)
                    {
                        isCurrentAttach = dr[1].ToString().ToString().ToLower().IndexOf(txtAttachName.Text.ToLower()) >= 0;

                    }
                    if (isCurrentAttach)
                    {
                        // The option value is the attachment OID that viewAttach and
                        // downloadAttach read; attachext is appended to the visible title.
                        c += string.Format(@"<option value=""{0}"" attachext=""{2}"" selected>{1}{2}</option>", dr[0], NewAssistant.ReplaceForInnerText(dr[1].ToString()), dr[2]);
                        found = true;
                    }
                    else
                    {
                        c += string.Format(@"<option value=""{0}"" attachext=""{2}"">{1}{2}</option>", dr[0], NewAssistant.ReplaceForInnerText(dr[1].ToString()), dr[2]);
                    }
                }
            }
            c += "</select>";


            //查看按钮
            c += string.Format(@"&nbsp;<a href=""javascript:viewAttach('{0}')"">查看</a>", ddlClientID);
            //下载按钮
            c += string.Format(@"&nbsp;<a href=""javascript:downloadAttach('{0}')"">下载</a>", ddlClientID);

            return c;
        }
        catch (Exception)
        {
            return "错误";
        }
    }

    #endregion

    #region 各种事件


    /// <summary>
    /// NewAssistant.GetArchiveAttachInfo reports failure as a returned message. That message, or a
    /// not-found message naming only the file name rather than the full path, is shown with
    /// base.Alert instead of downloading.
    /// </summary>
    private void DownloadAttachFileByArcContentOID(long arcContentOID)
    {
        string filename = null;
        string disPathName = null;

        AttachType sysAttachType = null;
        string exceptionMessage = NewAssistant.GetArchiveAttachInfo(arcContentOID, ref filename, ref disPathName, ref sysAttachType);
        if (exceptionMessage != null)
        {
            base.Alert(exceptionMessage);
            return;
        }

        if (disPathName == null || !System.IO.File.Exists(disPathName))
        {
            exceptionMessage = "找不到要下载的文件。";
            if (disPathName != null)
            {
                exceptionMessage = "找不到要下载的文件：" + System.IO.Path.GetFileName(disPathName) + "。";
            }
            base.Alert(exceptionMessage);
            return;
        }

        this.DownLoadExpFile(disPathName);
    }
    #endregion



    /// <summary>
    /// Searching needs no code here, because the postback it raises already rebinds in Page_Load
    /// with the current textbox values.
    /// </summary>
    protected void btnSearch_Click(object sender, System.EventArgs e)
    {

    }

}

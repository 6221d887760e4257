/*
 * Lists shared files for a category and every category beneath it, as a sortable, paged HTML
 * table, and lets users with the required right delete single files or a whole category subtree.
 * Page_Load first clamps the page size and strips the search text, then either does the first bind
 * or handles the postback commands carried in the hidden form fields fieldCmd, fieldArg and
 * fieldVal1: delete, reload and sort. Every path ends in bindlist, which builds the query from the
 * category, search text and orderBy, fetches one page and hands the rows to GetRenderHtml. Paging
 * state and the sort order live in ViewState so they survive postbacks, while the page size is
 * re-read from its text box on every request.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using norviNia.Core;
using norviNia.Utility;
using norviNia.Web.Common;
using norviNia.Core.Database;

public partial class pubfile_files : BasePageV3, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Shared by the file delete, bindlist and btnDelCat; its DatabaseType decides whether Oracle
    /// or SQL Server SQL is built.
    /// </summary>
    DatabaseHelper _dbHelper = new DatabaseHelper();
    protected System.Web.UI.WebControls.TextBox txtFileName;
    protected System.Web.UI.WebControls.Button btnSearch;
    protected System.Web.UI.WebControls.Button btnUpload;
    protected System.Web.UI.WebControls.Button btnNewCat;
    protected System.Web.UI.WebControls.Button btnRenameCat;
    protected System.Web.UI.WebControls.Button btnSubCatOrders;
    protected System.Web.UI.WebControls.Button btnDelCat;
    protected System.Web.UI.WebControls.Label lbPageTip;
    protected System.Web.UI.WebControls.TextBox txtPageSize;
    protected System.Web.UI.WebControls.ImageButton imgbtnFirstPage;
    protected System.Web.UI.WebControls.ImageButton imgbtnPriorPage;
    protected System.Web.UI.WebControls.ImageButton imgbtnNextPage;
    protected System.Web.UI.WebControls.ImageButton imgbtnLastPage;
    protected System.Web.UI.WebControls.TextBox txtGoToPage;
    protected System.Web.UI.WebControls.ImageButton imgbtnGotoPage;
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    /// <summary>
    /// Holds the table HTML from the last bindlist call; it stays null when no bind ran on this
    /// request.
    /// </summary>
    protected string dsHtmlString;

    /// <summary>
    /// A missing or non-numeric cat query value gives 0, which bindlist maps to the root category
    /// and which hides the upload and delete-category buttons.
    /// </summary>
    protected long catOID
    {
        get
        {
            long l;
            long.TryParse(Request.QueryString["cat"], out l);
            return l;
        }
    }

    private int CurrentPageNumber
    {
        // Defaults to 0 on a fresh page; bindlist also stores 0 when the query returns no rows.
        get { return (int)(ViewState["CurrentPageNumber"] ?? 0); }
        set { ViewState["CurrentPageNumber"] = value; }
    }

    private int TotalRecordCount
    {
        get { return (int)(ViewState["TotalRecordCount"] ?? 0); }
        set { ViewState["TotalRecordCount"] = value; }
    }

    private int pageSize;
    /// <summary>
    /// Relies on pageSize having been set in Page_Load before any call, since it is not kept in
    /// ViewState; for example 23 records at size 10 give Ceiling(2.3) = 3 pages.
    /// </summary>
    private int PageCount { get { return (int)Math.Ceiling(1.0 * TotalRecordCount / pageSize); } }

    /// <summary>
    /// Defaults to newest first by OID; the first comma-separated term is parsed back into a field
    /// and direction for the sort toggle and the header arrows.
    /// </summary>
    private string orderBy
    {
        get { return ViewState["orderBy"] as string ?? "a.OID desc"; }
        // A null value is stored as an empty string, which the parsers then read as field OID,
        // direction DESC.
        set { ViewState["orderBy"] = value ?? ""; }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        if (NewAssistant.CurrentUserOID <= 0)
        {
            BaseHelper.WebClearResponseAndShowError("请登录。");
            return;
        }

        // Re-read from the text box on every request: unparseable or small values become 5, for
        // example "abc" gives 0 and then 5, and values above xbizDataMaxPageSize are cut to it
        // when that limit is positive.
        int.TryParse(txtPageSize.Text, out pageSize);
        if (pageSize < 5) pageSize = 5;
        else if (NewAssistant.xbizDataMaxPageSize > 0 && pageSize > NewAssistant.xbizDataMaxPageSize) pageSize = NewAssistant.xbizDataMaxPageSize;
        txtPageSize.Text = pageSize.ToString();

        // Quotes and percent signs are removed because bindlist places this text directly inside
        // quoted LIKE patterns.
        txtFileName.Text = txtFileName.Text.Replace("'", "").Replace("\"", "").Replace("%", "").Trim();

        if (!IsPostBack)
        {
            if (NewAssistant.IsCurrentUserHasRight("知识共享维护权"))
            {
                // Uploading and deleting a category need a concrete category in the query string,
                // so they stay hidden at catOID 0.
                btnUpload.Visible = this.catOID > 0;
                btnNewCat.Visible = true;
                btnRenameCat.Visible = true;
                btnSubCatOrders.Visible = true;
                btnDelCat.Visible = this.catOID > 0;
            }
            bindlist(1);
        }
        else
        {
            #region postback

            // The right is checked again here because the delete command arrives through plain
            // form fields rather than a visible button.
            if (Request.Form["fieldCmd"] == "del" && NewAssistant.IsCurrentUserHasRight("知识共享维护权"))
            {
                try
                {
                    // A missing or non-numeric fieldArg throws here and is reported by the outer
                    // catch, after which the list is still rebound.
                    long iOID = long.Parse(Request.Form["fieldArg"]);
                    string error = "";
                    string filePath = NewAssistant.getPubFilePath(iOID, ref error);

                    // The second-to-last backslash segment is logged as the folder name, for
                    // example ...\42\a.doc gives "42"; a path with no backslash throws an index
                    // error into the outer catch before anything is deleted.
                    string[] _tt = filePath.Split('\\');
                    string _foldername = _tt[_tt.Length - 2];
                    // The row is removed and logged before the physical file, so a failed file
                    // delete leaves the record gone and only shows an alert.
                    _dbHelper.ExecuteNonQuery(string.Format("delete from FRM_PUBLICFILE where OID={0}", iOID));
                    //操作记录
                    PublicAssistant.NewOperationLog("知识共享", "协作门户", "FRM_PUBLICFILE", "删除附件", string.Format("{0},{1}", _foldername, iOID), Request.Form["fieldVal1"]);

                    try { if (System.IO.File.Exists(filePath)) System.IO.File.Delete(filePath); }
                    catch (Exception ex1)
                    {
                        PublicAssistant.NewException(ex1);
                        BaseHelper.WebAlert("记录成功，但文件删除失败：\r\n" + ex1.Message);
                    }
                }
                catch (System.Threading.ThreadAbortException) { }
                catch (Exception ex)
                {
                    BaseHelper.WebAlert(ex);
                }
                bindlist(CurrentPageNumber);
            }

            if (Request.Form["fieldCmd"] == "reloadcur") bindlist(CurrentPageNumber);
            // Clicking the active column flips its direction, while clicking a new column starts
            // at FILETITLE ascending or the counters descending, with OID DESC as a tiebreaker;
            // for example from the default "a.OID desc", clicking VWTIMES gives "a.VWTIMES DESC,
            // a.OID DESC" and clicking it again gives "a.VWTIMES ASC, a.OID DESC".
            if (Request.Form["fieldCmd"] == "sort")
            {
                string orderByField = "OID";
                string orderByType = "DESC";
                // Only the first ORDER BY term counts, split on a space into column and direction,
                // with an "a." prefix needed to match a field; anything unrecognised falls back to
                // OID.
                string[] tmp = orderBy.Split(',')[0].Trim().Split(' ');
                if (tmp[0].Trim().ToUpper() == "A.FILETITLE") orderByField = "FILETITLE";
                else if (tmp[0].Trim().ToUpper() == "A.VWTIMES") orderByField = "VWTIMES";
                else if (tmp[0].Trim().ToUpper() == "A.DLTIMES") orderByField = "DLTIMES";
                if (tmp.Length > 1 && tmp[1].Trim() != "") orderByType = tmp[1].Trim().ToUpper();

                string sortColumn = Request.Form["fieldArg"] ?? "";
                sortColumn = sortColumn.ToUpper();
                if (sortColumn == orderByField)
                {
                    if (orderByType == "DESC")
                    {
                        switch (sortColumn)
                        {
                            case "FILETITLE": orderBy = "a.FILETITLE ASC, a.OID DESC"; break;
                            case "VWTIMES": orderBy = "a.VWTIMES ASC, a.OID DESC"; break;
                            case "DLTIMES": orderBy = "a.DLTIMES ASC, a.OID DESC"; break;
                            // Any fieldArg other than the three named columns, OID included,
                            // toggles the OID order when OID is the current field.
                            default: orderBy = "a.OID ASC"; break;
                        }
                    }
                    else
                    {
                        switch (sortColumn)
                        {
                            case "FILETITLE": orderBy = "a.FILETITLE DESC, a.OID DESC"; break;
                            case "VWTIMES": orderBy = "a.VWTIMES DESC, a.OID DESC"; break;
                            case "DLTIMES": orderBy = "a.DLTIMES DESC, a.OID DESC"; break;
                            default: orderBy = "a.OID DESC"; break;
                        }
                    }
                }
                else
                {
                    switch (sortColumn)
                    {
                        case "FILETITLE": orderBy = "a.FILETITLE ASC, a.OID DESC"; break;
                        case "VWTIMES": orderBy = "a.VWTIMES DESC, a.OID DESC"; break;
                        case "DLTIMES": orderBy = "a.DLTIMES DESC, a.OID DESC"; break;
                        default: orderBy = "a.OID DESC"; break;
                    }
                }

                bindlist(CurrentPageNumber);
            }
            #endregion
        }

        // Registered on every request, including postbacks that did not rebind.
        BaseHelper.WebRegClientJS(AttachTypes.Instance.GetClientFunctionJS(false));
        BaseHelper.WebRegJSMustInFrame();
    }

    private void bindlist(int pageNumber)
    {
        try
        {
            string sql;

            long catoid = catOID;
            // Category 0 means the list starts at the configured root category.
            if (catoid == 0) catoid = NewAssistant.PublicFileRootOID;

            bool isOracle = _dbHelper.DatabaseType == norviNiaDatabaseType.Oracle;

            if (isOracle)
            {
                // Walks the category tree down from the start category with CONNECT BY, so files
                // in every descendant category are included; namepath joins the category names
                // from the start down with backslashes.
                sql = @"
                        select a.*, level, 
                               substr(sys_connect_by_path(a.oid, '\'), 2) as oidpath, 
                               substr(sys_connect_by_path(a.name, '\'), 2) as namepath 
                        from frm_publicfilecat a 
                        connect by prior oid = parentoid start with oid = {0} 
                    ";
                sql = string.Format(sql, catoid);
                sql = string.Format(@"
                        select a.*, b.namepath from FRM_PUBLICFILE a 
                        inner join ({0}) b on a.CATOID=b.OID
                        ", sql);
            }
            else
            {
                // On SQL Server the category subtree with OID and namepath comes from a
                // table-valued function instead of the hierarchical query.
                string _t = string.Format("dbo.PKG_CON_COMMON_msfunGetPubFileCatTree({0})", catoid);
                sql = string.Format(@"
                        select a.*, b.namepath from FRM_PUBLICFILE a 
                        inner join {0} b on a.CATOID=b.OID
                        ", _t);
            }

            // The filter matches title plus extension or keywords and is appended as the only
            // WHERE clause, because the base query has none.
            if (txtFileName.Text != "")
            {
                if (isOracle)
                    sql += string.Format(" where ((a.FILETITLE||a.FILEEXT) like '%{0}%') or a.KEYWORDS like '%{0}%'", txtFileName.Text);
                else
                    sql += string.Format(" where ((a.FILETITLE+a.FILEEXT) like '%{0}%') or a.KEYWORDS like '%{0}%'", txtFileName.Text);
            }

            int recordCount = 0;
            // pageNumber is passed by reference, and the value it holds afterwards is what becomes
            // CurrentPageNumber, so out-of-range requests from paging are left to this helper.
            DataTable dt = PublicAssistant.GetPagedDataTable(sql, isOracle ? null : "*", orderBy, ref pageNumber, pageSize, ref recordCount);
            TotalRecordCount = recordCount;
            // An empty result stores page 0, so the page buttons see zero records and a current
            // page of 0.
            if (TotalRecordCount == 0) CurrentPageNumber = 0;
            else CurrentPageNumber = pageNumber;

            dsHtmlString = GetRenderHtml(dt);

            NewAssistant.RefreshPageButtons(TotalRecordCount, CurrentPageNumber, PageCount, lbPageTip, txtGoToPage,
                imgbtnFirstPage, imgbtnPriorPage, imgbtnNextPage, imgbtnLastPage, imgbtnGotoPage);


        }
        catch (System.Threading.ThreadAbortException) { }
        catch (Exception ex)
        {
            // Any query or render failure replaces the response with the error message.
            NewAssistant.ClearResponseAndShowError(Response, ex.Message);
        }
    }

    /// <summary>
    /// Builds the HTML by string concatenation: a header row whose three sortable titles and the
    /// OID time column call onsort, then one row per data row with view, download and, for users
    /// with the right, edit and delete links.
    /// </summary>
    private string GetRenderHtml(DataTable dt)
    {
        string _head = @"<td class=""dsCellHead"" nowrap>{0}</td>";
        string _head2 = @"<td class=""dsCellHead"" style=""width: {1}px;"" nowrap>{0}</td>";
        string _cell = @"<td class=""dsCell{0}"" nowrap>{1}</td>";
        string _dlData1 = @"<a href=""javascript:viewAttach({0}, '{1}');"">{2}</a>";
        string _dlData2 = @"<a href=""javascript:dlattach('{0}')"">下载</a>";
        string _opDel = @"<a href=""javascript:delattach('{0}', '{1}')"">删除</a>";
        string _opMod = @"<a href=""javascript:onmodfile({0})"">修改</a>";
        string _sort = @"<a href=""javascript:onsort('{0}');"">{1}</a>";


        // Repeats the orderBy parsing from the sort postback so the arrow marks the same column
        // the toggle uses.
        string orderByField = "OID";
        string orderByType = "DESC";
        string[] tmp = orderBy.Split(',')[0].Trim().Split(' ');
        if (tmp[0].Trim().ToUpper() == "A.FILETITLE") orderByField = "FILETITLE";
        else if (tmp[0].Trim().ToUpper() == "A.VWTIMES") orderByField = "VWTIMES";
        else if (tmp[0].Trim().ToUpper() == "A.DLTIMES") orderByField = "DLTIMES";
        if (tmp.Length > 1 && tmp[1].Trim() != "") orderByType = tmp[1].Trim().ToUpper();

        string _t = "";
        _t += @"<table class=""dsTable"" border=""0"" cellpadding=""4"" cellspacing=""0"">";
        _t += @"<tr class=""dsRowHead"">";

        string _headText;
        //Title
        _headText = "文件名称";
        // A down arrow marks a descending sort and an up arrow an ascending one; only the column
        // matching orderByField gets one.
        if (orderByField == "FILETITLE") _headText = orderByType == "DESC" ? "↓" + _headText : "↑" + _headText;
        _t += string.Format(_head, string.Format(_sort, "FILETITLE", _headText));
        //Keywords
        _t += string.Format(_head, "关键字");
        //Path
        _t += string.Format(_head, "所在目录");
        //Upload Time
        _headText = "上传时间";
        if (orderByField == "OID") _headText = orderByType == "DESC" ? "↓" + _headText : "↑" + _headText;
        // Upload time is sorted by OID rather than by UPLOADTIME.
        _t += string.Format(_head, string.Format(_sort, "OID", _headText));
        //Vw
        _headText = "浏览次数";
        if (orderByField == "VWTIMES") _headText = orderByType == "DESC" ? "↓" + _headText : "↑" + _headText;
        _t += string.Format(_head, string.Format(_sort, "VWTIMES", _headText));
        //Dl
        _headText = "下载次数";
        if (orderByField == "DLTIMES") _headText = orderByType == "DESC" ? "↓" + _headText : "↑" + _headText;
        _t += string.Format(_head, string.Format(_sort, "DLTIMES", _headText));
        // The operations column is wider when edit and delete links will be added to each row.
        if (NewAssistant.IsCurrentUserHasRight("知识共享维护权"))
            _t += string.Format(_head2, "&nbsp;", 90);
        else
            _t += string.Format(_head2, "&nbsp;", 30);
        _t += @"</tr>";

        int k;
        for (k = 0; k < dt.Rows.Count; k++)
        {
            string _tmpAltCss = "";
            // Odd-indexed rows get the Alt CSS suffix, so rows alternate starting from the plain
            // style.
            if (k % 2 != 0) _tmpAltCss = "Alt";

            _t += string.Format(@"<tr class=""dsRow{0}"" onmouseover=""currentClassName=this.className;this.className='dsRowMouseOver';"" onmouseout=""this.className=currentClassName;"">", _tmpAltCss);

            DataRow row = dt.Rows[k];
            long iOID = Convert.ToInt64(row["OID"]);
            string fileName = string.Format("{0}{1}", row["FILETITLE"], row["FILEEXT"]);
            string pathName = row["namepath"].ToString();
            // Drops the first path segment, which is the start category's name: "Root\Docs\Sub"
            // shows as "Docs\Sub", while a path with no backslash is shown unchanged.
            if (pathName.IndexOf("\\") > 0) pathName = pathName.Substring(pathName.IndexOf("\\") + 1);
            // A file is marked new when uploaded within the configured number of hours, 168 when
            // the setting is missing; UPLOADTIME must be a non-null DateTime or the cast throws.
            bool isNew = DateTime.Now.AddHours(-NewAssistant.ParseConfigInt32("PubFileNewlyIntervalInHours", 168)) <= (DateTime)row["UPLOADTIME"];

            // The extension and file name are passed through the helper escapes before being put
            // into the JavaScript call and the link text.
            string _fileLink = string.Format(_dlData1, iOID, BaseHelper.WebReplaceQuotsForHrefText(row["FILEEXT"].ToString()), BaseHelper.WebReplaceForInnerText(fileName));
            if (isNew) _fileLink += "<img border=\"0\" src=\"../Images/MainImg/new.gif\" alt=\"\" />";
            _t += string.Format(_cell, _tmpAltCss, _fileLink);

            //Keywords
            string keyWords = row["KEYWORDS"].ToString().Trim();
            _t += string.Format(_cell, _tmpAltCss,
                keyWords == "" ? "&nbsp;" : BaseHelper.WebReplaceForInnerText(keyWords));
            //Path
            _t += string.Format(_cell, _tmpAltCss, BaseHelper.WebReplaceForInnerText(pathName));
            //Upload Time
            _t += string.Format(_cell, _tmpAltCss, ((DateTime)row["UPLOADTIME"]).ToString("yyyy-MM-dd HH:mm:ss"));
            
            _t += string.Format(_cell, _tmpAltCss, row["VWTIMES"]);
            _t += string.Format(_cell, _tmpAltCss, row["DLTIMES"]);
            string _r = string.Format(_dlData2, iOID);
            if (NewAssistant.IsCurrentUserHasRight("知识共享维护权"))
            {
                _r = _r + "&nbsp;" + string.Format(_opMod, iOID);
                // The file name goes into the delete link for the confirmation text, and it is
                // what the delete postback later logs as fieldVal1.
                _r = _r + "&nbsp;" + string.Format(_opDel, iOID, BaseHelper.WebReplaceQuotsForHrefText(fileName));
            }
            _t += string.Format(_cell, _tmpAltCss, _r);
            _t += @"</tr>";
        }
        _t += @"</table>";
        return _t;
    }

    /// <summary>
    /// Shared handler for all paging image buttons, which tell it which command to run through
    /// CommandArgument; an empty argument acts as "first".
    /// </summary>
    protected void btnPageButton_Click(object sender, System.Web.UI.ImageClickEventArgs e)
    {
        string sCommand = "";
        if (sender != null && sender is IButtonControl) sCommand = ((IButtonControl)sender).CommandArgument + "";
        sCommand = sCommand.Trim().ToLower();
        if (sCommand == "") sCommand = "first";

        int toPageNumber = CurrentPageNumber;
        switch (sCommand)
        {
            case "first": toPageNumber = 1; break;
            // From page 1 this asks for page 0; the range is left to GetPagedDataTable inside
            // bindlist.
            case "previous": toPageNumber = toPageNumber - 1; break;
            case "next": toPageNumber = toPageNumber + 1; break;
            case "last": toPageNumber = PageCount; break;
            // Unparseable text sets toPageNumber to 0 through TryParse.
            case "goto": int.TryParse(txtGoToPage.Text, out toPageNumber); break;
        }

        bindlist(toPageNumber);
    }

    protected void btnSearch_Click(object sender, EventArgs e)
    {
        bindlist(1);
    }
    /// <summary>
    /// Only rebinds to page 1 so the list reflects the upload.
    /// </summary>
    protected void btnUpload_Click(object sender, EventArgs e)
    {
        bindlist(1);
    }

    /// <summary>
    /// Deletes the current category, all its descendant categories, their file records and their
    /// folders, then reloads the category frame at the parent.
    /// </summary>
    protected void btnDelCat_Click(object sender, EventArgs e)
    {
        if (!NewAssistant.IsCurrentUserHasRight("知识共享维护权"))
        {
            BaseHelper.WebClearResponseAndShowError("拒绝访问。");
            return;
        }
        // The root category is refused here, even though catOID 0 would have listed it.
        if (catOID == NewAssistant.PublicFileRootOID)
        {
            BaseHelper.WebAlert("根目录禁止删除。");
            bindlist(1);
            return;
        }

        try
        {
            //记录log
            string _namepath = "";
            // The name path is only for the log, so a lookup failure falls back to the OID text.
            try { _namepath = PublicAssistant.ecoGetTreeNamePath("FRM_PUBLICFILECAT", catOID, true); }
            catch { _namepath = catOID.ToString();}
            //父节点
            long _pOID = 0;
            try { _pOID = _dbHelper.ExecuteScalarInt64(string.Format("select parentoid from FRM_PUBLICFILECAT where OID={0}", catOID)); }
            catch { }
            // A missing parent or a root parent both give 0, so the category frame reloads with
            // cat=0.
            if (_pOID == NewAssistant.PublicFileRootOID) _pOID = 0;

            List<string> sqls = new List<string>();
            List<string> paths = new List<string>();
            DataTable dt = PublicAssistant.ecoGetTreeDataTable("FRM_PUBLICFILECAT", catOID);
            // All file deletes are queued before any category delete, so each category row goes
            // only after its files; every category's folder is PubFileRootFolder plus its OID.
            foreach (DataRow row in dt.Rows)
            {
                sqls.Add(string.Format("delete from FRM_PUBLICFILE where CATOID={0}", row["OID"]));
                //文件目录
                string _path = string.Format(@"{0}\{1}", NewAssistant.PubFileRootFolder, row["OID"]);
                paths.Add(_path);
            }
            foreach (DataRow row in dt.Rows)
            {
                sqls.Add(string.Format("delete from frm_publicfilecat where OID={0}", row["OID"]));                
            }
            // All statements go to the helper in one call, and folders are removed only after it
            // returns, so a database failure leaves every folder in place.
            _dbHelper.ExecuteNonQueries(sqls.ToArray(), true);
            //操作记录
            PublicAssistant.NewOperationLog("知识共享", "协作门户", "FRM_PUBLICFILECAT", "删除目录", catOID.ToString(), _namepath);

            string js = "";
            foreach (string _path in paths)
            {
                // Each folder is deleted recursively on its own, so one failure does not stop the
                // rest; js is reassigned on each failure, so only the last failure's message is
                // shown.
                try { if (System.IO.Directory.Exists(_path)) System.IO.Directory.Delete(_path, true); }
                catch (Exception ex)
                {
                    PublicAssistant.NewException(ex);
                    js = BaseHelper.WebGetAlertJS("记录成功，但有目录删除失败：\r\n" + ex.Message);
                }
            }
            // Points the top window's frmcat frame at the parent category, after any failure
            // alert.
            js += string.Format(@"top.document.all.frmcat.src='cat.aspx?cat={0}'", _pOID);
            BaseHelper.WebRegClientJS(js);

        }
        catch (System.Threading.ThreadAbortException){}
        catch (Exception ex)
        {
            // On failure the alert is shown and page 1 of the unchanged category is rebound.
            BaseHelper.WebAlert(ex);
            bindlist(1);
        }
    }
}

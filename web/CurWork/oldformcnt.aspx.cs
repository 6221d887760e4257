/*
 * Returns a stored work form's HTML to the browser after checking that the current user may read
 * it, with a generated JavaScript block inserted into the page head. Page_Load reads ids from the
 * query string and takes one of two paths. The assignment path (assign plus form) checks the work
 * item's performer or the process trace. When cansave=1 it also builds column schema and
 * select-control dependency arrays from the form's input tables, the column metadata and the
 * form's data source settings. The process path (proc plus title) is gated by CanReadProcessForm
 * and appends a template script file. Every failure goes through onformerr, which replaces the
 * whole response with a small error page.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.IO;
using norviNia.Core.Database;
using norviNia.Core.Meta.Objects;
using norviNia.Web.Business.CurWork;
using norviNia.Web.Common;
using norviNia.Web.Common.SysBizInfo;
using SysBizInfo = norviNia.Web.Common.SysBizInfo;

public partial class CurWork_oldformcnt : System.Web.UI.Page
{
    SysBizString cfg = SysBizString.Instance;
    HandlerBll hdbll = new HandlerBll();
    /// <summary>
    /// Runs every direct SQL query in this page, using the configured command timeout.
    /// </summary>
    DatabaseHelper _dbHelper = new DatabaseHelper(SysBizString.Instance.DBCommandTimeout);

    /// <summary>
    /// These fields are filled from the query string in Page_Load. TryParse leaves 0 for a missing
    /// or non-numeric value, and the branch tests below read 0 as absent.
    /// </summary>
    private long assignOID;
    private long formOID;
    private long procOID;
    private string formTitle;
    private string uisource;
    private long archiveOID;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Disables caching, so each request repeats the access checks and gets the current form
        // content.
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        // A non-positive user OID means there is no logged-in user, so the page stops before it
        // reads any parameters.
        if (NewAssistant.CurrentUserOID <= 0)
        {
            onformerr("请登录。");
            return;
        }

        long.TryParse(Request.QueryString["assign"], out assignOID);
        long.TryParse(Request.QueryString["form"], out formOID);

        // Appending "" turns a missing parameter into an empty string, so Trim and ToLower cannot
        // throw. The source is then compared in lower case.
        uisource = Request.QueryString["source"] + "";
        uisource = uisource.Trim().ToLower();

        long.TryParse(Request.QueryString["proc"], out procOID);
        // A missing title becomes empty, which makes the process branch below unreachable.
        formTitle = Request.QueryString["title"] + "";

        long.TryParse(Request.QueryString["archive"], out archiveOID);        

        try
        {
            // riscript collects all generated JavaScript. It opens with the schema start marker
            // and is closed with the end marker only after every variable and the optional
            // template script have been appended.
            string riscript = NewAssistant.formSchemaJSStart;

            // Single quotes are removed from the root URL because it is placed inside a
            // single-quoted JavaScript literal.
            riscript += "var _formimagesrooturl='" + string.Format("{0}/formimages/", NewAssistant.ecoFSRootFullUrl.Replace("'", "")) + "';";

            int gnormsclcount = 0; //批次隔离后不需要同时显示这么多重复的表单组名称
            System.Configuration.Configuration cfg = SysBizInfo.SysBizString.Instance.ECOSConfiguration;
            // A null setting becomes empty. Only "1" or "true" (in any case) turns the flag on, so
            // the client variable is 0 or 1.
            string cfginvalue = norviNia.Web.Common.SysBizInfo.SysBizString.Instance.GetConfigVal(cfg, "ECOF.SearchGroupNameInAllHtmlDoc") ?? "";
            if (cfginvalue == "1" || cfginvalue.ToLower() == "true")
            {
                gnormsclcount = 1;
            }
            riscript += "var _fm_searchgrpinalldoc=" + gnormsclcount + ";";

            string fmcontent = "";
            bool bisTpl = false;

            // The assignment path needs both ids to be positive. Otherwise the process path is
            // tried.
            if (assignOID > 0 && formOID > 0)
            {
                // Only the work item and trace views may open a form by assignment. Any other
                // source is rejected.
                if (uisource != "wkitem" && uisource != "traceitem")
                {
                    onformerr("拒绝访问。");
                    return;
                }
                bool bisOldJSForm = false;
                if (uisource == "wkitem")
                {
                    // In the work item view, only the item's performer may open it. A null item
                    // reports the business layer's error text.
                    WorkItem wki = hdbll.GetWorkItem(assignOID, false, false, false);
                    if (wki == null)
                    {
                        onformerr(hdbll.Error);
                        return;
                    }
                    if (wki.PerformerOID != NewAssistant.CurrentUserOID)
                    {
                        onformerr("非法访问。");
                        return;
                    }
                    // The old-form flag is set when a positive threshold is configured and the
                    // process OID does not exceed it. For example, with threshold 5000, process
                    // 4800 gives true and process 5200 gives false. A process started before the
                    // fixed cutoff date is treated as old either way.
                    bisOldJSForm = NewAssistant.lastOldOIDForOldJSForm > 0
                        && !(wki.ProcessOID > NewAssistant.lastOldOIDForOldJSForm);
                    if (wki.ProcessStartTime < new DateTime(2012, 06, 01))
                    {
                        bisOldJSForm = true;
                    }
                }
                else if (!NewAssistant.TopMostUserOIDs.Contains(NewAssistant.CurrentUserOID))
                {
                    // Users other than the top-most users need trace access: they must be the
                    // initiator or appear as performer or consigner in some trace entry. A missing
                    // work item leaves trcs null, so that case also ends with the business layer's
                    // error.
                    WorkItem wki = hdbll.GetWorkItem(assignOID, false, false, false);
                    TraceEntryList trcs = wki == null ? null : hdbll.gettrances(wki.ProcessOID, false);
                    if (trcs == null)
                    {
                        onformerr(hdbll.Error);
                        return;
                    }
                    if (wki.InitiatorOID != NewAssistant.CurrentUserOID
                        && !trcs.Exists(te => te.PerformerOID == NewAssistant.CurrentUserOID || te.ConsignerOID == NewAssistant.CurrentUserOID))
                    {
                        onformerr("非法访问。");
                        return;
                    }
                }

                // Both accepted sources load the form through the same assignment and form pair.
                WorkForm wf = hdbll.GetWorkForm(assignOID, formOID);
                if (wf == null)
                {
                    onformerr(hdbll.Error);
                    return;
                }
                fmcontent = wf.Content;
                // The schema and dependency arrays are produced only when cansave=1. Otherwise the
                // script carries just the start and end markers, the image root URL and the search
                // flag.
                if (Request.QueryString["cansave"] == "1")
                {
                    // These two lists are index-aligned (field name at i belongs to control id at
                    // i). They stay null until the first column with a filter needs them, so the
                    // data source settings are loaded at most once per request.
                    List<string> ebctrlcols = null;
                    List<string> ebctrlids = null;
                    Dictionary<string, string> dicIDSearchBySQL = new Dictionary<string, string>();
                    Dictionary<string, string> dicIDRefIDs = new Dictionary<string, string>();
                    Dictionary<string, bool> dicIDRefTrees = new Dictionary<string, bool>();
                    //表id,所选择的列的显示文本值对应的列的物理名称
                    Dictionary<string, string> dicIDRefTbColNames = new Dictionary<string, string>();
                    Dictionary<string, string> dicIDRefTbColValues = new Dictionary<string, string>();//表id,所选择的列将要写入到数据库或者作为过滤条件来用的值所对应的列的物理名称
                    // All client arrays are declared up front, so the assignments emitted below
                    // and the client script can rely on them existing even when empty.
                    riscript += "var _tbSchema=new Array();";
                    riscript += "var _idRefVals=new Array();";
                    riscript += "var _idRefTrees=new Array();";
                    riscript += "var _idRefIDs=new Array();";//被引用的其他选择框的id返回列表：原始选择框id数组
                    riscript += "var _idRefIDsTops='';";
                    riscript += "var _idRefELOrder=new Array();";//被引用的其他选择框的id返回列表：按选择次序排序数组
                    riscript += "var _idRefTbColNames=new Array();";
                    riscript += "var _idRefTbColVals=new Array();";
                    // _oldattrmode is emitted only when the flag was set, and only the work item
                    // branch can set it.
                    if (bisOldJSForm)
                    {
                        riscript += "var _oldattrmode=true;";
                    }

                    // inputtables holds a semicolon-separated table list. It is upper-cased before
                    // splitting, so "xbiz_a;orders;" gives XBIZ_A and ORDERS, and the trailing
                    // empty entry is skipped.
                    object otn = _dbHelper.ExecuteScalar(string.Format("select inputtables from eng_formdefinition where oid = {0}", wf.FormDefOID));
                    if (otn != null && otn.ToString().Trim() != "")
                    {
                        string[] tns = otn.ToString().Trim().ToUpper().Split(';');
                        List<string> xbizdatatablebuiltincols = NewAssistant.xbizDataBuiltInCols;
                        foreach (string tb in tns)
                        {
                            if (tb.Trim() == "")
                            {
                                continue;
                            }
                            // Returns one row per physical column, with an ECODataType column
                            // alongside the usual schema fields.
                            DataTable tscm = _dbHelper.GetSchemaTableWithECODataType2(tb);//ECODataType
                            string lstr = "";
                            // Tables with the XBIZ_ prefix take their column metadata from the
                            // xbiz column table, and all others from the business column table.
                            // Both are ordered by orderid.
                            if (tb.Trim().StartsWith("XBIZ_"))
                            {
                                lstr = string.Format("select * from eng_xbiztablecolumn where upper(tablename) = '{0}' order by orderid",
                                    tb.Trim());
                            }
                            else
                            {
                                lstr = string.Format("select * from eng_bizcolumn where upper(tablename) = '{0}' order by orderid",
                                        tb.Trim());
                            }
                            DataTable bizcols = _dbHelper.ExecuteDataSet(lstr).Tables[0];
                            foreach (DataRow tr in tscm.Rows)
                            {
                                string columnname = tr["ColumnName"].ToString().ToUpper();

                                // Built-in columns of the data tables are left out of the client
                                // schema.
                                if (!xbizdatatablebuiltincols.Contains(columnname))
                                {
                                    if (tr["ECODataType"] != DBNull.Value)
                                    {
                                        norviNiaDataType ectype = (norviNiaDataType)(tr["ECODataType"]);
                                        string ectypestr = "";
                                        int prec = 0;
                                        int xprec = 0;
                                        // Numeric maps to "number" with precision and scale.
                                        // DateTime maps to "date" with both sizes 0. String maps
                                        // to "varchar2" with the column size as its length.
                                        if (ectype == norviNiaDataType.Numeric)
                                        {
                                            ectypestr = "number";
                                            prec = int.Parse(tr["NumericPrecision"].ToString());
                                            xprec = int.Parse(tr["NumericScale"].ToString());
                                        }
                                        else if (ectype == norviNiaDataType.DateTime)
                                        {
                                            ectypestr = "date";
                                        }
                                        else if (ectype == norviNiaDataType.String)
                                        {
                                            ectypestr = "varchar2";
                                            prec = int.Parse(tr["ColumnSize"].ToString());
                                        }
                                        // Columns of any other ECO type get no type string and are
                                        // left out of the schema entirely.
                                        if (ectypestr == "")
                                        {
                                            continue;
                                        }
                                        int nullable = ((bool)(tr["AllowDBNull"])) ? 1 : 0;
                                        string comment = "";
                                        string reftable = "";
                                        string refcolumn = "";
                                        // Without a metadata row, the column has no caption and no
                                        // reference, and selvalonly stays 1. Only an explicit "0"
                                        // in the metadata clears it.
                                        int selvalonly = 1;
                                        DataRow[] bizcolrs = bizcols.Select(string.Format("columnname = '{0}'", columnname));
                                        if (bizcolrs.Length > 0)
                                        {
                                            comment = bizcolrs[0]["cnname"].ToString();
                                            // A reference is kept only when both the table and the
                                            // column are non-blank.
                                            if (bizcolrs[0]["reftable"].ToString().Trim() != ""
                                                && bizcolrs[0]["refcolumn"].ToString().Trim() != "")
                                            {
                                                reftable = bizcolrs[0]["reftable"].ToString().Trim();
                                                refcolumn = bizcolrs[0]["refcolumn"].ToString().Trim();
                                            }
                                            if (bizcolrs[0]["selvalonly"].ToString() == "0")
                                            {
                                                selvalonly = 0;
                                            }
                                        }
                                        refColInfo ci = null;
                                        // SPECIFIEDITEMS references are not parsed. For other
                                        // references, refcolumn is replaced by the parsed column,
                                        // so the schema entry carries the parsed name rather than
                                        // the raw setting.
                                        if (!string.IsNullOrEmpty(reftable) && reftable != "SPECIFIEDITEMS")
                                        {
                                            ADClass2 adc = new ADClass2();
                                            //九格设计器设置的普通字段值限定并不用在这里考虑，这里只考虑区域设置
                                            ci = adc.parseRefCol(refcolumn, reftable);
                                            refcolumn = ci.refcol;
                                        }
                                        //处理数据过滤器和数据依赖树(数据源过滤块、依赖树类型)
                                        if (ci != null && ci.filterType != refColFilterType.None)
                                        {
                                            // Only columns whose reference has a filter need the
                                            // mapping from field to control.
                                            if (ebctrlcols == null)
                                            {
                                                getDataSourceSettings(wf.FormDefOID, out ebctrlcols, out ebctrlids);
                                            }
                                            // The TABLE.COLUMN key must match an upper-cased field
                                            // name from the data source settings. If it does not,
                                            // this column gets no dependency entries.
                                            string cn_clvn = string.Format("{0}.{1}", tb, columnname).ToUpper();
                                            int parsedindex = ebctrlcols.IndexOf(cn_clvn);
                                            if (parsedindex >= 0)
                                            {
                                                string eltid = ebctrlids[parsedindex];
                                                // For dictionary or system references, the whole
                                                // filter string goes to _idRefVals as it is. For
                                                // other tables, the comma list of col=value pairs is
                                                // parsed. Take "PID={PARENT},TYPE=1" with refcol
                                                // CODE: PID={PARENT} names the parent column PARENT,
                                                // and TYPE=1 becomes a fixed condition.
                                                if (ci.filterType == refColFilterType.Assignments)
                                                {
                                                    if (reftable == "CON_DICITEMS"
                                                        || reftable == "SYSTEM")
                                                    {
                                                        dicIDSearchBySQL[eltid] = ci.filterValue;
                                                    }
                                                    else
                                                    {
                                                        if (ci.filterValue.IndexOf("'") >= 0
                                                            || ci.filterValue.IndexOf("\"") >= 0
                                                            || ci.filterValue.IndexOf(";") >= 0)
                                                        {
                                                            //忽略：含引号和分号，当前层不支持SQL注入
                                                        }
                                                        else
                                                        {
                                                            string refidcln = "";
                                                            string refidclvn = "";
                                                            string condcoldsp = "";
                                                            foreach (string colassignment in ci.filterValue.Split(','))
                                                            {
                                                                // A pair without exactly one "=" or with a blank
                                                                // column name is ignored.
                                                                string[] vals = colassignment.Split('=');
                                                                if (vals.Length == 2
                                                                    && vals[0].Trim() != "")
                                                                {
                                                                    string cnm = vals[0].Trim().ToUpper();
                                                                    string val = vals[1].Trim();
                                                                    if (val.StartsWith("{") && val.EndsWith("}"))
                                                                    {
                                                                        // The length check skips "{}". A braced name equal
                                                                        // to the column being parsed is also skipped. When
                                                                        // several braced pairs qualify, the last one wins.
                                                                        if (val.Length >= 3)
                                                                        {
                                                                            val = val.Substring(1, val.Length - 2).ToUpper();
                                                                            if (val != ci.refcol.ToUpper())//排除当前字段，这个前面解析时已经解析过了
                                                                            {
                                                                                refidcln = cnm;
                                                                                refidclvn = val;
                                                                            }
                                                                        }
                                                                    }
                                                                    else//固定值
                                                                    {
                                                                        // Fixed conditions are rejoined in their original
                                                                        // order as COL=value. The column is upper-cased and
                                                                        // the value keeps its case, for example
                                                                        // "TYPE=1,KIND=a".
                                                                        if (condcoldsp == "")
                                                                        {
                                                                            condcoldsp = cnm + "=" + val;
                                                                        }
                                                                        else
                                                                        {
                                                                            condcoldsp = condcoldsp + "," + cnm + "=" + val;
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                            // The dependency is recorded only when the
                                                            // referenced column maps to a known control. In the
                                                            // example, TABLE.PARENT must map to a control, which
                                                            // then becomes this control's parent, and PID is
                                                            // stored as the column to filter on.
                                                            if (refidcln != "" && refidclvn != "")
                                                            {
                                                                cn_clvn = string.Format("{0}.{1}", tb, refidclvn).ToUpper();
                                                                parsedindex = ebctrlcols.IndexOf(cn_clvn);
                                                                if (parsedindex >= 0)//验证选择框id的正确性
                                                                {
                                                                    dicIDRefIDs[eltid] = ebctrlids[parsedindex];
                                                                    dicIDRefTbColNames[eltid] = refidcln;
                                                                }
                                                            }
                                                            if (condcoldsp != "")
                                                            {
                                                                dicIDRefTbColValues[eltid] = condcoldsp;
                                                            }
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // Any other filter type names a sibling column of
                                                    // the same table directly. That column's control
                                                    // becomes the parent.
                                                    cn_clvn = string.Format("{0}.{1}", tb, ci.filterValue).ToUpper();
                                                    parsedindex = ebctrlcols.IndexOf(cn_clvn);
                                                    if (parsedindex >= 0)//验证选择框id的正确性
                                                    {
                                                        dicIDRefIDs[eltid] = ebctrlids[parsedindex];
                                                    }
                                                }

                                                // The tree flag is recorded for every mapped
                                                // filtered control, even when no parent control was
                                                // found.
                                                dicIDRefTrees[eltid] = ci.recursively;
                                            }
                                        }

                                        // One entry per kept column: caption, type, precision,
                                        // scale, nullable, reference table, reference column,
                                        // selvalonly. Quotes are stripped from the caption for the
                                        // JavaScript literal, e.g. _tbSchema['ORDERS.AMOUNT']=new
                                        // Array('Amount','number',18,2,1,'','',1);
                                        riscript += string.Format("_tbSchema['{0}.{1}']=new Array('{2}','{3}',{4},{5},{6},'{7}','{8}',{9});",
                                            tb, columnname, comment.Replace("\"", "").Replace("'", ""),
                                            ectypestr, prec, xprec, nullable, reftable, refcolumn, selvalonly
                                        );
                                    }
                                }
                            }
                        }
                    }

                    if (dicIDSearchBySQL.Count > 0)
                    {
                        foreach (string idsch in dicIDSearchBySQL.Keys)
                        {
                            // Backslashes are doubled before quotes are escaped. In the other
                            // order, the backslash added for each quote would be doubled as well.
                            riscript += string.Format("_idRefVals['{0}']='{1}';", idsch, dicIDSearchBySQL[idsch].Replace("\\", "\\\\").Replace("'", "\\'"));
                        }
                    }
                    if (dicIDRefIDs.Count > 0)
                    {
                        // Roots are parent ids that are never children themselves. With {B:A, C:B}
                        // the parents are A and B, and since B is also a key, only A is a root.
                        // Duplicates are collapsed.
                        List<string> rootIDs = new List<string>();
                        List<string> refvals = new List<string>(dicIDRefIDs.Values);

                        foreach (string rv in refvals)
                        {
                            if (!dicIDRefIDs.ContainsKey(rv) && !rootIDs.Contains(rv))
                            {
                                rootIDs.Add(rv);
                            }
                        }

                        //把层次顺序排好，客户端子级id数组填充部分不需要运行时再去捯饬
                        foreach (string idr in dicIDRefIDs.Keys)
                        {
                            // One child-to-parent pair is emitted for each dependent control.
                            riscript += string.Format("_idRefIDs['{0}']='{1}';", idr, dicIDRefIDs[idr]);
                        }
                        if (rootIDs.Count > 0)
                        {
                            string rids = "";
                            foreach (string rid in rootIDs)
                            {
                                // Roots are joined in braces, for example "{A}{D}", so the client
                                // can search for a whole id.
                                rids += "{" + rid + "}";
                            }
                            riscript += "_idRefIDsTops='" + rids + "';";
                            // The ordered id list is already quoted and comma-separated, so it
                            // goes straight into the Array constructor.
                            rids = getRefCtrlOrder(rootIDs, dicIDRefIDs);
                            riscript += string.Format("_idRefELOrder=new Array({0});", rids);
                        }
                    }
                    if (dicIDRefTrees.Count > 0)
                    {
                        foreach (string idt in dicIDRefTrees.Keys)
                        {
                            // The tree flags are emitted as the strings '1' or '0'.
                            riscript += string.Format("_idRefTrees['{0}']='{1}';", idt, dicIDRefTrees[idt] ? 1 : 0);
                        }
                    }
                    if (dicIDRefTbColNames.Count > 0)
                    {
                        foreach (string idt in dicIDRefTbColNames.Keys)
                        {
                            riscript += string.Format("_idRefTbColNames['{0}']='{1}';", idt, dicIDRefTbColNames[idt]);
                        }
                    }
                    if (dicIDRefTbColValues.Count > 0)
                    {
                        foreach (string idt in dicIDRefTbColValues.Keys)
                        {
                            // Only backslashes need escaping here: these values come only from
                            // filters that passed the quote and semicolon check above.
                            riscript += string.Format("_idRefTbColVals['{0}']='{1}';", idt, dicIDRefTbColValues[idt].Replace("\\", "\\\\"));
                        }
                    }
                }

            }
            else if (procOID > 0 && formTitle != "")
            {
                // The process path relies entirely on CanReadProcessForm for access. The work item
                // checks above are not repeated.
                if (!CanReadProcessForm(hdbll, procOID))
                {
                    onformerr("非法访问。");
                    return;
                }
                // Archive viewing and printing read the content from the archive tables. The match
                // requires a non-attachment entry whose title equals the requested one in any
                // case, under a non-deleted archive of the process. Quotes in the title are
                // doubled for the SQL literal.
                if (archiveOID > 0 || Request.QueryString["forprint"] == "1")//表单打印或查询意见状态：从档案表中查询
                {
                    string sqltext = string.Format("select b.content from frm_archives a inner join frm_archivescontent b on b.archivesoid = a.oid and b.isattach = 0 and lower(b.title) = '{0}' where a.processoid = {1} and a.isdeleted = 0",
                        formTitle.ToLower().Replace("'", "''"), procOID);
                    object o = _dbHelper.ExecuteScalar(sqltext);
                    // No matching row makes ExecuteScalar return null, which is reported as a
                    // missing form.
                    if (o == null)
                    {
                        onformerr("找不到指定表单。");
                        return;
                    }

                    fmcontent = o.ToString();
                }
                else
                {
                    // Otherwise the current process form is looked up by its title.
                    WorkForm wf = hdbll.GetProcWorkForm(procOID, formTitle);
                    if (wf == null)
                    {
                        onformerr(hdbll.Error);
                        return;
                    }
                    fmcontent = wf.Content;
                }

                // Only this path marks the content as a template, which enables the extra script
                // file and the body onload hook below.
                bisTpl = true;
            }
            else
            {
                // Reached when neither complete set of ids, assignment plus form or process plus
                // title, was supplied.
                onformerr("请求无效。");
                return;
            }

            if (bisTpl)
            {
                // The template script is read from the CurWork folder under the web root. It is
                // inlined inside riscript, before the end marker, and a missing file aborts the
                // response.
                string sfpp = string.Format("{0}\\CurWork\\formscriptsmp.js", NewAssistant.WebRootPhysicalPath);
                if (!File.Exists(sfpp))
                {
                    onformerr("找不到所需脚本文件。");
                    return;
                }
                riscript += "\r\n" + File.ReadAllText(sfpp) + "\r\n";
            }

            riscript += NewAssistant.formSchemaJSEnd;

            // The first iframe is located in an upper-cased copy. If its text contains the date
            // layer name, the block is cut from the original content at the same positions. Adding
            // 9 skips the length of "</IFRAME>".
            string uhtml = fmcontent.ToUpper();
            int leftifr = uhtml.IndexOf("<IFRAME ");
            int rightifr = uhtml.IndexOf("</IFRAME>");
            string mdsn = "meizzDateLayer";
            bool bcn = false;
            if (leftifr > 0)
            {
                bcn = uhtml.Substring(leftifr, rightifr - leftifr).IndexOf(mdsn.ToUpper()) > 0;
            }
            if (bcn)
            {
                fmcontent = fmcontent.Substring(0, leftifr) + fmcontent.Substring(rightifr + 9);
            }

            string outkontent = fmcontent;

            // Recomputed because the iframe removal may have shortened the content.
            uhtml = outkontent.ToUpper();

            if (bisTpl && riscript != "")
            {
                // "<BODY>" is tried first, then "<BODY " for a tag with attributes. indx + 5
                // points just past "<BODY", so "<body class=x>" becomes "<body
                // onload=\"_resetformimagesurl()\" class=x>".
                int indx = uhtml.IndexOf("<BODY>");
                if (indx < 0)
                {
                    indx = uhtml.IndexOf("<BODY ");
                }
                if (indx < 0)
                {
                    onformerr("意外：未找到 <BODY>。");
                    return;
                }
                outkontent = outkontent.Substring(0, indx + 5)
                    + " onload=\"_resetformimagesurl()\" " + outkontent.Substring(indx + 5);
            }

            if (riscript != "")
            {
                // The script is placed before the first "<SCRIPT " tag when that tag lies inside
                // the head, and otherwise right before "</HEAD>". Either way the generated
                // variables are defined before any existing head script runs.
                leftifr = uhtml.IndexOf("<SCRIPT ");
                rightifr = uhtml.IndexOf("</HEAD>");
                int indflr = 0;
                if (rightifr <= 0)
                {
                    onformerr("意外：未找到 </HEAD>。");
                    return;
                }
                if (leftifr >= 0 && leftifr < rightifr)
                {
                    indflr = leftifr;
                }
                else
                {
                    indflr = rightifr;
                }
                outkontent = outkontent.Substring(0, indflr) + riscript + outkontent.Substring(indflr);
            }

            // Writes the finished HTML as the whole response.
            NewAssistant.SetResponseText(Response, outkontent);
        }
        catch (System.Threading.ThreadAbortException)
        {
            //do nothing
        }
        catch (Exception ex)
        {
            // ThreadAbortException is caught separately above, so it never reaches this handler
            // and is not shown as an error. Any other exception's message is shown on the error
            // page.
            onformerr(ex.Message);
        }
    }

    /// <summary>
    /// Builds a minimal HTML page with the message in a div whose id comes from app settings. Every
    /// caller returns straight after, so nothing else is written to the response.
    /// </summary>
    private void onformerr(string err)
    {
        string kontent = "<head><title>错误</title></head><body>";
        kontent += string.Format("<div id='{0}' style='padding: 10px 10px 10px 10px;'>{1}</div>"
           , ConfigurationManager.AppSettings["ecoErrorElementID"]
           , string.Format(NewAssistant.HtmlFmtErrorSpan10pt, NewAssistant.ReplaceForInnerText(err)));
        kontent += "</body></html>";
        NewAssistant.SetResponseText(Response, kontent);
    }

    /// <summary>
    /// Fills two index-aligned lists, upper-cased field names and their HTML control ids, from the
    /// form definition's data source settings. Any failure is rethrown as a new exception that
    /// carries only the original message with a prefix.
    /// </summary>
    private void getDataSourceSettings(long formDefOID, out List<string> ctrlCols, out List<string> ctrlIDs)
    {
        try
        {
            // Both out parameters are assigned before any call that could fail, and on failure the
            // method throws, so callers only ever see fully assigned lists.
            ctrlCols = new List<string>();
            ctrlIDs = new List<string>();

            norviNia.EForm.Handler.EFormHandler efmhdl = new norviNia.EForm.Handler.EFormHandler(formDefOID);
            List<norviNia.EForm.Comm.CtrlDataSourceItem> lcds = efmhdl.DataSourceSettings;
            foreach (norviNia.EForm.Comm.CtrlDataSourceItem ds in lcds)
            {
                // Only dropdown and select-list sources can take part in reference filtering, so
                // other source types are skipped.
                if (ds.DataSourceType == norviNia.EForm.Comm.CtrlDataSourceType.Dropdown
                    || ds.DataSourceType == norviNia.EForm.Comm.CtrlDataSourceType.SelectList)
                {
                    // An entry is added only if neither its control id nor its field is already
                    // present. The first occurrence wins, so a field maps to exactly one control
                    // when the caller uses IndexOf.
                    if (ds.HtmlControlID != null && ds.HtmlControlID != ""
                        && ds.FieldName != null && ds.FieldName != ""
                        && !ctrlIDs.Contains(ds.HtmlControlID) && !ctrlCols.Contains(ds.FieldName.ToUpper()))
                    {
                        ctrlIDs.Add(ds.HtmlControlID);
                        ctrlCols.Add(ds.FieldName.ToUpper());
                    }
                }
            }
        }
        catch (Exception ex)
        {
            throw new Exception(string.Format("获取表单数据源设置失败：\r\n{0}", ex.Message));
        }
    }

    /**
     * 描述：构建被引用其它框框选值的选项块考虑其关联的前提条件
     *      引用链式规则：有一条链父指向（子选项=值）一条链子为父选项提供其可选值（子选项提供值），搜索时保障此类判断是安全的（可据此防止死循环出现）
     */
    private string getRefCtrlOrder(List<string> topIDs, Dictionary<string, string> dicIDRefIDs)
    {
        // Builds an id/pid table with a row per root (null pid) and a row per child-to-parent
        // pair. The tree binder walks it from the null parent, and the ids are read back in the
        // order the binder placed them.
        DataTable ndt = new DataTable("refiddt");
        ndt.Columns.Add("id", typeof(string));
        ndt.Columns.Add("pid", typeof(string));
        foreach (string tp in topIDs)
        {
            DataRow ndr = ndt.NewRow();
            ndr["id"] = tp;
            ndr["pid"] = DBNull.Value;
            ndt.Rows.Add(ndr);
        }
        foreach (string cd in dicIDRefIDs.Keys)
        {
            DataRow ndr = ndt.NewRow();
            ndr["id"] = cd;
            ndr["pid"] = dicIDRefIDs[cd];
            ndt.Rows.Add(ndr);
        }
        // The dropdown serves only as a container for the flattened tree and is never added to the
        // page.
        DropDownList dl = new DropDownList();
        NewAssistant.BindTreeInDropDownListRecursive(dl, ndt, null, "pid", null, true, "id", "id", null, false);
        string s = "";
        // Each id is wrapped in single quotes and comma-joined, for example 'A','B','C', ready for
        // a JavaScript Array constructor.
        foreach (ListItem item in dl.Items)
        {
            if (s == "")
            {
                s = string.Format("'{0}'", item.Value);
            }
            else
            {
                s += string.Format(",'{0}'", item.Value);
            }
        }
        return s;
    }

    /// <summary>
    /// 按流程与表单标题读表单（含档案、打印）：档案查看、流转监控、流程与业务检索、工作统计所列的业务，及其发起人、办理人、委托人
    /// </summary>
    internal static bool CanReadProcessForm(HandlerBll hdbll, long procOID)
    {
        // The process and its traces are loaded before the checks run. A null result only disables
        // the initiator test or the trace test.
        Process prc = hdbll.getproc(procOID);
        TraceEntryList trcs = hdbll.gettrances(procOID, false);
        System.Web.SessionState.HttpSessionState session = HttpContext.Current.Session;
        // Access is granted if any one of these holds: the user is a top-most user, either session
        // link flag equals "1", the user has the process search right, the user can manage any
        // department under either of the two root-organisation rights, the user started the
        // process, or the user appears as performer or consigner in a trace entry.
        return NewAssistant.TopMostUserOIDs.Contains(NewAssistant.CurrentUserOID)
            || Convert.ToString(session["TopLinkGuiDang"]) == "1" || Convert.ToString(session["TopLinkJianKong"]) == "1"
            || NewAssistant.IsCurrentUserHasRight("流程检索权") || NewAssistant.GetDeptsThatCurrentUserCanManage(null, "根机构业务检索权").Count > 0
            || NewAssistant.GetDeptsThatCurrentUserCanManage(null, "根机构工作统计权").Count > 0
            || (prc != null && prc.InitiatorOID == NewAssistant.CurrentUserOID)
            || (trcs != null && trcs.Exists(te => te.PerformerOID == NewAssistant.CurrentUserOID || te.ConsignerOID == NewAssistant.CurrentUserOID));
    }
}

/*
 * Shows a print preview of a workflow form for a logged-in user. It reads ids and a title from the
 * query string and looks up the paper type, orientation, margins and size for the form. It then
 * points the ecooffrm frame at a document viewer page whose URL carries those settings and a
 * content URL built from the current query. The lookup reads an activity form when both assign and
 * form ids are positive. Otherwise, when a proc id and a title are given, it reads a process form
 * if prtflag is "1" and archived content if not. Lookup errors clear the response and show a
 * message.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using norviNia.Core.Database;
using norviNia.Web.Common;
using norviNia.Web.Common.SysBizInfo;
using norviNia.Web.Business.CurWork;

public partial class CurWork_oldformprt : System.Web.UI.Page
{
    protected string formTitle = "";

    private SysBizString cfg = SysBizString.Instance;
    private HandlerBll hdbll = new HandlerBll();
    DatabaseHelper _dbHelper = new DatabaseHelper(SysBizString.Instance.DBCommandTimeout);
    private string urlQuery = "";

    #region 页面需要的数据对象。。。
    private long assignOID = 0, formOID = 0, procOID = 0;
    private string uisource = "";
    #endregion

    protected void Page_Load(object sender, EventArgs e)
    {
        // Expiring now and disabling caching makes each preview request reach the server again.
        Response.Cache.SetExpires(DateTime.Now);
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        if (NewAssistant.CurrentUserOID <= 0)
        {
            NewAssistant.ClearResponseAndShowError(Response, "请登录。");
            return;
        }

        // A missing or non-numeric value leaves the id at 0, which fails every "> 0" test below
        // and ends in the "请求无效" branch.
        long.TryParse(Request.QueryString["assign"], out assignOID);
        long.TryParse(Request.QueryString["form"], out formOID);

        uisource = (Request.QueryString["source"] + "").Trim().ToLower();

        long.TryParse(Request.QueryString["proc"], out procOID);
        formTitle = Request.QueryString["title"] + "";

        // 一。。获取纸张方向。。。
        // 二。。。如果有参数、有表单编号和已转入，则用表单编号去     -- 普通流程
        // 三。。。如果有程序编号、表单名和已转入，则用一定规则去     -- 自由流程

        string printDer = "", topMargin = "", bottomMargin = "", leftMargin = "", rightMargin = "", paperType = "", paperWidth = "", paperHeight = "";
        string sqlText;

        try
        {
            sqlText = "";

            if (assignOID > 0 && formOID > 0)
            {
                sqlText = string.Format(
@"select a.formtitle, b.papertype, b.printderection, b.topmargin, b.bottommargin,
        b.leftmargin, b.rightmargin, b.paperwidth, b.paperheight from eng_activityform a 
inner join eng_formdefinition b on b.oid = a.formdefoid where a.oid = {0}", formOID);
            }
            else if (procOID > 0 && formTitle != "")
            {
                // Both title queries compare lower-cased titles with single quotes doubled, so
                // "A'b" becomes 'a''b' in the SQL text.
                if (Request.QueryString["prtflag"] == "1")   // 已转入表单
                {
                    sqlText = string.Format(
@"select c.papertype, c.printderection, c.topmargin, c.bottommargin,
        c.leftmargin, c.rightmargin, c.paperwidth, c.paperheight from eng_processform a 
inner join eng_formdefinition c on a.formdefoid = c.oid where a.processoid = {1} and lower(a.formtitle) = '{0}'", formTitle.ToLower().Replace("'", "''"), procOID);
                }
                else                                        // 归档后的保存内容
                {
                    // Archived content excludes attachments (isattach = 0) and deleted archives
                    // (isdeleted = 0).
                    sqlText = string.Format(
@"select c.papertype, c.printderection, c.topmargin, c.bottommargin,
        c.leftmargin, c.rightmargin, c.paperwidth, c.paperheight from frm_archives a 
inner join frm_archivescontent b on b.archivesoid = a.oid and b.isattach = 0 and 
      lower(b.title) = '{0}' inner join eng_formdefinition c on b.formdefoid = c.oid
where a.processoid = {1} and a.isdeleted = 0", formTitle.ToLower().Replace("'", "''"), procOID);
                }
            }
            else
            {
                NewAssistant.ClearResponseAndShowError(Response, "请求无效。");
                return;
            }

            DataSet curData = _dbHelper.ExecuteDataSet(sqlText);

            // Only the first row is used. When no row is found the settings stay empty strings,
            // and those empty values are what go into the viewer URL.
            if (curData.Tables[0].Rows.Count > 0)
            {
                DataRow curRow = curData.Tables[0].Rows[0];

                printDer = curRow["printderection"].ToString();
                topMargin = curRow["topmargin"].ToString();
                bottomMargin = curRow["bottommargin"].ToString();
                leftMargin = curRow["leftmargin"].ToString();
                rightMargin = curRow["rightmargin"].ToString();
                paperType = curRow["papertype"].ToString();
                paperWidth = curRow["paperwidth"].ToString();
                paperHeight = curRow["paperheight"].ToString();

                // Only the activity-form query selects formtitle, so only this branch replaces the
                // title from the database.
                if (assignOID > 0 && formOID > 0)
                {
                    formTitle = curRow["formtitle"].ToString();
                }
            }
            else
            {
                NewAssistant.ClearResponseAndShowError(Response, "找不到指定表单。");
            }
        }
        catch (System.Threading.ThreadAbortException tae)
        {
            /* do nothing */
        }
        catch (Exception ex)
        {
            NewAssistant.ClearResponseAndShowError(Response, ex.Message);
            return;
        }

        // Encoding happens after the lookups, so the SQL matches the raw title while the page gets
        // the encoded one.
        formTitle = HttpUtility.HtmlEncode(formTitle);

        // Takes everything after the first '?', or nothing when nothing follows it;
        // "/CurWork/oldformprt.aspx?proc=5&title=A" gives "proc=5&title=A".
        int urlQueryPos = Request.RawUrl.IndexOf("?");
        if (urlQueryPos > 0 && Request.RawUrl.Length > (urlQueryPos + 1))
            urlQuery = Request.RawUrl.Substring(urlQueryPos + 1);

        string waitFrmUrl = "";

        // prtflag "1" selects the moved-in form content page; any other value selects the archived
        // content page and adds forprint=1.
        if (Request.QueryString["prtflag"] == "1")
            waitFrmUrl = "/CurWork/oldformprtcnt.aspx?" + urlQuery;
        else
            waitFrmUrl = "/CurWork/oldformcnt.aspx?" + urlQuery + "&forprint=1";

        // {1} type, {2} attr, {3} user name, {4} priv-funcs, {5} page-direction,
        // {6} top-margin, {7} bottom-margin, {8} left-margin, {9} right-margin, {10} psize, {11} cpw, {12} cph
        string attrstr = "00111";
        string usernm = NewAssistant.CurrentUserCNName;
        // The two viewer URLs below differ only in their page. Which one is used depends on
        // whether cfg.OFramerOCXVersion is null, and both pass an empty prvfun and the margins
        // exactly as stored.
        string optype = "2";
        // ECO版加入OFramer or NTKO
        if (cfg.OFramerOCXVersion == null)
        {
            // NTKO
            ecooffrm.Attributes["src"] = string.Format("../ntko/showNTKO.aspx?geturl={0}&type={1}&attr={2}&user={3}&prvfun={4}&pagedir={5}&pagetm={6}&pagebm={7}&pagelm={8}&pagerm={9}&psize={10}&cpw={11}&cph={12}&ext=htm&fpid=Word.Document&sc=oldformprt",
                StringUtil.ReplaceDocURLString(waitFrmUrl), optype, attrstr, usernm,
                "", printDer,
                topMargin, bottomMargin, leftMargin, rightMargin, paperType,
                paperWidth, paperHeight);
        }
        else
        {
            // OFramer Online
            ecooffrm.Attributes["src"] = string.Format("../OFramer/showOFramer.aspx?geturl={0}&type={1}&attr={2}&user={3}&prvfun={4}&pagedir={5}&pagetm={6}&pagebm={7}&pagelm={8}&pagerm={9}&psize={10}&cpw={11}&cph={12}&ext=htm&fpid=Word.Document&sc=oldformprt",
                StringUtil.ReplaceDocURLString(waitFrmUrl), optype, attrstr, usernm,
                "", printDer,
                topMargin, bottomMargin, leftMargin, rightMargin, paperType,
                paperWidth, paperHeight);
        }
    }
}

/*
 * Renders a paged HTML table of workflow processes for one business object, together with the
 * hidden fields, client script and pager that drive its postbacks, and handles those postbacks
 * itself. A page sets the filter and display properties, all kept in ViewState, and calls bindList
 * to load one page of processes into _procList. RenderControl then writes the table through
 * GetRenderHtml, which a page can also call directly with forExport true to get a bordered table
 * with an optional title row and no links. Client links call generated script functions that fill
 * two hidden inputs and post back a command word. RaisePostBackEvent uses that word to change
 * paging state or to cancel, suspend, resume or delete, and then raises PagerClick, Export or
 * Changed.
 */
using System;
using System.Data;
using System.Configuration;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


using norviNia.Core.Meta;
using norviNia.Core.Meta.Objects;
using norviNia.Utility;
using norviNia.Core;
using norviNia.Core.Database;
using norviNia.Web.Common.SysBizInfo;

using norviNia.Web.Common;
using norviNia.Web.DataEntity;
using norviNia.Web.Business.CurWork;


namespace Controls
{
	/// <summary>
	/// Acts as an IPostBackEventHandler, so each argument it emits through
	/// GetPostBackEventReference or GetPostBackClientHyperlink comes back to RaisePostBackEvent;
	/// every such argument written here has a matching case there.
	/// </summary>
	public class CustBizProcessListControl : Control, IPostBackEventHandler
	{
        /// <summary>
        /// Cell templates come in screen and export pairs: screen versions use the
        /// dsCellHead/dsCell CSS classes, while the _dl versions used for export carry an inline
        /// style from configuration or nothing at all.
        /// </summary>
        private string tdhdfmt = "<td class=\"dsCellHead\" nowrap>{0}</td>";
        private string tdhdfmt_w = "<td class=\"dsCellHead\" style=\"width: {0}px;\" nowrap>{1}</td>";
        private string tdhdfmt_dl = "<td style=\"" + ConfigurationManager.AppSettings["exportTableRowHeadStyle"] + "\">{0}</td>";
        /// <summary>
        /// tdfmt and tdfmt_nowrap take the row's CSS suffix (empty or Alt) in {0} and the content
        /// in {1}; tdfmt_dl ignores {0} but keeps the same argument order, so callers can switch
        /// formats with a single ternary and pass the same arguments.
        /// </summary>
        private string tdfmt = "<td class=\"dsCell{0}\">{1}</td>";
        private string tdfmt_dl = "<td>{1}</td>";
        private string tdfmt_nowrap = "<td class=\"dsCell{0}\" nowrap>{1}</td>";

        /// <summary>
        /// Both link formats take an OID, an extra attribute string (an importance class, or empty)
        /// and the link text; the script functions they call are written by RenderControl, and
        /// _bzprocctrl_openwkitem is written only when TryOpenWorkItem is true.
        /// </summary>
        private string detailfmt = "<a href=\"javascript:_bzprocctrl_viewdetail({0})\" {1}>{2}</a>";
        private string wkitemfmt = "<a href=\"javascript:_bzprocctrl_openwkitem({0})\" {1}>{2}</a>";

        /// <summary>
        /// Holds the rows to render; bindList and setProcessList replace it, and GetRenderHtml
        /// reads it, taking the business column list of the first process as the column layout for
        /// every row.
        /// </summary>
        private ProcessList _procList = new ProcessList();
        private DatabaseHelper _dbHelper = new DatabaseHelper();
        private SysBizString cfg = SysBizString.Instance;

        /// <summary>
        /// Set at the start of GetRenderHtml so that genTD and genViewLinkOrTextHtml, which take no
        /// export parameter, pick the export formats during the same call.
        /// </summary>
        private bool _forExport;

        /// <summary>
        /// These two IDs are written into the generated script as strings and read back from
        /// Request.Form by csr_proc, del_proc and del_draft, so the client and server sides must
        /// use the same names.
        /// </summary>
        private string _oidhd_id = "_bzprocctrl_postbk_oid";     // 确定后向上提交的 Process OID 或 Draft OID 的值。
        private string _txthd_id = "_bzprocctrl_postbk_txt";     // 确定后向上提交的原因信息的值。

        /// <summary>
        /// Only affects export: when it equals ADMINCANCEL or SUSPENDED, three extra header cells
        /// and three extra cells per row are added; -1 or any other value adds none.
        /// </summary>
        public int SingleProcState = -1;

        /// <summary>
        /// Writes either just an error table, when ErrorString is set, or the full control: hidden
        /// inputs, script functions, the list table, and a footer row with the pager and optional
        /// export link. Any exception while rendering is caught and its message written after a
        /// line break, so a failure shows inline instead of ending the response.
        /// </summary>
        public override void RenderControl(HtmlTextWriter writer)
        {
            try
            {
                // ErrorString is set by bindList on failure; testing it first keeps the list and
                // pager from being built when loading has failed.
                if (!string.IsNullOrEmpty(ErrorString)) // 只输出错误信息
                {
                    // The error message is escaped through ReplaceForInnerText and placed in the
                    // same full-size table, keyed by UniqueID, that the normal view uses.
                    writer.Write("<table id=\"{0}\" cellpadding=\"0\" cellspacing=\"0\" border=\"0\" style=\"width: 100%; height: 100%\">", UniqueID);
                    writer.Write("<tr><td valign=\"top\">");
                    writer.Write(NewAssistant.HtmlFmtErrorSpan10pt, NewAssistant.ReplaceForInnerText(ErrorString));
                    writer.Write("</td></tr>");
                    writer.Write("</table>");
                    return;
                }

                // The hidden inputs are written before the script and links, because the confirm
                // helpers store the chosen OID and reason text in them before posting back, and
                // the server reads them by these names.
                writer.Write("<input id=\"{0}\" name=\"{0}\" type=\"hidden\" />", _oidhd_id);
                writer.Write("<input id=\"{0}\" name=\"{0}\" type=\"hidden\" />", _txthd_id);

                // 判断是否支持CANCEL或SUSPEND或DELETE, 然后生成相应的JS //
                writer.Write("<script type=\"text/javascript\">");
                // viewdetail is always emitted, since detail links appear whenever the row has no
                // open assignment for the current user.
                writer.Write("function _bzprocctrl_viewdetail(procOID){");
                writer.Write("wkcomm_showprocui_s(procOID,'" + UISource + "',0," + NewAssistant.n_isInECOS + ",null);");
                writer.Write("}");

                // Each script function is emitted only under the same flag that GetRenderHtml
                // checks before writing links that call it, so no link points at a missing
                // function.
                if (TryOpenWorkItem)
                {
                    writer.Write("function _bzprocctrl_openwkitem(assignOID){");
                    writer.Write("wkcomm_showwkui_s(assignOID,'wkitem',0," + NewAssistant.n_isInECOS + ");");
                    writer.Write("}");
                }

                if (ShowOPCancel)
                {
                    writer.Write("function _bzprocctrl_cancelproc(procOID,subject){");
                    // The wkcomm_on* helper receives the two hidden input IDs; only when it
                    // returns true does the generated code post back with the command name, which
                    // RaisePostBackEvent routes to csr_proc.
                    writer.Write("if(wkcomm_oncancelProc(procOID,subject,'" + _oidhd_id + "','" + _txthd_id + "'," + NewAssistant.nEnableAllCovering + "))");
                    // GetPostBackEventReference yields a __doPostBack call targeting this
                    // control's UniqueID with the given argument, and ASP.NET delivers that
                    // argument to RaisePostBackEvent.
                    writer.Write("{" + Page.ClientScript.GetPostBackEventReference(this, "cancelproc") + ";}");
                    writer.Write("}");
                }

                if (ShowOPSuspend)
                {
                    writer.Write("function _bzprocctrl_suspendproc(procOID,subject){");
                    writer.Write("if(wkcomm_onsuspendProc(procOID,subject,'" + _oidhd_id + "','" + _txthd_id + "'," + NewAssistant.nEnableAllCovering + "))");
                    writer.Write("{" + Page.ClientScript.GetPostBackEventReference(this, "suspendproc") + ";}");
                    writer.Write("}");

                    // Resume shares the ShowOPSuspend flag, since GetRenderHtml writes either the
                    // suspend link or the resume link under that one flag, depending on the
                    // process state.
                    writer.Write("function _bzprocctrl_resumeproc(procOID,subject){");
                    writer.Write("if(wkcomm_onresumeProc(procOID,subject,'" + _oidhd_id + "','" + _txthd_id + "'," + NewAssistant.nEnableAllCovering + "))");
                    writer.Write("{" + Page.ClientScript.GetPostBackEventReference(this, "resumeproc") + ";}");
                    writer.Write("}");
                }

                if (ShowOPDelete)
                {
                    writer.Write("function _bzprocctrl_delproc(procOID,subject){");
                    writer.Write("if(wkcomm_ondelProc(procOID,subject,'" + _oidhd_id + "','" + _txthd_id + "'," 
                                                            + NewAssistant.nEnableAllCovering + "))");
                            writer.Write("{" + Page.ClientScript.GetPostBackEventReference(this, "delproc") + ";}");
                    writer.Write("}");

                    // Draft deletion uses a plain confirm and writes the assignment OID into the
                    // OID field itself; no reason is collected, matching del_draft, which reads
                    // only that field.
                    writer.Write("function _bzprocctrl_deldraft(assignOID,subject){");
                    writer.Write("if(confirm('工作【'+subject+'】将被删除，确定吗？')){");
                    writer.Write("document.all." + _oidhd_id + ".value=assignOID;");
                    writer.Write(Page.ClientScript.GetPostBackEventReference(this, "deldraft") + ";");
                    writer.Write("}");
                    writer.Write("}");
                }
                writer.Write("</script>");

                // The outer table carries UniqueID, and the export link and pager use IDs built
                // from the same prefix.
                writer.Write("<table id=\"{0}\" cellpadding=\"0\" cellspacing=\"0\" border=\"0\" style=\"width: 100%; height: 100%\">", UniqueID);
                writer.Write("<tr><td><div style=\"width: 100%; height: 100%; font-size: 10pt; overflow: auto;\">");
                renderProcessList(writer);
                writer.Write("</div></td></tr>");
                writer.Write("<tr><td style=\"height: 30px; font-size: 10pt; background-color: #EEEEEE;\"");

                // Without export text the pager is centered alone; otherwise the cell holds the
                // export link floated left and the pager floated right.
                if (ExportLinkText == "")
                {
                    writer.Write(" align=\"center\">");
                    renderPager(writer);
                }
                else
                {
                    writer.Write("><div style=\"float: left; overflow: hidden; font-size: 10pt; padding-left: 5px; padding-top: 5px;\">");
                    renderLinks(writer);
                    writer.Write("</div>");
                    writer.Write("<div style=\"float: right; overflow: hidden; font-size: 10pt; padding-right: 5px;\">");
                    renderPager(writer);
                    writer.Write("</div>");
                }
                writer.Write("</td></tr>");
                writer.Write("</table>");

                // Hides the export link when the page runs as a modal dialog
                // (window.dialogArguments set), finding it by the _explnk ID that renderLinks
                // writes.
                if (ExportLinkText != "" && HideExportLinkWhenInDialog)
                {
                    writer.Write("<script type=\"text/javascript\">");
                    writer.Write("if(window.dialogArguments!=null&&document.all." + UniqueID + "_explnk){");
                    writer.Write("document.all." + UniqueID + "_explnk.style.display=\"none\";");
                    writer.Write("}");
                    writer.Write("</script>");
                }
            }
            catch (Exception ex)
            {
                writer.WriteBreak();
                writer.Write(NewAssistant.HtmlFmtErrorSpan10pt, NewAssistant.ReplaceForInnerText(ex.Message));
            }
        }	// end method RenderControl

        /// <summary>
        /// The screen view is GetRenderHtml with forExport false and no title, the same builder the
        /// export path uses.
        /// </summary>
        private void renderProcessList(HtmlTextWriter writer)
        {
            writer.Write(GetRenderHtml(false, null));
        }

        /// <summary>
        /// Writes an active export link only when records exist; with zero records the text goes
        /// into a disabled span that keeps the same _explnk ID, so the dialog-hiding script still
        /// finds it.
        /// </summary>
        private void renderLinks(HtmlTextWriter writer)
        {
            if (ExportLinkText == "") { return; }

            if (TotalRecordCount > 0)
            {
                if (ExportLinkClientClickFunction == "")
                {
                    // Without a client function, the link posts back 'export' directly.
                    writer.Write("<a id=\"{0}_explnk\" href=\"{1}\">{2}</a>",
                        UniqueID,
                        Page.ClientScript.GetPostBackClientHyperlink(this, "export"),
                        NewAssistant.ReplaceForInnerText(ExportLinkText));
                }
                else
                {
                    // 和服务器端统一，ExportLinkClientClickFunction最多只支持"function_name(a,b,....)"，
                    // 即function_name外面只有一层"(...)"，其他格式不支持，eg.不支持"(function_name(a,b...))"。

                    // 如果ExportLinkClientClickFunction里面没有"("，默认为"function_name()"
                    string eclcf = ExportLinkClientClickFunction;
                    // Example: a setting of checkExport becomes checkExport(), while
                    // checkExport(1,2) is left unchanged; the result is stored in b and the
                    // postback runs only if b is truthy.
                    if (eclcf.IndexOf("(") < 0) { eclcf += "()"; }

                    writer.Write("<a id=\"" + UniqueID + "_explnk\" "
                            + "href=\"#\" onclick=\"var b=" + eclcf + ";if(b){"
                            + Page.ClientScript.GetPostBackEventReference(this, "export")
                            + ";}\">" + NewAssistant.ReplaceForInnerText(ExportLinkText) + "</a>");
                }
            }
            else
            {
                writer.Write("<span id=\"{0}_explnk\" disabled>{1}</span>",
                    UniqueID,
                    NewAssistant.ReplaceForInnerText(ExportLinkText));
            }
        }

        private void renderPager(HtmlTextWriter writer)
        {
            // webAppPath prefixes every pager image URL below.
            string webAppPath = BaseHelper.GetRelativeUrlPathToRoot(Page.Request);

            // The pager is one format string with slots {0} to {6}: page text, first, previous,
            // next, last, go-to box and go-to button, all filled by the single writer.Write at the
            // end.
            string pager = string.Format("<table id=\"{0}_pager\" cellpadding=\"0\" cellspacing=\"0\" border=\"0\"><tr>", UniqueID);
            // The page-size box is concatenated into this format string, so its script braces are
            // doubled ({{ }}) to survive the final Format call; the go-to box is passed as an
            // argument instead and uses single braces.
            pager += "<td style=\"padding-top: 2px;\"><span>{0}</span></td>";
            // 修改 每页显示X条记录 为 可输入 的textbox形式
            pager += "<td style=\"padding-left: 5px;\"><span>(每页显示</span>"
                    + "<input type=\"text\" id=\"_bzprocctrl_pgsztxt\" name=\"_bzprocctrl_pgsztxt\" value=\"" + PageSize + "\""
                    + " style=\"width: 30px; border: 1px solid #ACACAC;\""
                    + " onkeypress=\"if(event.keyCode==13){{" + Page.ClientScript.GetPostBackEventReference(this, "pgsz") + ";event.cancelBubble=true;event.returnValue=false;}}\""
                    + " autocomplete=\"off\" />";
            pager += "<span>条记录)</span></td>";
           
            pager += "<td style=\"padding-left: 5px;\">{1}</td>";
            pager += "<td style=\"padding-left: 1px;\">{2}</td>";
            pager += "<td style=\"padding-left: 1px;\">{3}</td>";
            pager += "<td style=\"padding-left: 1px;\">{4}</td>";
            pager += "<td style=\"padding-left: 5px;\"><span>跳到第</span>{5}<span>页</span></td>";
            pager += "<td style=\"padding-left: 1px;\">{6}</td>";
            pager += "</tr></table>";

             string page;
            string first;
            string previous;
            string next;
            string last;
            string goto_;
            string goto_btn;

            // With fewer than two pages every button uses its _d image without a link and the
            // go-to box is disabled; the text reads page 0 of 0 when there are no records,
            // otherwise page 1 of 1 with the record count.
            if (PageCount < 2)
            {
                if (TotalRecordCount <= 0)
                {
                    page = "第 0 页/共 0 页 0条记录";
                }
                else
                {
                    page = string.Format("第 1 页/共 1 页 {0}条记录", TotalRecordCount);
                }

                // The _d images are used wherever a button is inactive; active buttons wrap the
                // plain image in a postback link.
                first = string.Format("<img src=\"{0}/Images/works/pfirst_d.gif\" style=\"border: 0px;\" />", webAppPath);
                previous = string.Format("<img src=\"{0}/Images/works/ppre_d.gif\" style=\"border: 0px;\" />", webAppPath);
                next = string.Format("<img src=\"{0}/Images/works/pnext_d.gif\" style=\"border: 0px;\" />", webAppPath);
                last = string.Format("<img src=\"{0}/Images/works/plast_d.gif\" style=\"border: 0px;\" />", webAppPath);
                goto_ = "<input type=\"text\" id=\"_bzprocctrl_gototxt\" name=\"_bzprocctrl_gototxt\" "
                        + "style=\"width: 30px; border: 1px solid #ACACAC;\" disabled />";
                goto_btn = string.Format("<img src=\"{0}/Images/works/pgoto_d.gif\" style=\"border: 0px;\" />", webAppPath);
            }
            else
            {
                // Example: 23 records with PageSize 5 gives PageCount 5; on page 1 first and
                // previous are inactive while next and last are links, and on page 5 it is the
                // other way round.
                page = string.Format("第 {0} 页/共 {1} 页 {2}条记录", CurrentPageNumber, PageCount, TotalRecordCount);

                if (CurrentPageNumber > 1)
                {
                    first = string.Format("<a href=\"{0}\"><img src=\"{1}/Images/works/pfirst.gif\" style=\"border: 0px;\" /></a>",
                        Page.ClientScript.GetPostBackClientHyperlink(this, "first"),
                        webAppPath);
                    previous = string.Format("<a href=\"{0}\"><img src=\"{1}/Images/works/ppre.gif\" style=\"border: 0px;\" /></a>",
                        Page.ClientScript.GetPostBackClientHyperlink(this, "previous"),
                        webAppPath);
                }
                else
                {
                    first = string.Format("<img src=\"{0}/Images/works/pfirst_d.gif\" style=\"border: 0px;\" />", webAppPath);
                    previous = string.Format("<img src=\"{0}/Images/works/ppre_d.gif\" style=\"border: 0px;\" />", webAppPath);
                }

                if (CurrentPageNumber < PageCount)
                {
                    next = string.Format("<a href=\"{0}\"><img src=\"{1}/Images/works/pnext.gif\" style=\"border: 0px;\" /></a>",
                        Page.ClientScript.GetPostBackClientHyperlink(this, "next"),
                        webAppPath);
                    last = string.Format("<a href=\"{0}\"><img src=\"{1}/Images/works/plast.gif\" style=\"border: 0px;\" /></a>",
                        Page.ClientScript.GetPostBackClientHyperlink(this, "last"),
                        webAppPath);
                }
                else
                {
                    next = string.Format("<img src=\"{0}/Images/works/pnext_d.gif\" style=\"border: 0px;\" />", webAppPath);
                    last = string.Format("<img src=\"{0}/Images/works/plast_d.gif\" style=\"border: 0px;\" />", webAppPath);
                }

                // Pressing Enter in the go-to box posts back 'goto' and cancels the key event so
                // the browser does not submit the form; RaisePostBackEvent then reads the box by
                // its name from Request.Form.
                goto_ = "<input type=\"text\" id=\"_bzprocctrl_gototxt\" name=\"_bzprocctrl_gototxt\" "
                        + "style=\"width: 30px; border: 1px solid #ACACAC;\" "
                        + "onkeypress=\"if(event.keyCode==13){" + Page.ClientScript.GetPostBackEventReference(this, "goto") + ";event.cancelBubble=true;event.returnValue=false;}\" "
                        + "autocomplete=\"off\" />";
                // The go-to image button posts the same 'goto' argument as pressing Enter.
                goto_btn = string.Format("<a href=\"{0}\"><img src=\"{1}/Images/works/pgoto.gif\" style=\"border: 0px;\" /></a>",
                    Page.ClientScript.GetPostBackClientHyperlink(this, "goto"),
                    webAppPath);
            }

            writer.Write(pager, page, first, previous, next, last, goto_, goto_btn);
        }

		/// <summary>
		/// Builds the whole list table as one string: a header row whose columns depend on the
		/// business table, areRunnings and configuration, then one row per process whose cells
		/// follow the same column decisions. With forExport true it uses the _dl formats, a
		/// bordered table and an optional title row, and omits the operation column. When _procList
		/// is empty it returns the table with only its header.
		/// </summary>
		public string GetRenderHtml(bool forExport, string exportTitle)
        {
            _forExport = forExport;

            #region process column schema //

            // _ad2 provides schema lookup, value formatting, and user and department names for the
            // rest of this method.
            ADClass2 _ad2 = new ADClass2();

            DataTable bcsTable = null;
            // With no business table name there is no schema, and every business column header
            // falls back to its raw column name.
            if (!string.IsNullOrEmpty(bizTableName))
            {
                bcsTable = _ad2.getFormattedSchemaTable(bizTableName);
            }

            // Filled in the order of the first process's BizTableColNames, so index j in the row
            // loop finds the schema for column j, or null.
            List<XBizColumnSchema> colSchemas = new List<XBizColumnSchema>();
            // Counts header cells so the export title row can span all of them.
            int showColCount = 0;

            #endregion



            string html = "";

            #region render html of process list head row //

            if (forExport)
            {
                html += "<tr>";
            }
            else
            {
                html += "<tr class=\"dsRowHead\">";
            }

            // These record which optional time columns got a header, so the row loop emits
            // matching cells and each row stays aligned with the header.
            bool hasStartTime = false;
            bool hasEndTime = false;

            string showCols;

            // This test picks the plain layout (subject, start time and, for finished lists, end
            // time); the same test is repeated for the end-time column further down.
            if (string.IsNullOrEmpty(bizTableName) 
                || (_procList.Count > 0 && _procList[0].BizTableColNames.Count == 0)) // 这里取最前面一条记录来判断有没有业务属性，存在没有业务属性的工作数据导致异常显示。
            {
                html += string.Format(forExport ? tdhdfmt_dl : tdhdfmt, "工作主题");
                showColCount++;

                html += string.Format(forExport ? tdhdfmt_dl : tdhdfmt, "发起时间");
                showColCount++;
                hasStartTime = true;
            }
            else   // 指明了业务
            {
                // 处理显示的字段 //

                if (areRunnings)
                {
                    // The app setting is wrapped in commas so that searching for ',STARTTIME,'
                    // matches whole names only, case-insensitively through ToUpper; e.g.
                    // STARTTIME,ENDTIME becomes ,STARTTIME,ENDTIME, and both checks match. A
                    // missing setting gives ',,' and matches neither.
                    showCols = "," + ConfigurationManager.AppSettings["custbzrunlistCols"] + ",";
                }
                else
                {
                    showCols = "," + ConfigurationManager.AppSettings["custbzendlistCols"] + ",";
                }

                if (showCols.ToUpper().IndexOf(",STARTTIME,") >= 0)
                {
                    html += string.Format(forExport ? tdhdfmt_dl : tdhdfmt, "发起时间");
                    showColCount++;
                    hasStartTime = true;
                }
            }	// 指明了业务 end //


            // Business column headers come from the first process only; each header shows the
            // schema's CNName when a matching schema row exists, else the raw column name.
            if (_procList.Count > 0)
            {
                for (int i = 0; i < _procList[0].BizTableColNames.Count; i++)
                {
                    string bizTableCol = _procList[0].BizTableColNames[i];

                    // colSchema //
                    XBizColumnSchema colSchema = null;
                    if (bcsTable != null)
                    {
                        // DataTable.Select filters the schema table on its columnname column; only
                        // the first matching row is used.
                        DataRow[] drs = bcsTable.Select(string.Format("columnname='{0}'", bizTableCol));
                        if (drs.Length > 0)
                        {
                            colSchema = new XBizColumnSchema(drs[0]);
                        }
                    }
                    colSchemas.Add(colSchema);// 即使是colSchema为null也添加


                    // 业务属性，列头 //
                    html += string.Format(forExport ? tdhdfmt_dl : tdhdfmt, colSchema == null ? bizTableCol : BaseHelper.WebReplaceForInnerText(colSchema.CNName));
                    showColCount++;
                }
            }

            // Running lists get current activity and current performer columns; finished lists may
            // get an end-time column instead, never both.
            if (areRunnings)
            {
                html += string.Format(forExport ? tdhdfmt_dl : tdhdfmt, "当前处理环节");
                showColCount++;

                html += string.Format(forExport ? tdhdfmt_dl : tdhdfmt, "当前处理人");
                showColCount++;
            }
            else
            {
                if (string.IsNullOrEmpty(bizTableName) 
                    || (_procList.Count > 0 && _procList[0].BizTableColNames.Count == 0))
                {
                    html += string.Format(forExport ? tdhdfmt_dl : tdhdfmt, "结束时间");
                    showColCount++;
                    hasEndTime = true;
                }
                else
                {
                    // Only the end-list setting is consulted, because this branch runs only when
                    // areRunnings is false.
                    showCols = "," + ConfigurationManager.AppSettings["custbzendlistCols"] + ",";
                    if (showCols.ToUpper().IndexOf(",ENDTIME,") >= 0)
                    {
                        html += string.Format(forExport ? tdhdfmt_dl : tdhdfmt, "结束时间");
                        showColCount++;
                        hasEndTime = true;
                    }
                }
            }

            // The status column is always present; on screen it gets a fixed width of 40px.
            if (forExport)
            {
                html += string.Format(tdhdfmt_dl, "状态");
            }
            else
            {
                html += string.Format(tdhdfmt_w, "40", "状态");
            }
            showColCount++;

            // 对于SingleProcState 选项内容的处理，主要是在导出时添加三个列信息
            if (forExport)
            {
                if (SingleProcState > 0)
                {
                    // Only ADMINCANCEL and SUSPENDED add columns, and the row loop tests the same
                    // two values, so the extra cells always line up with these headers.
                    if (SingleProcState == (int)ProcessState.ADMINCANCEL)
                    {
                        html += string.Format(tdhdfmt_dl, "中止人");
                        html += string.Format(tdhdfmt_dl, "中止时间");
                        html += string.Format(tdhdfmt_dl, "中止原因");
                        showColCount += 3;
                    }
                    else if (SingleProcState == (int)ProcessState.SUSPENDED)
                    {
                        html += string.Format(tdhdfmt_dl, "暂停人");
                        html += string.Format(tdhdfmt_dl, "暂停时间");
                        html += string.Format(tdhdfmt_dl, "暂停原因");
                        showColCount += 3;
                    }
                }
            }

            // The operation column exists only on screen; exported tables carry no links.
            if (!forExport)
            {
                html += string.Format(tdhdfmt_w, "95", "操作");
                showColCount++;
            }

            html += "</tr>";

            #endregion



            // 得到process列表的table标记 //
            string table = "";
            if (forExport)
            {
                // 导出的表格设置边框为1，导出前页面的table标记的属性对导出的表格是无效的 //
                table = "<table border=\"1\">";
            }
            else
            {
                // The screen table's ID is UniqueID followed by _list.
                table = string.Format("<table id=\"{0}_list\" class=\"dsTable\" border=\"0\" cellpadding=\"4\" cellspacing=\"0\">", UniqueID);
            }

            // 导出的第一头 //
            if (forExport && exportTitle != null)  // exportTitle == null开始显示标题，exportTitle != null开始导出显示标题
            {
                // The title row spans showColCount columns; a blank title is replaced by &nbsp; so
                // the cell is not empty.
                table += string.Format("<tr><td style=\"{0}\" colspan=\"{1}\">{2}</td></tr>"
                    , ConfigurationManager.AppSettings["exportTableHeadStyle"]
                    , showColCount
                    , ((exportTitle.Trim() == "") ? "&nbsp;" : exportTitle));
            }

            table += html;


            if (_procList == null || _procList.Count == 0)
            {
                // 当表没数据的时候（如第二页的时候OUT OF RANGE，_procList.Count == 0）,此段代码不能去掉 //
                // 否则在翻页的时候将没有表格，只有翻页控件 //
                return table + "</table>";
            }


            #region -> generate process list html //

            #region process link formats, detail/workitem link format not defined here //

            // Formats for links in the status and operation cells; each {0} is a process or
            // assignment OID, and each quoted {1} is a subject that has gone through jsArg so it
            // fits inside a single-quoted script string within the href.
            string cancelInfo = "<a href=\"javascript:wkcomm_cancelinfo({0})\">被中止</a>";
            string suspendInfo = "<a href=\"javascript:wkcomm_suspendinfo({0})\">已暂停</a>";

            string cancelProc = "<a href=\"javascript:_bzprocctrl_cancelproc({0}, '{1}')\">中止</a>";
            string suspendProc = "<a href=\"javascript:_bzprocctrl_suspendproc({0}, '{1}')\">暂停</a>";
            string resumeProc = "<a href=\"javascript:_bzprocctrl_resumeproc({0}, '{1}')\">恢复</a>";
            string delProc = "<a href=\"javascript:_bzprocctrl_delproc({0}, '{1}')\">删除</a>";
            string delDraft = "<a href=\"javascript:_bzprocctrl_deldraft({0}, '{1}')\">删除</a>";
            string procTrace = "<a href=\"javascript:wkcomm_printTrace({0}, '{1}', {2})\">审批单</a>";

            // Single-candidate reassign and do-on-behalf links call onreass and onothop directly;
            // the multi-candidate versions put a hidden div of choices after the link in {1} and
            // call onselreass and onselothop with the process OID.
            string one_reass = "<a href=\"javascript:onreass({0}, '{1}', {2})\">改派</a>";
            string one_oth = "<a href=\"javascript:onothop({0})\">代处理</a>";

            string mul_reass = "<a id=\"mioplnk_re_{0}\" href=\"javascript:\" onclick=\"onselreass({0})\">改派</a>{1}";
            string mul_oth = "<a id=\"mioplnk_ot_{0}\" href=\"javascript:\" onclick=\"onselothop({0})\">代处理</a>{1}";

            // These disabled placeholders appear when the user has the right but no current
            // performer qualifies.
            string noright_reass = "<a href=\"javascript:\" disabled>改派</a>";
            string noright_oth = "<a href=\"javascript:\" disabled>代处理</a>";
            #endregion

            html = "";

            for (int i = 0; i < _procList.Count; i++)
            {
                // 对应行的css class名的后缀 //
                string cssClassSuffix = "";
                // Odd rows get the Alt suffix, giving dsRowAlt and dsCellAlt striping.
                if (i % 2 != 0)
                {
                    cssClassSuffix = "Alt";
                }

                // 尝试得到当前未处理的assignOID //
                long assignOID = 0;
                // assignOID becomes the current user's own open assignment on a running process;
                // when found, every link in the row opens that work item instead of the process
                // detail. The first matching performer wins, and 0 means none was found.
                if (areRunnings 
                    && TryOpenWorkItem 
                    && _procList[i].State == ProcessState.RUNNING)
                {
                    foreach (Performer per in _procList[i].CurrentPerformers)
                    {
                        if (per.UserOID == NewAssistant.CurrentUserOID)
                        {
                            // Open here means NEW, PENDING, INFORMED, ASSISTING or MONITORING;
                            // other actions of the same user leave assignOID at 0.
                            if (per.Action == AssignmentState.NEW
                                || per.Action == AssignmentState.PENDING
                                || per.Action == AssignmentState.INFORMED
                                || per.Action == AssignmentState.ASSISTING
                                || per.Action == AssignmentState.MONITORING)
                            {
                                assignOID = per.AssignOID;
                                break;
                            }
                        }
                    }
                }


                // 处理行开始 //
                if (forExport)
                {
                    html += "<tr>";
                }
                else
                {
                    // The mouseover script saves the row's class in the global currentClassName
                    // and restores it on mouseout.
                    html += string.Format("<tr class=\"dsRow{0}\" onmouseover=\"currentClassName=this.className;this.className='dsRowMouseOver';\" "
                                        + "onmouseout=\"this.className=currentClassName;\">", cssClassSuffix);
                } // 处理行开始 end //


                string val;
                // The subject cell is written only for rows with no business columns, matching the
                // plain header layout.
                if (_procList[i].BizTableColNames.Count == 0)
                {
                    html += genTD(assignOID, _procList[i], _procList[i].Subject, cssClassSuffix); // 工作主题
                }


                if (hasStartTime) // 发起时间
                {
                    val = _procList[i].StartTime.ToString("yyyy-MM-dd HH:mm:ss");
                    html += genTD(assignOID, _procList[i], val, cssClassSuffix);
                }


                for (int j = 0; j < _procList[i].BizTableColNames.Count; j++)
                {
                    // Values are formatted only when non-empty, a schema exists and its DataFormat
                    // is longer than two characters; if formatXBizColVal returns null, an error
                    // marker replaces the value.
                    val = _procList[i].BizTableColVals[j].ToString();
                    // The bounds check covers rows that have more business columns than the first
                    // process, which alone defined colSchemas.
                    XBizColumnSchema colSchema = j < colSchemas.Count ? (XBizColumnSchema)colSchemas[j] : null;
                    if (val != "" && colSchema != null && colSchema.DataFormat.Length > 2)
                    {
                        val = _ad2.formatXBizColVal(val, _procList[i].BizTableColVals[j], colSchema.DataFormat);
                        if (val == null) { val = "[格式化错误]"; }
                    }
                    html += genTD(assignOID, _procList[i], val, cssClassSuffix);
                }	// 业务属性值


                if (areRunnings)
                {
                    // 当前处理环节名称 //
                    val = "";
                    // The activity name appears only for processes with a positive BizDefOID in
                    // RUNNING or SUSPENDED state; with several current performers the first one's
                    // activity is shown with an ellipsis appended.
                    if (_procList[i].BizDefOID > 0)
                    {
                        if (_procList[i].State == ProcessState.RUNNING || _procList[i].State == ProcessState.SUSPENDED)
                        {
                            if (_procList[i].CurrentPerformers.Count > 0)
                            {
                                val = _procList[i].CurrentPerformers[0].ActivityName;
                                if (_procList[i].CurrentPerformers.Count > 1) { val = val + "…"; }
                            }
                        }
                    }
                    html += genTD(assignOID, _procList[i], val, cssClassSuffix);

                    // 当前处理人名称 //
                    val = "";
                    if (_procList[i].State == ProcessState.RUNNING || _procList[i].State == ProcessState.SUSPENDED)
                    {
                        if (_procList[i].CurrentPerformers.Count > 0)
                        {
                            // Department prefix: skipped when the post's department is the root
                            // department; otherwise RootDeptNameToTrim is cut from the front of
                            // the path only if something remains. Example: with a trim value of
                            // Head\ (the setter adds the backslash), Head\Sales\East becomes
                            // Sales\East, then a non-breaking space and the user name follow.
                            if (ShowDeptNameInUserCol)
                            {
                                long postDeptOID = _ad2.GetPostDeptOID(_procList[i].CurrentPerformers[0].PostOID);
                                if (postDeptOID != PublicAssistant.RootDeptOID)
                                {
                                    val = _ad2.GetDeptName(postDeptOID, false);
                                    if (RootDeptNameToTrim != "" && val.IndexOf(RootDeptNameToTrim) == 0 && val.Length > RootDeptNameToTrim.Length)
                                    {
                                        val = val.Substring(RootDeptNameToTrim.Length).TrimStart('\\');
                                    }
                                    val += "&nbsp;";
                                }
                            }

                            // The user name follows any department prefix; with several current
                            // performers only the first is named and an ellipsis is appended.
                            val += _ad2.GetUserName(_procList[i].CurrentPerformers[0].UserOID);
                            if (_procList[i].CurrentPerformers.Count > 1) { val = val + "…"; }
                        }
                    }
                    html += genTD(assignOID, _procList[i], val, cssClassSuffix);

                }	// 当前处理环节 || 当前处理人 end //

                else if (hasEndTime)
                {
                    // 结束时间 //
                    val = "";
                    // End time is shown only for CLOSECOMPLETED processes with a set EndTime; any
                    // other state leaves the cell as &nbsp;.
                    if (_procList[i].State == ProcessState.CLOSECOMPLETED && _procList[i].EndTime != DateTime.MinValue)
                    {
                        val = _procList[i].EndTime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    html += genTD(assignOID, _procList[i], val, cssClassSuffix);
                }


                // process state //
                val = norviNia.Web.Business.CurWork.HandlerBll.GetProcStateString(_procList[i].State);

                // In a running list, a RUNNING process gets a timeout mark if any current
                // performer reports IsDelayed; the loop stops at the first one, and on screen the
                // text is wrapped in red.
                if (areRunnings && _procList[i].State == ProcessState.RUNNING)
                {
                    foreach (Performer p in _procList[i].CurrentPerformers)
                    {
                        if (p.IsDelayed(ProcessState.RUNNING))
                        {
                            val += "(超时)";
                            if (!forExport)
                            {
                                val = string.Format("<span style=\"color: red;\">{0}</span>", val);
                            }

                            break;
                        }
                    }
                }	// process states end //
                // On screen, ADMINCANCEL and SUSPENDED states replace the state text with a link
                // that shows the reason for that process OID.
                if (!forExport)
                {
                    // 被中止的需要显示原因
                    if (_procList[i].State == ProcessState.ADMINCANCEL) { val = string.Format(cancelInfo, _procList[i].Oid); }
                    else if (_procList[i].State == ProcessState.SUSPENDED) { val = string.Format(suspendInfo, _procList[i].Oid); }
                }

                // Empty values become &nbsp; so that no cell is written empty.
                html += string.Format(forExport ? tdfmt_dl : tdfmt_nowrap, cssClassSuffix, val == "" ? "&nbsp;" : val);

                // 此段代码用于导出时列的增加
                if (forExport)
                {
                    // Export rows add the three cells matching the extra headers: the user who
                    // ended or suspended the process, the time, and the reason text escaped
                    // through ReplaceForInnerText.
                    if (SingleProcState > 0)
                    {
                        if (SingleProcState == (int)ProcessState.ADMINCANCEL)
                        {
                            val = _ad2.GetUserName(_procList[i].EnderOID);
                            html += string.Format(tdfmt_dl, cssClassSuffix, (val == "" ? "&nbsp;" : val));
                            val = _procList[i].EndTime.ToString("yyyy-MM-dd HH:mm:ss");
                            html += string.Format(tdfmt_dl, cssClassSuffix, (val == "" ? "&nbsp;" : val));
                            val = NewAssistant.ReplaceForInnerText(_procList[i].Info);
                            html += string.Format(tdfmt_dl, cssClassSuffix, (val == "" ? "&nbsp;" : val));
                        }
                        else if (SingleProcState == (int)ProcessState.SUSPENDED)
                        {
                            val = _ad2.GetUserName(_procList[i].SuspendUserOID);
                            html += string.Format(tdfmt_dl, cssClassSuffix, (val == "" ? "&nbsp;" : val));
                            val = _procList[i].SuspendTime.ToString("yyyy-MM-dd HH:mm:ss");
                            html += string.Format(tdfmt_dl, cssClassSuffix, (val == "" ? "&nbsp;" : val));
                            val = NewAssistant.ReplaceForInnerText(_procList[i].SuspendMsg);
                            html += string.Format(tdfmt_dl, cssClassSuffix, (val == "" ? "&nbsp;" : val));
                        }
                    }
                }

                // The operation cell starts with a 'handle' link to the user's own work item when
                // assignOID is set, else a 'view' link to the process detail; each later link is
                // appended after an &nbsp; separator.
                if (!forExport)
                {
                    #region - operation -

                    // detail or workitem link //
                    val = string.Format((assignOID > 0 ? wkitemfmt : detailfmt),
                        (assignOID > 0 ? assignOID : _procList[i].Oid),
                        "",
                        (assignOID > 0 ? "处理" : "查看"));	// 详细信息/打开处理单的操作链接

                    // 改派 & 代理 //
                    if (areRunnings && _procList[i].State == ProcessState.RUNNING && ShowOPReassignAndOth)
                    {
                        // 改派 //
                        if (NewAssistant.IsCurrentUserHasRight("根机构工作改派权") || NewAssistant.IsCurrentUserHasRight("部门工作改派权"))
                        {
                            #region 筛选可改派的处理人

                            // Reassign candidates are performers in PENDING or INFORMED state; NEW
                            // performers are not included here, unlike the do-on-behalf list
                            // below.
                            PerformerList pers = new PerformerList();
                            foreach (Performer per in _procList[i].CurrentPerformers)
                            {
                                if (per.Action == AssignmentState.PENDING || per.Action == AssignmentState.INFORMED)
                                {
                                    pers.Add(per);
                                }
                            }

                            #endregion

                            if (pers.Count == 0)
                            {
                                val += "&nbsp;" + noright_reass;
                            }
                            else if (pers.Count == 1)
                            {
                                // For one candidate the link carries the assignment OID, a
                                // name【department path：post】 label and the second-level department
                                // OID from getL2DeptOID.
                                norviNia.Core.PublicAssistant.asDeptPostUserInfo pinfo = norviNia.Core.PublicAssistant.GetDeptPostUserInfo(pers[0].UserOID, pers[0].PostOID, false);

                                // add a blank if name only has two characters
                                string userName = pinfo.userName;
                                // Names shorter than three characters get a full-width space after
                                // the first character, so a two-character name becomes first
                                // character, space, second character; a one-character name gets
                                // the space appended.
                                if (userName.Length < 3)
                                {
                                    userName = userName.Substring(0, 1) + "　" + userName.Substring(1);
                                }

                                val += "&nbsp;" + string.Format(one_reass,
                                    pers[0].AssignOID,
                                    string.Format("{0}【{1}：{2}】", userName, pinfo.postDeptPath, pinfo.postName),
                                    NewAssistant.getL2DeptOID(pinfo.postDeptOID));
                            }
                            else
                            {
                                // For several candidates, getpfinfos looks up all names in one
                                // call and returns them in the same order as pers, so pinfos[j]
                                // belongs to pers[j].
                                List<norviNia.Core.PublicAssistant.asDeptPostUserInfo> pinfos = getpfinfos(pers);

                                // The hidden div's ID is reprocmis plus the process OID, the same
                                // OID that mul_reass uses for its link ID and onclick argument.
                                string relist = string.Format("<div id=\"reprocmis{0}\" style=\"display: none;\">", _procList[i].Oid);

                                for (int j = 0; j < pers.Count; j++)
                                {
                                    Performer per = pers[j];
                                    norviNia.Core.PublicAssistant.asDeptPostUserInfo pinfo = pinfos[j];

                                    // add a blank if name only has two characters
                                    string userName = pinfo.userName;
                                    if (userName.Length < 3)
                                    {
                                        userName = userName.Substring(0, 1) + "　" + userName.Substring(1);
                                    }

                                    // The top department OID is the first element of the object
                                    // array returned for the post, and it is embedded in each
                                    // choice's ID as reass_assignOID_topDeptOID.
                                    long topDeptOID = Convert.ToInt64(((object[])norviNia.Core.PublicAssistant.GetTopDeptOIDByPostOID2(per.PostOID))[0]);   // 顶级部门

                                    relist += string.Format("<div id=\"reass_{0}_{1}\">{2}【{3}：{4}】</div>",
                                        per.AssignOID,
                                        topDeptOID,
                                        userName,
                                        pinfo.postDeptPath,
                                        pinfo.postName);
                                }

                                relist += "</div>";

                                // The multi-candidate link is followed directly by the hidden
                                // choices div in the same cell.
                                val += "&nbsp;" + string.Format(mul_reass, _procList[i].Oid, relist);
                            }
                        }	// 改派 end //

                        // 代理 //
                        if (NewAssistant.IsCurrentUserHasRight("根机构工作代理权") || NewAssistant.IsCurrentUserHasRight("部门工作代理权"))
                        {
                            #region 筛选可代处理的处理人

                            // Do-on-behalf candidates exclude the current user and accept NEW as
                            // well as PENDING and INFORMED performers.
                            PerformerList pers = new PerformerList();
                            foreach (Performer per in _procList[i].CurrentPerformers)
                            {
                                if (per.UserOID == NewAssistant.CurrentUserOID) { continue; }
                                if (per.Action == AssignmentState.NEW 
                                    || per.Action == AssignmentState.PENDING 
                                    || per.Action == AssignmentState.INFORMED)
                                {
                                    pers.Add(per);
                                }
                            }

                            #endregion

                            if (pers.Count == 0)
                            {
                                val += "&nbsp;" + noright_oth;
                            }
                            else if (pers.Count == 1)
                            {
                                // A single candidate needs only its assignment OID, so no name
                                // lookup is done.
                                val += "&nbsp;" + string.Format(one_oth, pers[0].AssignOID);
                            }
                            else
                            {
                                List<norviNia.Core.PublicAssistant.asDeptPostUserInfo> pinfos = getpfinfos(pers);

                                // The hidden div's ID is othprocmis plus the process OID, matching
                                // the ID and onclick argument in mul_oth.
                                string relist = string.Format("<div id=\"othprocmis{0}\" style=\"display: none;\">", _procList[i].Oid);
                                for (int j = 0; j < pers.Count; j++)
                                {
                                    Performer per = pers[j];
                                    norviNia.Core.PublicAssistant.asDeptPostUserInfo pinfo = pinfos[j];

                                    // add a blank if name only has two characters
                                    string userName = pinfo.userName;
                                    if (userName.Length < 3)
                                    {
                                        userName = userName.Substring(0, 1) + "　" + userName.Substring(1);
                                    }

                                    // Do-on-behalf choice IDs carry only the assignment OID, with
                                    // no department part.
                                    relist += string.Format("<div id=\"othass_{0}\">{1}【{2}：{3}】</div>",
                                        per.AssignOID,
                                        userName,
                                        pinfo.postDeptPath,
                                        pinfo.postName);
                                }
                                relist += "</div>";

                                val += "&nbsp;" + string.Format(mul_oth, _procList[i].Oid, relist);
                            }
                        }	// 代理 end //
                    }	// 改派 & 代理 end //

                    // 工作中止 //
                    if (ShowOPCancel)
                    {
                        if (_procList[i].State == ProcessState.RUNNING || _procList[i].State == ProcessState.SUSPENDED)
                        {
                            // Cancel is offered in three cases: monitor mode (searchRootDeptOID
                            // above zero) with monitor cancel allowed, performer mode with
                            // performer cancel allowed, or the current user is the initiator and
                            // initiator cancel is allowed; && binds tighter than ||, so each pair
                            // forms one case.
                            if (searchRootDeptOID > 0 && cfg.AllowMonitorCancelProcess
                                || searchRootDeptOID <= 0 && cfg.AllowPerformerCancelProcess
                                || _procList[i].InitiatorOID == NewAssistant.CurrentUserOID && cfg.AllowInitiatorCancelProcess)
                            {
                                val += "&nbsp;" + string.Format(cancelProc, _procList[i].Oid, jsArg(_procList[i].Subject));
                            }
                        }
                    }	// 工作中止 end //

                    // 工作暂停 & 恢复 //
                    if (ShowOPSuspend)
                    {
                        if (_procList[i].State == ProcessState.RUNNING || _procList[i].State == ProcessState.SUSPENDED)
                        {
                            // Suspend and resume use the same three-case permission test as
                            // cancel, with the suspend settings.
                            if (searchRootDeptOID > 0 && cfg.AllowMonitorSuspendProcess
                                || searchRootDeptOID <= 0 && cfg.AllowPerformerSuspendProcess
                                || _procList[i].InitiatorOID == NewAssistant.CurrentUserOID && cfg.AllowInitiatorSuspendProcess)
                            {
                                // Only one of suspend and resume can appear, chosen by the current
                                // state.
                                if (_procList[i].State == ProcessState.RUNNING)
                                {
                                    val += "&nbsp;" + string.Format(suspendProc, _procList[i].Oid, jsArg(_procList[i].Subject));
                                }
                                if (_procList[i].State == ProcessState.SUSPENDED)
                                {
                                    val += "&nbsp;" + string.Format(resumeProc, _procList[i].Oid, jsArg(_procList[i].Subject));
                                }
                            }
                        }
                    }	// 工作暂停 & 恢复 end //

                    if (ShowOPDLTrace)
                    {
                        // 比如，审批结果并未记录到业务属性中，则没有自动生成的审批单 //
                        if (_procList[i].State == ProcessState.CLOSECOMPLETED || NewAssistant.ParseConfigBoolean("alwaysshowdltrace", false))
                        {
                            // The approval sheet link passes the process OID, the escaped subject
                            // and BizOID; it appears for CLOSECOMPLETED processes, or for every
                            // process when the alwaysshowdltrace setting is true.
                            val += "&nbsp;" + string.Format(procTrace,
                                _procList[i].Oid,
                                jsArg(_procList[i].Subject),
                                _procList[i].BizOID);
                        }
                    }

                    if (ShowOPDelete)
                    {
                        // 删除草稿 //
                        assignOID = 0;
                        // assignOID is reused and reset to 0 first, so the draft test does not
                        // pick up the work item found at the start of the row. A draft here is the
                        // initiator's own NEW assignment in a running list.
                        if (areRunnings && _procList[i].InitiatorOID == NewAssistant.CurrentUserOID)
                        {
                            foreach (Performer per in _procList[i].CurrentPerformers)
                            {
                                if (per.UserOID == NewAssistant.CurrentUserOID && per.Action == AssignmentState.NEW)
                                {
                                    assignOID = per.AssignOID;
                                    break;
                                }
                            }
                        }
                        if (assignOID > 0)
                        {
                            val += "&nbsp;" + string.Format(delDraft, assignOID, jsArg(_procList[i].Subject));
                        }

                        #region 删除流程实例

                        // Process deletion is offered only when no draft link was added, the
                        // EnableProcDelete setting is true and the user may delete processes, so a
                        // row shows at most one delete link.
                        if (assignOID == 0 && NewAssistant.ParseConfigBoolean("EnableProcDelete", false) && NewAssistant.IsCurrentUserCanDeleteProcess)
                        {
                            val += "&nbsp;" + string.Format(delProc, _procList[i].Oid, jsArg(_procList[i].Subject));
                        }

                        #endregion
                    }

                    // The finished operation cell uses the nowrap format so its links stay on one
                    // line.
                    html += string.Format(tdfmt_nowrap, cssClassSuffix, val == "" ? "&nbsp;" : val);

                    #endregion
                }	// - operation - end //

                // 处理行结束 //
                html += "</tr>";

            }	// end for

            #endregion

            return table + html + "</table>";
        }	// end method GetRenderHtml

        /// <summary>
        /// Wraps one value in a cell, choosing the export or nowrap format through _forExport,
        /// which GetRenderHtml set for the current call.
        /// </summary>
        private string genTD(long assignOID, Process proc, string s, string cssClassSuffix)
        {
            return string.Format(_forExport ? tdfmt_dl : tdfmt_nowrap, cssClassSuffix, genViewLinkOrTextHtml(assignOID, proc, s));
        }

        /// <summary>
        /// Returns escaped plain text, wrapped in an importance span when the process is not
        /// NORMAL, for blank values, exports, or when AllFieldsAsLink is false; otherwise returns
        /// an escaped link to the work item or detail carrying the importance class attribute. Null
        /// or blank input gives &amp;nbsp;.
        /// </summary>
        private string genViewLinkOrTextHtml(long assignOID, Process proc, string s)
        {
            if (s == null || s.Trim() == "" || _forExport || !AllFieldsAsLink)
            {
                if (s != null && s.Trim() != "")
                {
                    s = BaseHelper.WebReplaceForInnerText(s);
                    if (proc.Importance != WorkImportance.NORMAL)
                    {
                        s = string.Format("<span class=\"{0}\">{1}</span>", 
                                NewAssistant.getClassNameByImportance((int)proc.Importance, false, false), 
                                s);
                    }
                }
                return (string.IsNullOrEmpty(s) ? "&nbsp;" : s);
            }

            return string.Format((assignOID > 0 ? wkitemfmt : detailfmt),
                (assignOID > 0 ? assignOID : proc.Oid),
                NewAssistant.getClassAttrByImportance((int)proc.Importance, true, false, null), 
                BaseHelper.WebReplaceForInnerText(s));
        }

        /// <summary>
        /// Escapes backslashes first, so the backslashes added for quotes and line breaks are not
        /// doubled again; e.g. O'Neil 50% becomes O\'Neil 50%25. The % is encoded because the
        /// result sits in a javascript: href, which is percent-decoded, and HtmlAttributeEncode
        /// then fits it inside the double-quoted attribute.
        /// </summary>
        private string jsArg(string s)
        {
            s = s.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\"", "\\\"")
                 .Replace("\r", "\\r").Replace("\n", "\\n").Replace("%", "%25");
            return HttpUtility.HtmlAttributeEncode(s);
        }

        /// <summary>
        /// 根据Performer,获取UserName,PostName,DeptName
        /// </summary>
        /// <param name="pers"></param>
        /// <returns></returns>
        private List<norviNia.Core.PublicAssistant.asDeptPostUserInfo> getpfinfos(PerformerList pers) {
            // The two lists are built in parallel, index i holding the user and post of performer
            // i, so the result can be matched to pers by index.
            List<long> userOIDs = new List<long>();
            List<long> postOIDs = new List<long>();
            foreach (Performer p in pers) {
                userOIDs.Add(p.UserOID);
                postOIDs.Add(p.PostOID);
            }
            return norviNia.Core.PublicAssistant.GetDeptPostUserInfos(userOIDs, postOIDs, false);
        }

        #region // event & its onevent
	    /// <summary>
	    /// PagerClick follows any paging or page-size change, Export follows the export link, and
	    /// Changed follows cancel, suspend, resume or delete; the control does not rebind on its
	    /// own, so the list shows the new page or state only after bindList runs again.
	    /// </summary>
	    public event EventHandler PagerClick;
	    public event EventHandler Export;
        public event EventHandler Changed;

	    protected virtual void OnPagerClick(EventArgs e)
	    {
		    if (PagerClick != null) { PagerClick(this, e); }
	    }

	    protected virtual void OnExport(EventArgs e)
	    {
		    if (Export != null) { Export(this, e); }
	    }

        protected virtual void OnChanged(EventArgs e)
        {
            if (Changed != null) { Changed(this, e); }
        }
	    #endregion

	    #region IPostBackEventHandler 成员
	    /// <summary>
	    /// Maps the command word posted by a client link to a state change and one event; the
	    /// operation commands also show an alert when their handler returns a message.
	    /// </summary>
	    public void RaisePostBackEvent(string eventArgument)
	    {
		    // pager
		    switch (eventArgument)
		    {
			    case "first":
				    CurrentPageNumber = 1;
				    OnPagerClick(EventArgs.Empty);
				    break;
			    // On page 1 this gives 0, which the CurrentPageNumber setter raises back to 1.
			    case "previous":
				    CurrentPageNumber -= 1;
				    OnPagerClick(EventArgs.Empty);
				    break;
			    case "next":
				    CurrentPageNumber += 1;
				    OnPagerClick(EventArgs.Empty);
				    break;
			    // PageCount comes from TotalRecordCount and PageSize as kept in ViewState from the
			    // last bindList.
			    case "last":
				    CurrentPageNumber = PageCount;
				    OnPagerClick(EventArgs.Empty);
				    break;
			    case "goto":
				    long toPage;
				    // A non-numeric or empty box leaves toPage at 0, so the page number is kept,
				    // but PagerClick still fires.
				    long.TryParse(Page.Request.Form["_bzprocctrl_gototxt"], out toPage);
				    if (toPage > 0) { CurrentPageNumber = toPage; }
				    OnPagerClick(EventArgs.Empty);
				    break;
			    case "export":
				    OnExport(EventArgs.Empty);
				    break;

            #region /////////
            case "cancelproc":
            case "suspendproc":
            case "resumeproc":
                // csr_proc returns null on success or a message; the message is shown in an alert,
                // and Changed fires in either case.
                string csrerr = csr_proc(eventArgument);
                if (csrerr != null) { BaseHelper.WebAlert(csrerr); }
                OnChanged(EventArgs.Empty);
                break;

            case "delproc":
                string delprocerr = del_proc();
                if (delprocerr != null) { BaseHelper.WebAlert(delprocerr); }
                OnChanged(EventArgs.Empty);
                break;
            case "deldraft":
                string delrfterr = del_draft();
                if (delrfterr != null) { BaseHelper.WebAlert(delrfterr); }
                OnChanged(EventArgs.Empty);
                break;
            #endregion
            
            case "pgsz":
                long tgPgSz;
                // Sizes below 5 are raised to 5 by the PageSize setter; a non-numeric entry leaves
                // the size unchanged, and PagerClick fires either way.
                long.TryParse(Page.Request.Form["_bzprocctrl_pgsztxt"], out tgPgSz);
                if (tgPgSz > 0) { PageSize = tgPgSz; }
                OnPagerClick(EventArgs.Empty);
                break;

            // Any other argument only raises PagerClick.
            default:
				OnPagerClick(EventArgs.Empty);
				break;
		    }
	    }

        /// <summary>
        /// Reads the process OID and reason from the hidden inputs, rejects a missing OID, requires
        /// a reason for cancel and suspend but not for resume, and calls the matching HandlerBll
        /// method as the current user. Returns null on success, otherwise a message; an exception
        /// becomes its message.
        /// </summary>
        private string csr_proc(string cmd)
        {
            try
            {
                long oid;
                long.TryParse(Page.Request.Form[_oidhd_id], out oid);
                bool toAll = false;
                // CheckSendSMSInStr receives the raw reason and sets toAll through ref; its
                // returned string is the reason tested for emptiness and passed on.
                string info = NewAssistant.CheckSendSMSInStr(Page.Request.Form[_txthd_id], ref toAll);

                // The OID is checked before the reason, so a missing OID is reported first.
                if (oid <= 0) { return "未取到procOID。"; }
                if (info == "")
                {
                    if (cmd == "cancelproc" || cmd == "suspendproc")
                    {
                        return "没有填写原因。";
                    }
                }

                HandlerBll hb = new HandlerBll();
                // Each step also checks cmd, so only one HandlerBll call runs per postback; a
                // false return yields a message built from hb.Error.
                if (cmd == "cancelproc" && !hb.cancel(oid, NewAssistant.CurrentUserOID, 0, true, info, false, toAll))
                {
                    return "中止失败：" + hb.Error;
                }
                if (cmd == "suspendproc" && !hb.suspend(oid, NewAssistant.CurrentUserOID, 0, true, info, false, toAll))
                {
                    return "暂停失败：" + hb.Error;
                }
                if (cmd == "resumeproc")
                {
                    // The reset mode starts from the LimitTimeResetModeWhenResume setting, default
                    // 3, and CheckLimitTimeResetModeInStr may change it through ref while
                    // returning the reason text that is passed on.
                    int tlmode = NewAssistant.ParseConfigInt32("LimitTimeResetModeWhenResume", 3);
                    info = NewAssistant.CheckLimitTimeResetModeInStr(info, ref tlmode);
                    if (!hb.resume(oid, NewAssistant.CurrentUserOID, 0, true, info, tlmode, false, toAll))
                    {
                        return "恢复失败：" + hb.Error;
                    }
                }

                return null;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// Deletes the process whose OID sits in the hidden input through AsstBll.DeleteProcess,
        /// which returns an error string or null. On success it writes an operation log entry with
        /// the client IP, ENG_PROCESS, the OID and the posted reason field; an exception becomes
        /// its message.
        /// </summary>
        private string del_proc()
        {
            try
            {
                // 操作流程参数 //
                long procOID;
                long.TryParse(Page.Request.Form[_oidhd_id], out procOID);
                if (procOID <= 0) { return "未取到procOID。"; }

                // 执行删除 //
                AsstBll asstBll = new AsstBll();
                string err = asstBll.DeleteProcess(NewAssistant.CurrentUserOID, procOID);
                if (err != null)
                {
                    return err;
                }
                else
                {
                    // The log is written only after a null result from DeleteProcess, so failed
                    // deletions leave no entry.
                    PublicAssistant.NewOperationLog(NewAssistant.CurrentUserOID, "办公", "协作门户"
                            , norviNia.Utility.BaseHelper.GetClientIPInHttpRequest(Page.Request)
                            , "ENG_PROCESS", "删除", procOID.ToString(), Page.Request.Form[_txthd_id], "操作日志");
                }
            }
            catch (Exception ex)
            {
                return ex.Message;
            }

            return null;
        }	// end method del_proc

        /// <summary>
        /// Reads the assignment OID that _bzprocctrl_deldraft wrote into the hidden input, returns
        /// a message when it is missing, and returns null when DeleteDraft succeeds, else hb.Error.
        /// </summary>
        private string del_draft()
        {
            // 操作donext参数 //
            long assignOID;
            long.TryParse(Page.Request.Form[_oidhd_id], out assignOID);
            if (assignOID <= 0) { return "未取到assignOID。"; }

            // 执行删除 //
            HandlerBll hb = new HandlerBll();
            if (hb.DeleteDraft(assignOID)) { return null; }
            return hb.Error;
        }
       #endregion

        #region properties
       /// <summary>
       /// Every property below is kept in ViewState under a bzprocctrl_ key so it survives
       /// postbacks; a missing key returns the default shown in its getter.
       /// </summary>
       public long[] userOIDs
		{
			get
			{
				if (ViewState["bzprocctrl_userOIDs"] == null)
				{
					return null;
				}
				return (long[])ViewState["bzprocctrl_userOIDs"];
			}
			set
			{
				ViewState["bzprocctrl_userOIDs"] = value;
			}
		}

        /// <summary>
        /// bindList reports an error unless this is positive, and the bizTableName lookup uses it.
        /// </summary>
        public long bizOID
		{
			get
			{
				if (ViewState["bzprocctrl_bizOID"] == null)
				{
					return 0;
				}
				return (long)ViewState["bzprocctrl_bizOID"];
			}
			set
			{
				ViewState["bzprocctrl_bizOID"] = value;
			}
		}

        /// <summary>
        /// On first read the table name is looked up in ENG_BUSINESS for bizOID and cached in
        /// ViewState, with a null result stored as empty, so later reads make no query; the cached
        /// name stays until this property is set directly.
        /// </summary>
        public string bizTableName
        {
            get
            {
                if (ViewState["bzprocctrl_bizTableName"] == null)
                {
                    ViewState["bzprocctrl_bizTableName"]
                        = _dbHelper.ExecuteScalarString(string.Format("select BIZTBNAME from ENG_BUSINESS where oid={0}", bizOID)) ?? "";
                }
                return (string)ViewState["bzprocctrl_bizTableName"];
            }
            set
            {
                ViewState["bzprocctrl_bizTableName"] = value;
            }
        }

        /// <summary>
        /// Selects the running-list layout (current activity and performer, timeout mark, reassign,
        /// do-on-behalf and draft links) and is passed to both list queries in bindList.
        /// </summary>
        public bool areRunnings
        {
            get
            {
                if (ViewState["bzprocctrl_areRunnings"] == null)
                {
                    return false;
                }
                return (bool)ViewState["bzprocctrl_areRunnings"];
            }
            set
            {
                ViewState["bzprocctrl_areRunnings"] = value;
            }
        }

        /// <summary>
        /// A value above zero makes bindList use the per-business query for that department, unless
        /// forceListByUser is set, and makes GetRenderHtml apply the monitor permission settings
        /// for cancel and suspend.
        /// </summary>
        public long searchRootDeptOID
		{
			get
			{
				if (ViewState["bzprocctrl_searchRootDeptOID"] == null)
				{
					return 0;
				}
				return (long)ViewState["bzprocctrl_searchRootDeptOID"];
			}
			set
			{
				ViewState["bzprocctrl_searchRootDeptOID"] = value;
			}
		}

        public ProcessState[] procStates
		{
			get
			{
				if (ViewState["bzprocctrl_procStates"] == null)
				{
					return null;
				}
				return (ProcessState[])ViewState["bzprocctrl_procStates"];
			}
			set
			{
				ViewState["bzprocctrl_procStates"] = value;
			}
		}

        public AssignmentState[] assignStates
		{
			get
			{
				if (ViewState["bzprocctrl_assignStates"] == null)
				{
					return null;
				}
				return (AssignmentState[])ViewState["bzprocctrl_assignStates"];
			}
			set
			{
				ViewState["bzprocctrl_assignStates"] = value;
			}
		}

		public string[] actRunningStateFlags
		{
			get
			{
				if (ViewState["bzprocctrl_actRunningStateFlags"] == null)
				{
					return null;
				}
				return (string[])ViewState["bzprocctrl_actRunningStateFlags"];
			}
			set
			{
				ViewState["bzprocctrl_actRunningStateFlags"] = value;
			}
		}

        /// <summary>
        /// The start and leave time bounds are passed to both list queries in bindList;
        /// DateTime.MinValue is the unset value.
        /// </summary>
        public DateTime startTimeLeft
		{
			get
			{
				if (ViewState["bzprocctrl_startTimeLeft"] == null)
				{
					return DateTime.MinValue;
				}
				return (DateTime)ViewState["bzprocctrl_startTimeLeft"];
			}
			set
			{
				ViewState["bzprocctrl_startTimeLeft"] = value;
			}
		}

        public DateTime startTimeRight
		{
			get
			{
				if (ViewState["bzprocctrl_startTimeRight"] == null)
				{
					return DateTime.MinValue;
				}
				return (DateTime)ViewState["bzprocctrl_startTimeRight"];
			}
			set
			{
                // Set values are stored as 23:59:59 on the same day, so the bound includes the
                // whole of its last day; for example, an afternoon time is stored as the last
                // second of that day.
                if (value != DateTime.MinValue)
                {
                    ViewState["bzprocctrl_startTimeRight"] = DateTime.Parse(value.ToString("yyyy-MM-dd") + " 23:59:59");
                }
                else
                {
                    ViewState["bzprocctrl_startTimeRight"] = value;
                }
			}
		}

        public DateTime leaveTimeLeft
		{
			get
			{
				if (ViewState["bzprocctrl_leaveTimeLeft"] == null)
				{
					return DateTime.MinValue;
				}
				return (DateTime)ViewState["bzprocctrl_leaveTimeLeft"];
			}
			set
			{
				ViewState["bzprocctrl_leaveTimeLeft"] = value;
			}
		}

        public DateTime leaveTimeRight
		{
			get
			{
				if (ViewState["bzprocctrl_leaveTimeRight"] == null)
				{
					return DateTime.MinValue;
				}
				return (DateTime)ViewState["bzprocctrl_leaveTimeRight"];
			}
			set
			{
                // Same end-of-day rule as startTimeRight: any set value becomes 23:59:59 on its
                // date, and MinValue is stored unchanged.
                if (value != DateTime.MinValue)
                {
                    ViewState["bzprocctrl_leaveTimeRight"] = DateTime.Parse(value.ToString("yyyy-MM-dd") + " 23:59:59");
                }
                else
                {
                    ViewState["bzprocctrl_leaveTimeRight"] = value;
                }
			}
		}

        /// <summary>
        /// Nullable; the default null is passed to the queries as is.
        /// </summary>
        public WorkImportance? importance
		{
			get
			{
				if (ViewState["bzprocctrl_importance"] == null)
				{
					return null;
				}
				return (WorkImportance?)ViewState["bzprocctrl_importance"];
			}
			set
			{
				ViewState["bzprocctrl_importance"] = value;
			}
		}

        public string bizColFilter
		{
			get
			{
				if (ViewState["bzprocctrl_bizColFilter"] == null)
				{
					return null;
				}
				return (string)ViewState["bzprocctrl_bizColFilter"];
			}
			set
			{
				ViewState["bzprocctrl_bizColFilter"] = value;
			}
		}

        /// <summary>
        /// Makes bindList use the by-user query even when searchRootDeptOID is set.
        /// </summary>
        public bool forceListByUser
		{
			get
			{
				if (ViewState["bzprocctrl_forceListByUser"] == null)
				{
					return false;
				}
				return (bool)ViewState["bzprocctrl_forceListByUser"];
			}
			set
			{
				ViewState["bzprocctrl_forceListByUser"] = value;
			}
		}

        /// <summary>
        /// Passed straight to both list queries; defaults to false.
        /// </summary>
        public bool delaysOnly
		{
			get
			{
				if (ViewState["bzprocctrl_delaysOnly"] == null)
				{
					return false;
				}
				return (bool)ViewState["bzprocctrl_delaysOnly"];
			}
			set
			{
				ViewState["bzprocctrl_delaysOnly"] = value;
			}
		}

		/// <summary>
		/// Defaults to 5 and never stores less than 5.
		/// </summary>
		public long PageSize
		{
			get
			{
				if (ViewState["bzprocctrl_PageSize"] == null)
				{
					return 5;
				}
				return (long)ViewState["bzprocctrl_PageSize"];
			}
			set
			{
				if (value >= 5) { ViewState["bzprocctrl_PageSize"] = value; }
				else { ViewState["bzprocctrl_PageSize"] = (long)5; }
			}
		}

		/// <summary>
		/// Defaults to 1; any value below 1 is stored as 1.
		/// </summary>
		public long CurrentPageNumber
		{
			get
			{
				if (ViewState["bzprocctrl_CurrentPageNumber"] == null)
				{
					return 1;
				}
				return (long)ViewState["bzprocctrl_CurrentPageNumber"];
			}
			set
			{
				if (value >= 1) { ViewState["bzprocctrl_CurrentPageNumber"] = value; }
				else { ViewState["bzprocctrl_CurrentPageNumber"] = (long)1; }
			}
		}

		/// <summary>
		/// Negative values are stored as 0; bindList sets this from the query's page set.
		/// </summary>
		public long TotalRecordCount
		{
			get
			{
				if (ViewState["bzprocctrl_TotalRecordCount"] == null)
				{
					return 0;
				}
				return (long)ViewState["bzprocctrl_TotalRecordCount"];
			}
			set
			{
				if (value >= 0) { ViewState["bzprocctrl_TotalRecordCount"] = value; }
				else { ViewState["bzprocctrl_TotalRecordCount"] = (long)0; }
			}
		}

		/// <summary>
		/// Rounds up: 11 records at size 5 gives 2.2 and so 3 pages, and 0 records gives 0 pages.
		/// Casting to decimal keeps the division from truncating.
		/// </summary>
		public long PageCount
		{
			get
			{
                return (long)Math.Ceiling((decimal)TotalRecordCount / (decimal)PageSize);
			}
		}

		/// <summary>
		/// Non-empty text turns on the export link and the split footer layout; null is stored as
		/// empty.
		/// </summary>
		public string ExportLinkText
		{
			get
			{
				if (ViewState["bzprocctrl_ExportLinkText"] == null)
				{
					return "";
				}
				return (string)ViewState["bzprocctrl_ExportLinkText"];
			}
			set
			{
				if (value != null) { ViewState["bzprocctrl_ExportLinkText"] = value; }
				else { ViewState["bzprocctrl_ExportLinkText"] = ""; }
			}
		}

		public string ExportLinkClientClickFunction
		{
			get
			{
				if (ViewState["bzprocctrl_ExportLinkClientClickFunction"] == null)
				{
					return "";
				}
				return (string)ViewState["bzprocctrl_ExportLinkClientClickFunction"];
			}
			set
			{
				// Double quotes become single quotes so the function text can sit inside the
				// double-quoted onclick attribute that renderLinks builds.
				if (value != null) { ViewState["bzprocctrl_ExportLinkClientClickFunction"] = value.Replace("\"", "'").Trim(); }
				else { ViewState["bzprocctrl_ExportLinkClientClickFunction"] = ""; }
			}
		}

		/// <summary>
		/// ShowOPCancel, ShowOPSuspend and ShowOPDelete default to false and gate both the script
		/// functions in RenderControl and the matching links in each row.
		/// </summary>
		public bool ShowOPCancel
		{
			get
			{
				if (ViewState["bzprocctrl_ShowOPCancel"] == null)
				{
					return false;
				}
				return (bool)ViewState["bzprocctrl_ShowOPCancel"];
			}
			set
			{
				ViewState["bzprocctrl_ShowOPCancel"] = value;
			}
		}

		public bool ShowOPSuspend
		{
			get
			{
				if (ViewState["bzprocctrl_ShowOPSuspend"] == null)
				{
					return false;
				}
				return (bool)ViewState["bzprocctrl_ShowOPSuspend"];
			}
			set
			{
				ViewState["bzprocctrl_ShowOPSuspend"] = value;
			}
		}

		public bool ShowOPDelete
		{
			get
			{
				if (ViewState["bzprocctrl_ShowOPDelete"] == null)
				{
					return false;
				}
				return (bool)ViewState["bzprocctrl_ShowOPDelete"];
			}
			set
			{
				ViewState["bzprocctrl_ShowOPDelete"] = value;
			}
		}

        /// <summary>
        /// Defaults to false; when true, rows that pass the state test get the approval sheet link.
        /// </summary>
        public bool ShowOPDLTrace
        {
            get
            {
                if (ViewState["bzprocctrl_ShowOPDLTrace"] == null)
                {
                    return false;
                }
                return (bool)ViewState["bzprocctrl_ShowOPDLTrace"];
            }
            set
            {
                ViewState["bzprocctrl_ShowOPDLTrace"] = value;
            }
        }

        /// <summary>
        /// Defaults to true; rows then link to the current user's open work item when one exists.
        /// </summary>
        public bool TryOpenWorkItem
        {
            get
            {
                if (ViewState["bzprocctrl_TryOpenWorkItem"] == null)
                {
                    return true;
                }
                return (bool)ViewState["bzprocctrl_TryOpenWorkItem"];
            }
            set
            {
                ViewState["bzprocctrl_TryOpenWorkItem"] = value;
            }
        }

        /// <summary>
        /// Inserted as a quoted string into the viewdetail script passed to wkcomm_showprocui_s.
        /// </summary>
        public string UISource
        {
            get
            {
                if (ViewState["bzprocctrl_UISource"] == null)
                {
                    return "";
                }
                return (string)ViewState["bzprocctrl_UISource"];
            }
            set
            {
                if (value != null) { ViewState["bzprocctrl_UISource"] = value; }
                else { ViewState["bzprocctrl_UISource"] = ""; }
            }
        }

        /// <summary>
        /// When true, the current performer's name is preceded by the post's department path,
        /// trimmed by RootDeptNameToTrim.
        /// </summary>
        public bool ShowDeptNameInUserCol
        {
            get
            {
                if (ViewState["bzprocctrl_ShowDeptNameInUserCol"] == null)
                {
                    return false;
                }
                return (bool)ViewState["bzprocctrl_ShowDeptNameInUserCol"];
            }
            set
            {
                ViewState["bzprocctrl_ShowDeptNameInUserCol"] = value;
            }
        }

        /// <summary>
        /// Blank input stores empty, which turns trimming off.
        /// </summary>
        public string RootDeptNameToTrim
        {
            get
            {
                if (ViewState["bzprocctrl_RootDeptNameToTrim"] == null)
                {
                    return "";
                }
                return (string)ViewState["bzprocctrl_RootDeptNameToTrim"];
            }
            set
            {
                string rdntt = "";
                if (value != null && value.Trim() != "")
                {
                    // A trailing backslash is added when missing, so trimming also removes the
                    // separator before the remaining path.
                    if (value.EndsWith("\\")) { rdntt = value; }
                    else { rdntt = value + "\\"; }
                }

                ViewState["bzprocctrl_RootDeptNameToTrim"] = rdntt;
            }
        }

        /// <summary>
        /// Applies only when ExportLinkText is non-empty, since the hiding script is written only
        /// then.
        /// </summary>
        public bool HideExportLinkWhenInDialog
        {
            get
            {
                if (ViewState["bzprocctrl_HideExportLinkWhenInDialog"] == null)
                {
                    return true; // 默认在Dialog中隐藏导出链接 //
                }
                return (bool)ViewState["bzprocctrl_HideExportLinkWhenInDialog"];
            }
            set
            {
                ViewState["bzprocctrl_HideExportLinkWhenInDialog"] = value;
            }
        }

        /// <summary>
        /// When false, row values render as plain text and only the operation column links to the
        /// detail or work item.
        /// </summary>
        public bool AllFieldsAsLink
        {
            get
            {
                if (ViewState["bzprocctrl_AllFieldsAsLink"] == null)
                {
                    return true; // 默认各字段都为链接 //
                }
                return (bool)ViewState["bzprocctrl_AllFieldsAsLink"];
            }
            set
            {
                ViewState["bzprocctrl_AllFieldsAsLink"] = value;
            }
        }

        /// <summary>
        /// Defaults to true; reassign and do-on-behalf links still require the user's rights and a
        /// RUNNING process in a running list.
        /// </summary>
        public bool ShowOPReassignAndOth
        {
            get
            {
                if (ViewState["bzprocctrl_ShowOPReassignAndOth"] == null)
                {
                    return true;
                }
                return (bool)ViewState["bzprocctrl_ShowOPReassignAndOth"];
            }
            set
            {
                ViewState["bzprocctrl_ShowOPReassignAndOth"] = value;
            }
        }
        #endregion

        /// <summary>
        /// Public field, not kept in ViewState; when non-empty RenderControl writes only this
        /// message, and bindList sets it on each failure path but does not reset it.
        /// </summary>
        public string ErrorString;	// 'bindList' may write information into this field
        /// <summary>
        /// 控件数据绑定
        /// </summary>
        /// <param name="pageNumber"></param>
        public bool bindList(long pageNumber)
        {
            try
            {
                // Clearing first leaves the list empty on every failure path below.
                _procList.Clear();
                if (bizOID <= 0)
                {
                    ErrorString = "无法获取业务信息：业务对象未知。";
                    return false;
                }

                HandlerBll hb = new HandlerBll();
                if (pageNumber > 0) { hb = new HandlerBll(pageNumber, PageSize); }	// pageNumber can be 0 //

                ProcessList tmpProcList;
                if (searchRootDeptOID == 0 || forceListByUser)
                {
                    // Both queries receive the same filter properties; the by-user query also
                    // takes userOIDs, while the other takes searchRootDeptOID.
                    tmpProcList = hb.GetProcessListByUser(userOIDs, 0, null, procStates, startTimeLeft, startTimeRight, null, 0, bizOID, 0, importance,
                        null, assignStates, DateTime.MinValue, DateTime.MinValue, leaveTimeLeft, leaveTimeRight, delaysOnly, actRunningStateFlags,
                        true, bizColFilter, null, false, false, true, areRunnings, true);
                }
                else
                {
                    tmpProcList = hb.getProcListByBiz(bizOID, 0, null, procStates, startTimeLeft, startTimeRight, 0, searchRootDeptOID, importance,
                        null, assignStates, DateTime.MinValue, DateTime.MinValue, leaveTimeLeft, leaveTimeRight, delaysOnly, actRunningStateFlags,
                        true, bizColFilter, null, areRunnings, true);
                }
                // A null result means the query failed, and hb.Error carries the reason.
                if (tmpProcList == null)
                {
                    ErrorString = "获取业务信息异常：\r\n" + hb.Error;
                    return false;
                }

                if (pageNumber > 0)
                {
                    // The current page is taken from the query's page set rather than from
                    // pageNumber.
                    CurrentPageNumber = hb.ProcessControllerPageSet.PageNumber;
                    TotalRecordCount = hb.ProcessControllerPageSet.TotalRecordCount;
                }

                setProcessList(tmpProcList);
                return true;
            }
			catch (Exception ex)
			{
                ErrorString = BaseHelper.GetExceptionMsg(ex);
            }

            return false;
        }	// end method bindList

        /// <summary>
        /// Replaces the list reference; the Clear empties the previous list object first, and a
        /// null argument leaves that cleared list in place.
        /// </summary>
        public void setProcessList(ProcessList procList)
        {
            _procList.Clear();
            if (procList == null) { return; }

            _procList = procList;
        }	// end method setProcessList
    }	// end class CustBizProcessListControl
}	// end namespace

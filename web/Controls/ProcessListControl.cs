/*
 * Renders a paged table of workflow processes as raw HTML inside an ASP.NET page and turns its
 * client clicks back into server actions. RenderControl writes two hidden fields, a block of
 * client script, the list built by GetRenderHtml, and a footer with an optional export link and
 * the pager. GetRenderHtml is public, so the same row logic also produces a bordered table for
 * export. The page supplies the rows through setProcesses and the total through TotalRecordCount;
 * paging and option values live in ViewState, while the row list and column flags are plain fields
 * that must be set again on each request. RaisePostBackEvent maps each postback argument to a page
 * change, an export request, or a cancel, suspend, resume or delete call, then raises PagerClick,
 * Export or Changed so the page can reload its data.
 */
using System.Web.UI;
using System.Web.UI.WebControls;

using System;
using System.Collections.Generic;
using System.Web;

using System.Security.Principal;

using norviNia.Utility;
using norviNia.Core;
using norviNia.Core.Meta;
using norviNia.Web.Common;
using norviNia.Core.Meta.Objects;
using norviNia.Core.Database;

using norviNia.Web.Business.CurWork;

using System.Configuration; // for exportTableRowHeadStyle

namespace Controls
{
    /// <summary>
    /// Implements IPostBackEventHandler so that the script references built with
    /// GetPostBackEventReference and GetPostBackClientHyperlink deliver their argument strings to
    /// RaisePostBackEvent.
    /// </summary>
    public class ProcessListControl : Control, IPostBackEventHandler
    {
        /// <summary>
        /// Used only to read a business definition's version when the version column is shown, with
        /// one query per distinct definition per render.
        /// </summary>
        private DatabaseHelper _dbHelper = new DatabaseHelper();
        private norviNia.Web.Common.SysBizInfo.SysBizString cfg = norviNia.Web.Common.SysBizInfo.SysBizString.Instance;

        /// <summary>
        /// When this is non-null and non-empty, RenderControl writes only this message in a
        /// full-size table and skips the hidden fields, script, list and pager.
        /// </summary>
        public string ErrorString;


        // postback info

        private string _oidhd_id = "_procctrl_postbk_oid";
        /// <summary>
        /// Names of the two hidden inputs written at the top of RenderControl. The client cancel,
        /// suspend, resume and delete helpers are given these names, and csr_proc and del_proc read
        /// the process OID and the reason text back from Request.Form under the same names.
        /// </summary>
        private string _txthd_id = "_procctrl_postbk_txt";


        // operation area config

        public int SingleProcState = -1; // -1: multi or none; 0: normal (not seleted); 3: gb;  2: running; 4: suspended; 5: withdrawed; 10: closed; 14: cancelled; 15: deleted


        // columns config

        public bool ShowColBizVer = false;
        /// <summary>
        /// The column flags are plain fields, not ViewState, so the page must set them on every
        /// request. Each flag adds a header cell in GetRenderHtml and a matching cell in every row,
        /// which keeps the counts aligned.
        /// </summary>
        public bool ShowColCurrentAct = false;
        public bool ShowColCurrentUser = false;

        public bool ShowColEnder = false;
        public bool ShowColCatalog = false;


        // process list data

        private ProcessList _procList = new ProcessList();


        /// <summary>
        /// Writes the whole control in one pass: the two hidden inputs, a script block whose
        /// functions depend on the operation flags, then a two-row table holding the list and the
        /// footer. Functions are emitted only for the flags that also make GetRenderHtml write
        /// links calling them, so the two places must be changed together.
        /// </summary>
        public override void RenderControl(HtmlTextWriter writer)
        {
            try
            {
                // An error message replaces all normal output. Nothing else is written in that
                // case, including the hidden fields the postback handlers read.
                if (ErrorString != null && ErrorString != "")
                {
                    writer.Write("<table id=\"{0}\" cellpadding=\"0\" cellspacing=\"0\" border=\"0\" style=\"width: 100%; height: 100%\">", this.UniqueID);
                    writer.Write("<tr><td valign=\"top\">");
                    writer.Write(NewAssistant.HtmlFmtErrorSpan10pt, NewAssistant.ReplaceForInnerText(ErrorString));
                    writer.Write("</td></tr>");
                    writer.Write("</table>");
                    return;
                }

                writer.Write("<input id=\"{0}\" name=\"{0}\" type=\"hidden\" />", _oidhd_id);
                writer.Write("<input id=\"{0}\" name=\"{0}\" type=\"hidden\" />", _txthd_id);

                writer.Write("<script type=\"text/javascript\">");
                // view detail js

                writer.Write("function _procctrl_viewdetail(procOID){");
                // The detail viewer is always defined because every subject link can fall back to
                // it. UISource and the n_isInECOS value are spliced into the call as they stand.
                writer.Write("wkcomm_showprocui(procOID,'" + UISource + "',0," + NewAssistant.n_isInECOS + ",null);");
                writer.Write("}");

                // open workitem form

                if (TryOpenWorkItem)
                {
                    // This function is defined only when TryOpenWorkItem is set, which matches
                    // GetRenderHtml: subject links target it only under the same flag.
                    writer.Write("function _procctrl_openwkitem(assignOID){");
                    writer.Write("wkcomm_showwkui(assignOID,'wkitem',0," + NewAssistant.n_isInECOS + ");");
                    writer.Write("}");
                }
                // cancel proc js

                if (ShowOPCancel)
                {
                    writer.Write("function _procctrl_cancelproc(procOID,subject){");
                    // The client helper receives the hidden field names. The postback with
                    // argument cancelproc runs only if the helper returns a truthy value, so a
                    // declined confirmation sends nothing to the server.
                    writer.Write("if(wkcomm_oncancelProc(procOID,subject,'" + _oidhd_id + "','" + _txthd_id + "'," + NewAssistant.nEnableAllCovering + "))");
                    writer.Write("{" + Page.ClientScript.GetPostBackEventReference(this, "cancelproc") + ";}");
                    writer.Write("}");
                }

                // suspend, resume proc js

                if (ShowOPSuspend)
                {
                    // Suspend and resume share the ShowOPSuspend flag. Each posts back its own
                    // argument, and RaisePostBackEvent routes both to csr_proc.
                    writer.Write("function _procctrl_suspendproc(procOID,subject){");
                    writer.Write("if(wkcomm_onsuspendProc(procOID,subject,'" + _oidhd_id + "','" + _txthd_id + "'," + NewAssistant.nEnableAllCovering + "))");
                    writer.Write("{" + Page.ClientScript.GetPostBackEventReference(this, "suspendproc") + ";}");
                    writer.Write("}");
                    writer.Write("function _procctrl_resumeproc(procOID,subject){");
                    writer.Write("if(wkcomm_onresumeProc(procOID,subject,'" + _oidhd_id + "','" + _txthd_id + "'," + NewAssistant.nEnableAllCovering + "))");
                    writer.Write("{" + Page.ClientScript.GetPostBackEventReference(this, "resumeproc") + ";}");
                    writer.Write("}");
                }

                // del proc js

                if (ShowOPDelete)
                {
                    // Delete follows the same confirm-then-postback pattern, but its argument goes
                    // to del_proc instead of csr_proc.
                    writer.Write("function _procctrl_delproc(procOID,subject){");
                    writer.Write("if(wkcomm_ondelProc(procOID,subject,'" + _oidhd_id + "','" + _txthd_id + "'," + NewAssistant.nEnableAllCovering + "))");
                    writer.Write("{" + Page.ClientScript.GetPostBackEventReference(this, "delproc") + ";}");
                    writer.Write("}");
                }
                writer.Write("</script>");


                writer.Write("<table id=\"{0}\" cellpadding=\"0\" cellspacing=\"0\" border=\"0\" style=\"width: 100%; height: 100%\">", this.UniqueID);

                // list

                writer.Write("<tr><td><div style=\"width: 100%; height: 100%; font-size: 10pt; overflow: auto;\">");
                renderProcessList(writer);
                writer.Write("</div></td></tr>");


                // The footer cell's opening tag is left open here so the branch below can finish
                // it, either with a centre alignment or with a plain close.
                writer.Write("<tr><td style=\"height: 30px; font-size: 10pt; background-color: #EEEEEE;\"");

                // Without export link text the pager is centred on its own; otherwise the link
                // floats left and the pager floats right.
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

                // window.dialogArguments is non-null when the page runs in a modal dialog. In that
                // case the script hides the element with the _explnk id written by renderLinks,
                // using document.all to look it up; the check also skips pages where no such
                // element exists.
                if (ExportLinkText != "" && HideExportLinkWhenInDialog)
                {
                    writer.Write("<script type=\"text/javascript\">");
                    writer.Write("if(window.dialogArguments!=null&&document.all." + this.UniqueID + "_explnk){");
                    writer.Write("document.all." + this.UniqueID + "_explnk.style.display=\"none\";");
                    writer.Write("}");
                    writer.Write("</script>");
                }
            }
            catch (Exception e)
            {
                // Markup written before the exception stays in the output, and the message is
                // appended after a line break.
                writer.WriteBreak();
                writer.Write(NewAssistant.HtmlFmtErrorSpan10pt, NewAssistant.ReplaceForInnerText(e.Message));
            }
        }

        private void renderProcessList(HtmlTextWriter writer)
        {
            // Delegates to the non-export form of GetRenderHtml, so the on-screen list and the
            // export share one row builder.
            writer.Write(GetRenderHtml(false, null));
        }

        // encodes text as the content of a quoted js string inside a javascript: href
        private static string encodeJsHrefArg(string s)
        {
            // JavaScriptStringEncode escapes quotes, backslashes and control characters for a
            // JavaScript string literal. A javascript: URL is percent-decoded by the browser
            // before the script runs, so each % is then written as %25. For example, 50%off
            // becomes 50%25off in the href and is read back as 50%off.
            return HttpUtility.JavaScriptStringEncode(s).Replace("%", "%25");
        }


        private void renderLinks(HtmlTextWriter writer)
        {
            // RenderControl only calls this with link text set. The export link or span always
            // carries the id UniqueID_explnk, which the dialog-hiding script looks up.
            if (ExportLinkText == "") return;

            // !! if exportLinkClientClickFunction != null then add it to link's onclick

            if (TotalRecordCount > 0)
            {
                // With records present and no client function, the link is a plain postback
                // hyperlink carrying the export argument.
                if (ExportLinkClientClickFunction == "")
                {
                    writer.Write("<a id=\"{0}_explnk\" href=\"{1}\">{2}</a>", this.UniqueID, Page.ClientScript.GetPostBackClientHyperlink(this, "export"), NewAssistant.ReplaceForInnerText(ExportLinkText));
                    return;
                }

                string fnExpLnk = ExportLinkClientClickFunction;
                // A bare function name is turned into a call: checkExp becomes checkExp(), while
                // checkExp(1) is left as is. The property setter has already changed double quotes
                // to single quotes, so the text fits inside the double-quoted onclick attribute.
                if (fnExpLnk.IndexOf("(") < 0) fnExpLnk += "()";

                // The click stores the function's result in b and posts back export only when b is
                // truthy.
                writer.Write("<a id=\"" + UniqueID + "_explnk\" href=\"#\" onclick=\"var b=" + fnExpLnk + ";if(b){" + Page.ClientScript.GetPostBackEventReference(this, "export") + ";}\">" + NewAssistant.ReplaceForInnerText(ExportLinkText) + "</a>");
                return;
            }

            // With no records the text is shown in a span marked disabled instead of a link, so an
            // empty list offers no export.
            writer.Write("<span id=\"{0}_explnk\" disabled>{1}</span>", this.UniqueID, NewAssistant.ReplaceForInnerText(ExportLinkText));
        }

        private void renderPager(HtmlTextWriter writer)
        {
            // Relative path from the current request to the application root, used to build the
            // pager image URLs.
            string relpath = BaseHelper.GetRelativeUrlPathToRoot(Page.Request);

            // The markup below is later used as a format string with seven placeholders: {0} for
            // the page info, and {1} to {6} for the buttons and the goto box. Any literal brace in
            // it must therefore be doubled, which is why the page-size onkeypress script uses {{
            // and }}.
            string html = string.Format("<table id=\"{0}_pager\" cellpadding=\"0\" cellspacing=\"0\" border=\"0\"><tr>", this.UniqueID);
            html += "<td style=\"padding-top: 2px;\"><span>{0}</span></td>"; // pager info
            html += "<td style=\"padding-left: 5px;\"><span>(每页显示</span>"; // pagsz
            // PageSize is spliced in as the current value. Pressing Enter posts back pgsz, and
            // cancelBubble and returnValue stop the key from also submitting the form.
            html += "<input type=\"text\" id=\"_procctrl_pgsztxt\" name=\"_procctrl_pgsztxt\" value=\"" + PageSize + "\" style=\"width: 30px; border: 1px solid #ACACAC;\" onkeypress=\"if(event.keyCode==13){{" + Page.ClientScript.GetPostBackEventReference(this, "pgsz") + ";event.cancelBubble=true;event.returnValue=false;}}\" autocomplete=\"off\" />";
            html += "<span>条记录)</span></td>";
            html += "<td style=\"padding-left: 5px;\">{1}</td>"; // first
            html += "<td style=\"padding-left: 1px;\">{2}</td>"; // ppre
            html += "<td style=\"padding-left: 1px;\">{3}</td>"; // pnext
            html += "<td style=\"padding-left: 1px;\">{4}</td>"; // plast
            html += "<td style=\"padding-left: 5px;\"><span>跳到第</span>{5}<span>页</span></td>"; // goto txt
            html += "<td style=\"padding-left: 1px;\">{6}</td>"; // go
            html += "</tr></table>";

            string pinfo, first_pf, ppre_pf, pnext_pf, plast_pf, goto_txt, go_pf;

            // With fewer than two pages, every button is a greyed _d image and the goto box is
            // disabled. The info text shows zero pages when there are no records, and otherwise
            // one page with the record count.
            if (PageCount < 2)
            {
                if (TotalRecordCount <= 0)
                    pinfo = "第 0 页/共 0 页 0条记录";
                else
                    pinfo = string.Format("第 1 页/共 1 页 {0}条记录", TotalRecordCount);

                first_pf = string.Format("<img src=\"{0}/Images/works/pfirst_d.gif\" style=\"border: 0px;\" />", relpath);
                ppre_pf = string.Format("<img src=\"{0}/Images/works/ppre_d.gif\" style=\"border: 0px;\" />", relpath);
                pnext_pf = string.Format("<img src=\"{0}/Images/works/pnext_d.gif\" style=\"border: 0px;\" />", relpath);
                plast_pf = string.Format("<img src=\"{0}/Images/works/plast_d.gif\" style=\"border: 0px;\" />", relpath);

                goto_txt = "<input type=\"text\" id=\"_procctrl_gototxt\" name=\"_procctrl_gototxt\" style=\"width: 30px; border: 1px solid #ACACAC;\" disabled />";
                go_pf = string.Format("<img src=\"{0}/Images/works/pgoto_d.gif\" style=\"border: 0px;\" />", relpath);
            }
            else
            {
                // For example, 23 records with PageSize 10 give PageCount 3. Page 2 then shows all
                // four buttons active, page 1 disables first and previous, and page 3 disables
                // next and last.
                pinfo = string.Format("第 {0} 页/共 {1} 页 {2}条记录", CurrentPageNumber, PageCount, TotalRecordCount);

                if (CurrentPageNumber > 1)
                {
                    first_pf = string.Format("<a href=\"{0}\"><img src=\"{1}/Images/works/pfirst.gif\" style=\"border: 0px;\" /></a>", Page.ClientScript.GetPostBackClientHyperlink(this, "first"), relpath);
                    ppre_pf = string.Format("<a href=\"{0}\"><img src=\"{1}/Images/works/ppre.gif\" style=\"border: 0px;\" /></a>", Page.ClientScript.GetPostBackClientHyperlink(this, "previous"), relpath);
                }
                else
                {
                    first_pf = string.Format("<img src=\"{0}/Images/works/pfirst_d.gif\" style=\"border: 0px;\" />", relpath);
                    ppre_pf = string.Format("<img src=\"{0}/Images/works/ppre_d.gif\" style=\"border: 0px;\" />", relpath);
                }

                if (CurrentPageNumber < PageCount)
                {
                    pnext_pf = string.Format("<a href=\"{0}\"><img src=\"{1}/Images/works/pnext.gif\" style=\"border: 0px;\" /></a>", Page.ClientScript.GetPostBackClientHyperlink(this, "next"), relpath);
                    plast_pf = string.Format("<a href=\"{0}\"><img src=\"{1}/Images/works/plast.gif\" style=\"border: 0px;\" /></a>", Page.ClientScript.GetPostBackClientHyperlink(this, "last"), relpath);
                }
                else
                {
                    pnext_pf = string.Format("<img src=\"{0}/Images/works/pnext_d.gif\" style=\"border: 0px;\" />", relpath);
                    plast_pf = string.Format("<img src=\"{0}/Images/works/plast_d.gif\" style=\"border: 0px;\" />", relpath);
                }

                // This value is passed as a format argument, not as part of the format string, so
                // its braces stay single. The box has no value attribute, so it is empty after
                // every render.
                goto_txt = "<input type=\"text\" id=\"_procctrl_gototxt\" name=\"_procctrl_gototxt\" style=\"width: 30px; border: 1px solid #ACACAC;\" onkeypress=\"if(event.keyCode==13){" + Page.ClientScript.GetPostBackEventReference(this, "goto") + ";event.cancelBubble=true;event.returnValue=false;}\" autocomplete=\"off\" />";
                go_pf = string.Format("<a href=\"{0}\"><img src=\"{1}/Images/works/pgoto.gif\" style=\"border: 0px;\" /></a>", Page.ClientScript.GetPostBackClientHyperlink(this, "goto"), relpath);
            }

            // HtmlTextWriter.Write with arguments applies string.Format, filling the seven
            // placeholders in order.
            writer.Write(html, pinfo, first_pf, ppre_pf, pnext_pf, plast_pf, goto_txt, go_pf);
        }

        /// <summary>
        /// Builds the full table as one string: a header row, an optional export title row, then
        /// one row per process in _procList. With forExport true, cells use the
        /// exportTableRowHeadStyle setting and plain td tags, and the links, row highlighting and
        /// operations column are left out. With false, the ds CSS classes, links and operations
        /// appear. Each optional header cell has a matching cell in every row under the same
        /// condition, so a change on one side needs the same change on the other.
        /// </summary>
        public string GetRenderHtml(bool forExport, string exportTitle)
        {
            string tmpStr;
            string fmtHd = "<td class=\"dsCellHead\" nowrap>{0}</td>";
            string fmtHdCellWithStyle = "<td class=\"dsCellHead\" style=\"width: {0}px;\" nowrap>{1}</td>";
            // The style value is read from appSettings and inserted into the attribute as it
            // stands. A missing key concatenates as an empty style.
            string fmtHdForExp = "<td style=\"" + ConfigurationManager.AppSettings["exportTableRowHeadStyle"] + "\">{0}</td>";

            // Counts the header cells written so far; only the export title row reads it, as its
            // colspan.
            int nExportColumnCount = 0;

            #region list render (title row)

            string srHead = "";

            if (forExport)
            {
                srHead += "<tr>";
            }
            else
            {
                srHead += "<tr class=\"dsRowHead\">";
            }

            if (ShowColBizVer)
            {
                if (forExport)
                {
                    srHead += string.Format(fmtHdForExp, "版本");
                }
                else
                {
                    srHead += string.Format(fmtHdCellWithStyle, "30", "版本");
                }
                nExportColumnCount++;
            }

            srHead += string.Format((forExport ? fmtHdForExp : fmtHd), "工作主题");
            nExportColumnCount++;

            srHead += string.Format((forExport ? fmtHdForExp : fmtHd), "发起人");
            nExportColumnCount++;

            srHead += string.Format((forExport ? fmtHdForExp : fmtHd), "发起时间");
            nExportColumnCount++;

            if (ShowColCurrentAct)
            {
                srHead += string.Format((forExport ? fmtHdForExp : fmtHd), "当前处理环节");
                nExportColumnCount++;
            }
            if (ShowColCurrentUser)
            {
                srHead += string.Format((forExport ? fmtHdForExp : fmtHd), "当前处理人");
                nExportColumnCount++;
            }

            if (ShowColEnder)
            {
                srHead += string.Format((forExport ? fmtHdForExp : fmtHd), "结束时间");
                nExportColumnCount++;
            }
            if (ShowColCatalog)
            {
                srHead += string.Format((forExport ? fmtHdForExp : fmtHd), "所属分类");
                nExportColumnCount++;
            }


            if (forExport)
            {
                srHead += string.Format(fmtHdForExp, "状态");
            }
            else
            {
                srHead += string.Format(fmtHdCellWithStyle, "40", "状态");
            }
            nExportColumnCount++;


            // for forExport and singleState's part

            if (forExport && SingleProcState > 0)
            {
                // Only states 14 and 4 add columns, and any other positive value adds none. The
                // three extra headers here match the three cells written per row further down
                // under the same condition.
                if (SingleProcState == 14) // cancelled
                {
                    srHead += string.Format(fmtHdForExp, "中止人");
                    srHead += string.Format(fmtHdForExp, "中止时间");
                    srHead += string.Format(fmtHdForExp, "中止原因");
                    nExportColumnCount += 3;
                }
                else if (SingleProcState == 4) // suspended
                {
                    srHead += string.Format(fmtHdForExp, "暂停人");
                    srHead += string.Format(fmtHdForExp, "暂停时间");
                    srHead += string.Format(fmtHdForExp, "暂停原因");
                    nExportColumnCount += 3;
                }
            }

            if (!forExport)
            {
                // One operations header is written when any of the four operation flags is set,
                // even if no row ends up with a link. For example, this happens when only
                // ShowOPDelete is set but the EnableProcDelete setting is off.
                if (ShowOPCancel || ShowOPSuspend || ShowOPDelete || ShowOPDLTrace)
                {
                    srHead += string.Format(fmtHdCellWithStyle, "95", "操作");
                    nExportColumnCount++;
                }
            }

            srHead += "</tr>";

            #endregion

            string titleTrHtml = "";
            string srHtml = "";

            if (forExport)
                titleTrHtml = "<table border=\"1\">";
            else
                titleTrHtml = string.Format("<table id=\"{0}_list\" class=\"dsTable\" border=\"0\" cellpadding=\"4\" cellspacing=\"0\">", UniqueID);

            srHtml = titleTrHtml;

            // The title row is written only in export mode with a non-null title. A blank title
            // still produces the row, filled with &nbsp;.
            if (forExport && exportTitle != null)
            {
                // The colspan uses nExportColumnCount, so the title spans every header cell,
                // including the three state-specific ones.
                srHtml += string.Format(
                    "<tr><td style=\"{0}\" colspan=\"{1}\">{2}</td></tr>",
                    ConfigurationManager.AppSettings["exportTableHeadStyle"]
                    , nExportColumnCount
                    , exportTitle.Trim() == "" ? "&nbsp;" : exportTitle
                    );
            }

            srHtml += srHead;


            // With no rows, the header is still returned and closed, so an empty list shows column
            // titles only.
            if (_procList == null || _procList.Count == 0)
                return srHtml + "</table>";

            // render rows of proc list control 

            string fmtTdClmWithCellStyle = "<td class=\"dsCell{0}\">{1}</td>"; // for where style is needed
            // Unlike the other cell formats, this one ignores argument {0}, so export cells get no
            // class even though rowCls is passed.
            string fmtTdClm = "<td>{1}</td>";
            string fmtTdClmNoStyleClassAndWithNoWrap = "<td class=\"dsCell{0}\" nowrap>{1}</td>";

            // Subject links call the viewer or work-item functions defined in RenderControl's
            // script. Placeholder {1} takes the class attribute from getClassAttrByImportance.
            string fmtSubjectLnk = "<a href=\"javascript:_procctrl_viewdetail({0})\" {1}>{2}</a>";
            string fmtWkItemLnk = "<a href=\"javascript:_procctrl_openwkitem({0})\" {1}>{2}</a>";

            // These state links call client functions directly, with no postback and no script
            // emitted by this control.
            string fmtCancelInfoLnk = "<a href=\"javascript:wkcomm_cancelinfo({0})\">被中止</a>";
            string fmtSuspendInfoLnk = "<a href=\"javascript:wkcomm_suspendinfo({0})\">已暂停</a>";

            // Operation links pass the process OID and the subject. The subject goes through
            // encodeJsHrefArg because it sits in a single-quoted string inside a javascript: href.
            string fmtCancelOpLnk = "<a href=\"javascript:_procctrl_cancelproc({0}, '{1}')\">中止</a>";
            string fmtSuspendOpLnk = "<a href=\"javascript:_procctrl_suspendproc({0}, '{1}')\">暂停</a>";
            string fmtResumeOpLnk = "<a href=\"javascript:_procctrl_resumeproc({0}, '{1}')\">恢复</a>";
            string fmtDelOpLnk = "<a href=\"javascript:_procctrl_delproc({0}, '{1}')\">删除</a>";
            string fmtDLTraceOpLnk = "<a href=\"javascript:wkcomm_printTrace({0}, '{1}', {2})\">审批单</a>";


            // Per-call caches keyed by OID, so each distinct business definition or catalog is
            // looked up once per render. An empty result is cached as an empty string and is not
            // looked up again.
            Dictionary<long, string> dicBizDefOidVer = new Dictionary<long, string>();
            Dictionary<long, string> dicCatalogOidInfo = new Dictionary<long, string>();
            ADClass2 adclz = new ADClass2();

            for (int proc_i = 0; proc_i < _procList.Count; proc_i++)
            {
                Process _proc = _procList[proc_i];

                tmpStr = "";

                //
                // row of the data
                //

                string rowCls = ""; // style class

                // Odd-indexed rows get the Alt suffix, so rows alternate between dsRow and
                // dsRowAlt. The same suffix is added to the dsCell classes of that row's cells.
                if (proc_i % 2 != 0)
                {
                    rowCls = "Alt";
                }

                if (forExport)
                {
                    srHtml += "<tr>";
                }
                else
                {
                    // The mouse handlers store the row's class in a page-global currentClassName
                    // and restore it on mouse-out.
                    srHtml += string.Format("<tr class=\"dsRow{0}\" onmouseover=\"currentClassName=this.className;this.className='dsRowMouseOver';\" onmouseout=\"this.className=currentClassName;\">", rowCls);
                }

                tmpStr = "";

                #region columns for detail info

                // column biz version

                tmpStr = "";
                if (ShowColBizVer)
                {
                    // A BizDefOID of zero or less leaves the version cell empty without a query.
                    if (_proc.BizDefOID > 0)
                    {
                        if (dicBizDefOidVer.ContainsKey(_proc.BizDefOID))
                        {
                            tmpStr = dicBizDefOidVer[_proc.BizDefOID];
                        }
                        else
                        {
                            // A null result leaves tmpStr empty, and that empty value is cached as
                            // well.
                            object oVer = _dbHelper.ExecuteScalar(string.Format("select version from eng_businessdefinition where oid = {0}", _proc.BizDefOID));
                            if (oVer != null)
                            {
                                tmpStr = oVer.ToString();
                            }

                            dicBizDefOidVer[_proc.BizDefOID] = tmpStr;
                        }
                    }

                    // An empty value becomes &nbsp; so the cell keeps its borders and height.
                    srHtml += string.Format((forExport ? fmtTdClm : fmtTdClmNoStyleClassAndWithNoWrap), rowCls, tmpStr == "" ? "&nbsp;" : tmpStr);
                }

                // column subject

                tmpStr = NewAssistant.ReplaceForInnerText(_proc.Subject);

                if (forExport)
                {
                    srHtml += string.Format(fmtTdClm, rowCls, tmpStr);
                }
                else
                {
                    long wkoid = 0;
                    // Only running processes are checked, and only when TryOpenWorkItem is on. The
                    // assignment OID comes from the first performer who belongs to the current
                    // user and whose assignment is in one of the five listed states.
                    if (TryOpenWorkItem && _proc.State == ProcessState.Running)
                    {
                        foreach (Performer perf in _proc.CurrentPerformers)
                        {
                            if (perf.UserOID == NewAssistant.CurrentUserOID)
                            {
                                if (perf.Action == AssignmentState.NotAccept
                                  || perf.Action == AssignmentState.Accepted
                                  || perf.Action == AssignmentState.Consigned
                                  || perf.Action == AssignmentState.Forwarded
                                  || perf.Action == AssignmentState.Approving_Vote)
                                {
                                    wkoid = perf.AssignOID;

                                    break;
                                }
                            }
                        }
                    }

                    // A positive wkoid makes the subject open the work item by assignment OID;
                    // otherwise it opens the process detail by process OID. The inner format
                    // builds the link and the outer one wraps it in the cell.
                    srHtml += string.Format(fmtTdClmWithCellStyle, rowCls, string.Format((wkoid > 0 ? fmtWkItemLnk : fmtSubjectLnk), (wkoid > 0 ? wkoid : _proc.Oid), NewAssistant.getClassAttrByImportance((int)_proc.Importance, true, false, null), tmpStr));
                }

                // column initiator

                // user
                tmpStr = adclz.GetUserName(_proc.InitiatorOID);
                // Initiator and start time are always written, matching the two fixed header cells
                // that follow the subject.
                srHtml += string.Format((forExport ? fmtTdClm : fmtTdClmWithCellStyle), rowCls, tmpStr == "" ? "&nbsp;" : tmpStr);

                // start
                tmpStr = _proc.StartTime.ToString("yyyy-MM-dd HH:mm:ss");
                srHtml += string.Format((forExport ? fmtTdClm : fmtTdClmWithCellStyle), rowCls, tmpStr == "" ? "&nbsp;" : tmpStr);


                // column curactivity

                if (ShowColCurrentAct)
                {
                    tmpStr = "";
                    if (_proc.BizDefOID > 0)
                    {
                        // An activity is shown only for running or suspended processes with a
                        // positive BizDefOID. The first performer's activity name is used, with an
                        // ellipsis when there are more performers; for example, two performers
                        // show the first name followed by an ellipsis.
                        if (_proc.State == ProcessState.Running || _proc.State == ProcessState.Suspended)
                        {
                            if (_proc.CurrentPerformers.Count > 0)
                            {
                                tmpStr = _proc.CurrentPerformers[0].ActivityName;
                                if (_proc.CurrentPerformers.Count > 1)
                                    tmpStr += "…";
                            }
                        }
                    }
                    srHtml += string.Format((forExport ? fmtTdClm : fmtTdClmWithCellStyle), rowCls, tmpStr == "" ? "&nbsp;" : tmpStr);
                }


                // column curuser

                if (ShowColCurrentUser)
                {
                    tmpStr = "";

                    if (_proc.State == ProcessState.Running || _proc.State == ProcessState.Suspended)
                    {
                        if (_proc.CurrentPerformers.Count > 0)
                        {
                            if (ShowDeptNameInUserCol)
                            {
                                long deptOid = adclz.GetPostDeptOID(_proc.CurrentPerformers[0].PostOID);
                                // No department prefix is added when the post's department is the
                                // root department itself.
                                if (deptOid != PublicAssistant.RootDeptOID)
                                {
                                    tmpStr = adclz.GetDeptName(deptOid, false);

                                    // RootDeptNameToTrim always ends in a backslash. For a
                                    // department name root\sales and a setting of root, the prefix
                                    // root\ is removed, leaving sales. The length check stops a
                                    // name equal to the prefix from becoming empty, and TrimStart
                                    // drops any further leading backslashes.
                                    if (RootDeptNameToTrim != "" && tmpStr.IndexOf(RootDeptNameToTrim) == 0 && tmpStr.Length > RootDeptNameToTrim.Length)
                                    {
                                        tmpStr = tmpStr.Substring(RootDeptNameToTrim.Length).TrimStart('\\');
                                    }

                                    // A non-breaking space separates the department name from the
                                    // user name, giving for example sales&nbsp;name.
                                    tmpStr += "&nbsp;";
                                }
                            }

                            tmpStr += adclz.GetUserName(_proc.CurrentPerformers[0].UserOID);
                            if (_proc.CurrentPerformers.Count > 1)
                                tmpStr += "…";
                        }
                    }
                    srHtml += string.Format((forExport ? fmtTdClm : fmtTdClmWithCellStyle), rowCls, tmpStr == "" ? "&nbsp;" : tmpStr);
                }


                // column end time

                if (ShowColEnder)
                {
                    tmpStr = "";
                    // End time is shown only for closed processes whose time is set;
                    // DateTime.MinValue marks an unset time.
                    if (_proc.State == ProcessState.Closed && _proc.EndTime != DateTime.MinValue)
                    {
                        tmpStr = _proc.EndTime.ToString("yyyy-MM-dd HH:mm:ss");
                    }

                    srHtml += string.Format((forExport ? fmtTdClm : fmtTdClmWithCellStyle), rowCls, tmpStr == "" ? "&nbsp;" : tmpStr);
                }
                

                // column catalog

                if (ShowColCatalog)
                {
                    tmpStr = "";

                    // Catalog paths are cached by DeptCatalogOID, so rows in the same catalog
                    // reuse the first lookup's path.
                    if (dicCatalogOidInfo.ContainsKey(_proc.DeptCatalogOID))
                    {
                        tmpStr = dicCatalogOidInfo[_proc.DeptCatalogOID];
                    }
                    else
                    {
                        tmpStr = PublicAssistant.GetDeptBizCatalogPath(_proc.DeptCatalogOID);
                        dicCatalogOidInfo[_proc.DeptCatalogOID] = tmpStr;
                    }

                    srHtml += string.Format((forExport ? fmtTdClm : fmtTdClmWithCellStyle), rowCls, tmpStr == "" ? "&nbsp;" : tmpStr);
                }


                // column state

                tmpStr = HandlerBll.GetProcStateString(_proc.State);
                // The state text comes from GetProcStateString. On screen, cancelled and suspended
                // states become links to their info dialogs instead, while the export keeps the
                // text.
                if (!forExport)
                {
                    if (_proc.State == ProcessState.Cancelled)
                    {
                        tmpStr = string.Format(fmtCancelInfoLnk, _proc.Oid);
                    }
                    else if (_proc.State == ProcessState.Suspended)
                    {
                        tmpStr = string.Format(fmtSuspendInfoLnk, _proc.Oid);
                    }
                }
                srHtml += string.Format((forExport ? fmtTdClm : fmtTdClmNoStyleClassAndWithNoWrap), rowCls, tmpStr == "" ? "&nbsp;" : tmpStr);

                // for forExport and singleState's part

                if (forExport && SingleProcState > 0)
                {
                    // Cancelled exports add the ender, the end time and the Info text. Suspended
                    // exports add the suspending user, the suspend time and SuspendMsg. Both
                    // follow the order of the headers.
                    if (SingleProcState == 14) // cancelled
                    {
                        // ender
                        tmpStr = adclz.GetUserName(_proc.EnderOID);
                        srHtml += string.Format(fmtTdClm, rowCls, tmpStr == "" ? "&nbsp;" : tmpStr);

                        // end time
                        tmpStr = _proc.EndTime.ToString("yyyy-MM-dd HH:mm:ss");
                        srHtml += string.Format(fmtTdClm, rowCls, tmpStr == "" ? "&nbsp;" : tmpStr);

                        // msg
                        tmpStr = NewAssistant.ReplaceForInnerText(_proc.Info);
                        srHtml += string.Format(fmtTdClm, rowCls, tmpStr == "" ? "&nbsp;" : tmpStr);
                    }
                    else if (SingleProcState == 4) // suspended
                    {
                        // user
                        tmpStr = adclz.GetUserName(_proc.SuspendUserOID);
                        srHtml += string.Format(fmtTdClm, rowCls, tmpStr == "" ? "&nbsp;" : tmpStr);

                        // time
                        tmpStr = _proc.SuspendTime.ToString("yyyy-MM-dd HH:mm:ss");
                        srHtml += string.Format(fmtTdClm, rowCls, tmpStr == "" ? "&nbsp;" : tmpStr);

                        // msg
                        tmpStr = NewAssistant.ReplaceForInnerText(_proc.SuspendMsg);
                        srHtml += string.Format(fmtTdClm, rowCls, tmpStr == "" ? "&nbsp;" : tmpStr);

                    }
                }

                // column operations

                if (!forExport)
                {
                    // Uses the same four-flag condition as the header, so each row has as many
                    // cells as the header.
                    if (ShowOPCancel || ShowOPSuspend || ShowOPDelete || ShowOPDLTrace)
                    {
                        tmpStr = "";

                        if(ShowOPCancel)
                        {
                            // Cancel is offered for running or suspended processes, suspend only
                            // for running ones and resume only for suspended ones, so a row never
                            // shows both suspend and resume.
                            if (_proc.State == ProcessState.Running || _proc.State == ProcessState.Suspended)
                            {
                                tmpStr += string.Format(fmtCancelOpLnk, _proc.Oid, encodeJsHrefArg(_proc.Subject));
                            }
                        }
                        
                        if(ShowOPSuspend)
                        {
                            if (_proc.State == ProcessState.Running)
                            {
                                // Links are separated by &nbsp; only when one is already present,
                                // so the cell never starts with a space.
                                if (tmpStr.Length > 0) tmpStr += "&nbsp;";
                                tmpStr += string.Format(fmtSuspendOpLnk, _proc.Oid, encodeJsHrefArg(_proc.Subject));
                            }
                            if (_proc.State == ProcessState.Suspended)
                            {
                                if (tmpStr.Length > 0) tmpStr += "&nbsp;";
                                tmpStr += string.Format(fmtResumeOpLnk, _proc.Oid, encodeJsHrefArg(_proc.Subject));
                            }
                        }

                        if (ShowOPDLTrace)
                        {
                            // The trace link shows for closed processes, or in any state when the
                            // alwaysshowdltrace setting is true. It passes BizOID as a third
                            // argument.
                            if (_proc.State == ProcessState.Closed || NewAssistant.ParseConfigBoolean("alwaysshowdltrace", false))
                            {
                                if (tmpStr.Length > 0) tmpStr += "&nbsp;";
                                tmpStr += string.Format(fmtDLTraceOpLnk, _proc.Oid, encodeJsHrefArg(_proc.Subject), _proc.BizOID);
                            }
                        }

                        // Delete needs both the ShowOPDelete flag and the EnableProcDelete
                        // setting, and is offered whatever the process state.
                        if(ShowOPDelete && NewAssistant.ParseConfigBoolean("EnableProcDelete", false))
                        {
                            if (tmpStr.Length > 0) tmpStr += "&nbsp;";
                            tmpStr += string.Format(fmtDelOpLnk, _proc.Oid, encodeJsHrefArg(_proc.Subject));
                        }

                        // The operations cell is always emitted, as &nbsp; when empty, so that
                        // rows keep the same number of cells as the header.
                        srHtml += string.Format(fmtTdClmNoStyleClassAndWithNoWrap, rowCls, tmpStr == "" ? "&nbsp;" : tmpStr);
                    }
                }

                #endregion

                srHtml += "</tr>";
            }

            srHtml += "</table>";

            return srHtml;
        }

        #region events

        /// <summary>
        /// PagerClick means the page number or page size changed and the list should be reloaded.
        /// Export asks the page to produce the export. Changed follows an attempted process
        /// operation, whether it succeeded or not.
        /// </summary>
        public event EventHandler PagerClick;
        public event EventHandler Export;
        public event EventHandler Changed;


        /// <summary>
        /// Each raiser checks for null, so an event with no handler attached is skipped.
        /// </summary>
        protected virtual void OnPagerClick(EventArgs e)
        {
            if (PagerClick != null)
                PagerClick(this, e);
        }

        protected virtual void OnExport(EventArgs e)
        {
            if (Export != null)
                Export(this, e);
        }

        protected virtual void OnChanged(EventArgs e)
        {
            if (Changed != null)
                Changed(this, e);
        }


        /// <summary>
        /// Dispatches the argument string sent by the client script. Page moves change
        /// CurrentPageNumber before PagerClick fires, so handlers see the new value. The setter
        /// clamps the value to at least 1, so previous from page 1 stays on page 1.
        /// </summary>
        public void RaisePostBackEvent(string eventArgument)
        {
            string strerr = null;

            switch (eventArgument)
            {
                case "first":
                    {
                        CurrentPageNumber = 1;
                        OnPagerClick(EventArgs.Empty);
                        break;
                    }
                case "previous":
                    {
                        CurrentPageNumber -= 1;
                        OnPagerClick(EventArgs.Empty);
                        break;
                    }
                case "next":
                    {
                        // The next link is only rendered active while CurrentPageNumber is below
                        // PageCount.
                        CurrentPageNumber += 1;
                        OnPagerClick(EventArgs.Empty);
                        break;
                    }
                case "last":
                    {
                        // Uses the current TotalRecordCount and PageSize. With no records
                        // PageCount is 0, and the setter turns that into page 1.
                        CurrentPageNumber = PageCount;
                        OnPagerClick(EventArgs.Empty);
                        break;
                    }
                case "goto":
                    {
                        long p;
                        // A blank or non-numeric entry leaves p at 0 and keeps the current page,
                        // but PagerClick still fires.
                        long.TryParse(Page.Request.Form["_procctrl_gototxt"], out p);
                        if (p > 0)
                        {
                            CurrentPageNumber = p;
                        }
                        OnPagerClick(EventArgs.Empty);
                        break;
                    }
                case "export":
                    {
                        OnExport(EventArgs.Empty);
                        break;
                    }
                case "cancelproc":
                case "suspendproc":
                case "resumeproc":
                    {
                        // A failure is shown as an alert registered under the _procctrl key, and
                        // Changed fires in both outcomes.
                        strerr = csr_proc(eventArgument);
                        if (strerr != null)
                            NewAssistant.Alert(Page, strerr, "_procctrl");
                        OnChanged(EventArgs.Empty);
                        break;
                    }
                case "delproc":
                    {
                        strerr = del_proc();
                        if (strerr != null)
                            NewAssistant.Alert(Page, strerr, "_procctrl");
                        OnChanged(EventArgs.Empty);
                        break;
                    }
                case "pgsz":
                    {
                        // set new pgsz from _procctrl_pgsztxt

                        long p;
                        // Values from 1 to 4 are raised to 5 by the PageSize setter. The current
                        // page number is kept, not reset.
                        long.TryParse(Page.Request.Form["_procctrl_pgsztxt"], out p);
                        if (p > 0)
                        {
                            PageSize = p;
                        }
                        OnPagerClick(EventArgs.Empty);
                        break;
                    }

                // Any unknown argument still raises PagerClick.
                default:
                    {
                        OnPagerClick(EventArgs.Empty);
                        break;
                    }
            }
        }


        // for cancel/suspend/resume proc

        private string csr_proc(string cmd)
        {
            // Returns null on success, or a message for the alert. The OID and reason come from
            // the hidden fields. CheckSendSMSInStr returns the reason text and sets
            // retSendSMSAndDelete through its ref argument, and that flag is forwarded to each
            // call. Any exception is returned as its message.
            try
            {
                long procOID;
                long.TryParse(Page.Request.Form[_oidhd_id], out procOID);

                bool retSendSMSAndDelete = false;
                string strReason = NewAssistant.CheckSendSMSInStr(Page.Request.Form[_txthd_id], ref retSendSMSAndDelete);

                // A missing or non-numeric OID parses to 0 and is rejected before any business
                // call.
                if(procOID<=0)
                {
                    return "未取到procOID。";
                }

                // An empty reason blocks cancel and suspend, but resume may proceed without one.
                if (strReason == "")
                {
                    if (cmd == "cancelproc" || cmd == "suspendproc")
                    {
                        return "没有填写原因。";
                    }
                }

                HandlerBll hbll = new HandlerBll();

                if (cmd == "cancelproc")
                {
                    if (!hbll.cancel(procOID, NewAssistant.CurrentUserOID, 0, true, strReason, false, retSendSMSAndDelete)) return "中止失败：" + hbll.Error;
                }

                if (cmd == "suspendproc")
                {
                    if (!hbll.suspend(procOID, NewAssistant.CurrentUserOID, 0, true, strReason, false, retSendSMSAndDelete)) return "暂停失败：" + hbll.Error;
                }

                if (cmd == "resumeproc")
                {
                    // The reset mode defaults to the LimitTimeResetModeWhenResume setting, or 3
                    // when that is unset. CheckLimitTimeResetModeInStr may replace the mode from
                    // the reason text, and it returns the reason to use.
                    int LimitTimeResetMode = NewAssistant.ParseConfigInt32("LimitTimeResetModeWhenResume", 3);
                    strReason = NewAssistant.CheckLimitTimeResetModeInStr(strReason, ref LimitTimeResetMode);
                    if (!hbll.resume(procOID, NewAssistant.CurrentUserOID, 0, true, strReason, LimitTimeResetMode, false, retSendSMSAndDelete)) return "恢复失败：" + hbll.Error;
                }
            }
            catch (Exception e)
            {
                return e.Message;
            }

            return null;
        }

        private string del_proc()
        {
            // Deletes the process named by the hidden OID field on behalf of the current user.
            // DeleteProcess signals success with null; otherwise its message is returned unchanged
            // for the alert.
            try
            {
                long procOID;
                long.TryParse(Page.Request.Form[_oidhd_id], out procOID);
                if (procOID <= 0)
                {
                    return "未取到procOID。";
                }

                AsstBll ae = new AsstBll();
                string errmsg = ae.DeleteProcess(NewAssistant.CurrentUserOID, procOID);
                if(errmsg != null)
                {
                    return errmsg;
                }

                // The operation log is written only after a successful delete. It records the
                // client IP, the process OID and the text from the reason field.
                PublicAssistant.NewOperationLog(NewAssistant.CurrentUserOID, "办公", "协作门户", BaseHelper.GetClientIPInHttpRequest(Page.Request), "ENG_PROCESS", "删除", procOID.ToString(), Page.Request.Form[_txthd_id], "操作日志");
            }
            catch (Exception e)
            {
                return e.Message;
            }

            return null;
        }

        #endregion


        #region properties & methods

        /// <summary>
        ///  for List
        /// </summary>

        public void setProcesses(ProcessList procList)
        {
            // Clear empties whatever list the control currently holds, and then procList takes its
            // place. A null argument leaves the control with its old list, now empty.
            _procList.Clear();

            if (procList == null)
                return;

            _procList = procList;
        }

        public void setProcesses(Process[] procs)
        {
            _procList.Clear();

            if (procs == null || procs.Length == 0)
                return;

            // Processes are appended to the held list in array order.
            foreach (Process _proc in procs)
            {
                _procList.Add(_proc);
            }
        }

        /// <summary>
        /// Loads processes by OID through HandlerBll.getprocs, passing the two options through. On
        /// a null result, an alert with hbll.Error is shown and the list stays empty.
        /// </summary>
        public void setProcesses(long[] procOIDs, bool getCurrentPerformers, bool waitOrAcceptedOnly)
        {
            _procList.Clear();

            if (procOIDs == null || procOIDs.Length == 0)
                return;

            HandlerBll hbll = new HandlerBll();
            Process[] _procArr = hbll.getprocs(procOIDs, false, getCurrentPerformers, waitOrAcceptedOnly);
            if (_procArr == null)
            {
                NewAssistant.Alert(Page, "获取业务信息异常：" + hbll.Error, "_procctrl_setp");
                return;
            }

            setProcesses(_procArr);
        }


        // proc list show area

        public long PageSize
        {
            get
            {
                // Defaults to 5 when unset.
                if (ViewState["procctrl_PageSize"] == null) return 5;
                return (long)ViewState["procctrl_PageSize"];
            }
            set
            {
                // Values below 5 are stored as 5L. The L suffix matters because the getter unboxes
                // with (long), which throws for a boxed int.
                if (value >= 5)
                    ViewState["procctrl_PageSize"] = value;
                else
                    ViewState["procctrl_PageSize"] = 5L; // at least 5 per page
            }
        }

        public long CurrentPageNumber
        {
            get
            {
                // Defaults to page 1, and the setter replaces anything below 1 with 1L.
                if (ViewState["procctrl_CurrentPageNumber"] == null) return 1;
                return (long)ViewState["procctrl_CurrentPageNumber"];
            }
            set
            {
                if (value >= 1)
                    ViewState["procctrl_CurrentPageNumber"] = value;
                else
                    ViewState["procctrl_CurrentPageNumber"] = 1L;
            }
        }

        /// <summary>
        /// The page sets this to the full number of matching processes, not the rows on this page.
        /// The pager and the export link both depend on it.
        /// </summary>
        public long TotalRecordCount
        {
            get
            {
                if (ViewState["procctrl_TotalRecordCount"] == null) return 0;
                return (long)ViewState["procctrl_TotalRecordCount"];
            }
            set
            {
                if (value >= 0)
                    ViewState["procctrl_TotalRecordCount"] = value;
                else
                    ViewState["procctrl_TotalRecordCount"] = 0L;
            }
        }

        public long PageCount
        {
            get
            {
                // Decimal division avoids integer truncation before rounding up. For example, 23
                // records at 10 per page give 2.3, which rounds up to 3; 0 records give 0.
                return (long)Math.Ceiling((decimal)TotalRecordCount / (decimal)PageSize);
            }
        }



        public string ExportLinkText
        {
            get
            {
                if (ViewState["procctrl_ExportLinkText"] == null) return "";
                return (string)ViewState["procctrl_ExportLinkText"];
            }
            set
            {
                if (value != null)
                    ViewState["procctrl_ExportLinkText"] = value;
                else
                    ViewState["procctrl_ExportLinkText"] = "";
            }
        }

        public string ExportLinkClientClickFunction
        {
            get
            {
                if (ViewState["procctrl_ExportLinkClientClickFunction"] == null) return "";
                return (string)ViewState["procctrl_ExportLinkClientClickFunction"];
            }
            set
            {
                // Double quotes are swapped for single quotes and the text is trimmed, so
                // renderLinks can place it inside a double-quoted onclick attribute.
                if (value != null)
                    ViewState["procctrl_ExportLinkClientClickFunction"] = value.Replace("\"", "'").Trim();
                else
                    ViewState["procctrl_ExportLinkClientClickFunction"] = "";
            }
        }

        /// <summary>
        /// The operation flags default to false and are kept in ViewState, so once set they survive
        /// postbacks without being set again.
        /// </summary>
        public bool ShowOPCancel
        {
            get
            {
                if (ViewState["procctrl_ShowOPCancel"] == null) return false;
                return (bool)ViewState["procctrl_ShowOPCancel"];
            }
            set
            {
                ViewState["procctrl_ShowOPCancel"] = value;
            }
        }

        public bool ShowOPSuspend
        {
            get
            {
                if (ViewState["procctrl_ShowOPSuspend"] == null) return false;
                return (bool)ViewState["procctrl_ShowOPSuspend"];
            }
            set
            {
                ViewState["procctrl_ShowOPSuspend"] = value;
            }
        }

        public bool ShowOPDelete
        {
            get
            {
                if (ViewState["procctrl_ShowOPDelete"] == null) return false;
                return (bool)ViewState["procctrl_ShowOPDelete"];
            }
            set
            {
                ViewState["procctrl_ShowOPDelete"] = value;
            }
        }

        public bool ShowOPDLTrace
        {
            get
            {
                if (ViewState["procctrl_ShowOPDLTrace"] == null) return false;
                return (bool)ViewState["procctrl_ShowOPDLTrace"];
            }
            set
            {
                ViewState["procctrl_ShowOPDLTrace"] = value;
            }
        }


        public bool TryOpenWorkItem
        {
            get
            {
                // Defaults to true, so subject links try to open the current user's work item
                // unless this is turned off.
                if (ViewState["procctrl_TryOpenWorkItem"] == null) return true;
                return (bool)ViewState["procctrl_TryOpenWorkItem"];
            }
            set
            {
                ViewState["procctrl_TryOpenWorkItem"] = value;
            }
        }


        /// <summary>
        /// Passed as the second argument of wkcomm_showprocui in the detail-view script; it is
        /// empty when unset.
        /// </summary>
        public string UISource
        {
            get
            {
                if (ViewState["procctrl_UISource"] == null) return "";
                return (string)ViewState["procctrl_UISource"];
            }
            set
            {
                if (value != null)
                    ViewState["procctrl_UISource"] = value;
                else
                    ViewState["procctrl_UISource"] = "";
            }
        }


        /// <summary>
        /// When true, the current-user column puts the first performer's department name, trimmed
        /// by RootDeptNameToTrim, before the user name.
        /// </summary>
        public bool ShowDeptNameInUserCol
        {
            get
            {
                if (ViewState["procctrl_ShowDeptNameInUserCol"] == null) return false;
                return (bool)ViewState["procctrl_ShowDeptNameInUserCol"];
            }
            set
            {
                ViewState["procctrl_ShowDeptNameInUserCol"] = value;
            }
        }

        // eg. root is a root dept. user cur/first info display: root\xx\uname, user can config RootDeptNameToTrim to root and get  xx\uname
        public string RootDeptNameToTrim
        {
            get
            {
                if (ViewState["procctrl_RootDeptNameToTrim"] == null) return "";
                return (string)ViewState["procctrl_RootDeptNameToTrim"];
            }
            set
            {
                // A blank or null value stores an empty string, which turns trimming off. Any
                // other value is stored with a trailing backslash, so root and root\ both become
                // root\.
                string tmpstr = "";
                if(value!=null && value.Trim() != "")
                {
                    if(value.EndsWith(@"\"))
                    {
                        tmpstr = value;
                    }
                    else
                    {
                        tmpstr = value + @"\";
                    }
                }
                ViewState["procctrl_RootDeptNameToTrim"] = tmpstr;
            }
        }



        public bool HideExportLinkWhenInDialog
        {
            get
            {
                // Defaults to true, and only takes effect when ExportLinkText is set.
                if (ViewState["procctrl_HideExportLinkWhenInDialog"] == null) return true;
                return (bool)ViewState["procctrl_HideExportLinkWhenInDialog"];
            }
            set
            {
                ViewState["procctrl_HideExportLinkWhenInDialog"] = value;
            }
        }
        #endregion
    }
}

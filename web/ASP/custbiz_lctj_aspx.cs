/*
 * Builds the control tree for the ~/custbiz/lctj.aspx page and renders it through render delegates
 * that mix stored UTF-8 resource text, literal markup and values from the base class. The
 * constructor loads the string resource into static fields the first time a page instance is made.
 * FrameworkInitialize then points the page at that resource and builds the head and form.
 * BuildForm adds the filter controls in a fixed order and RenderForm renders them by index, so the
 * two must change together.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using MSPractice.Web.UI.WebControls;

namespace ASP
{
    public class custbiz_lctj_aspx : global::custbiz_lctj
    {
        /// <summary>
        /// Markup that closes one left-floated div and opens the next, so each of the calendar,
        /// label and second calendar controls gets its own column.
        /// </summary>
        private const string ColumnBreak = "\r\n                                        </div>\r\n                                        <div style=\"float: left\">\r\n                                            ";
        /// <summary>
        /// Script fragment written after procListPageArgs: it closes the quoted URL string and
        /// opens an if comparison whose left side is the n_isInECOS value written right after it.
        /// </summary>
        private const string OpenWindowScript = "';\r\n        //showdlg(url, '', window.screen.width-30, 480, 0, 0);\r\n        if (\"";

        /// <summary>
        /// Static, so it is shared by every instance of the page; the constructor checks it so the
        /// resource is read only once.
        /// </summary>
        private static bool resourceLoaded;
        private static object stringResource;

        public custbiz_lctj_aspx()
        {
            AppRelativeVirtualPath = "~/custbiz/lctj.aspx";
            // Only the first instance reads the resource; later instances reuse the stored
            // stringResource.
            if (!resourceLoaded)
            {
                stringResource = ReadStringResource();
                resourceLoaded = true;
            }
        }

        protected override void FrameworkInitialize()
        {
            base.FrameworkInitialize();
            // This must run before BuildPage and rendering, because every WriteUTF8ResourceString
            // call reads its offset and length from this resource.
            SetStringResourcePointer(stringResource, 0);
            BuildPage();
        }

        /// <summary>
        /// The order of the adds sets the document order: opening html, head, body literal, form,
        /// then the closing literal.
        /// </summary>
        private void BuildPage()
        {
            InitializeCulture();
            Controls.Add(new LiteralControl("\r\n\r\n<html xmlns=\"http://www.w3.org/1999/xhtml\" >\r\n"));
            Controls.Add(BuildHead());
            Controls.Add(new LiteralControl("\r\n<body scroll=\"no\">\r\n    "));
            Controls.Add(BuildForm());
            Controls.Add(new LiteralControl("\r\n</body>\r\n</html>\r\n"));
        }

        private HtmlHead BuildHead()
        {
            HtmlHead head = new HtmlHead("head");

            HtmlTitle title = new HtmlTitle();
            title.Text = "业务流程工作统计";
            head.Controls.Add(title);

            HtmlLink styleLink = new HtmlLink();
            styleLink.Href = "../css/grid.css";
            styleLink.Attributes["type"] = "text/css";
            styleLink.Attributes["rel"] = "stylesheet";
            head.Controls.Add(styleLink);

            // This replaces the head's default rendering. RenderHead renders only children 0 and
            // 1, the title and the stylesheet link, so they must stay in this order.
            head.SetRenderMethodDelegate(RenderHead);
            return head;
        }

        private void RenderHead(HtmlTextWriter writer, Control container)
        {
            container.Controls[0].RenderControl(writer);
            container.Controls[1].RenderControl(writer);
            // Resource chunks are read by offset and length and follow each other: 8577+367=8944,
            // 8944+584=9528, and 9528+272=9800.
            WriteUTF8ResourceString(writer, 8577, 367, true);
            writer.Write(mngRootDeptOID);
            WriteUTF8ResourceString(writer, 8944, 584, true);
            writer.Write(global::NewAssistant.nEnableAllCovering);
            WriteUTF8ResourceString(writer, 9528, 272, true);
            // procListPageArgs and n_isInECOS are each written twice, once into each of two script
            // fragments that build a URL.
            writer.Write(procListPageArgs);
            writer.Write(OpenWindowScript);
            writer.Write(global::NewAssistant.n_isInECOS);
            WriteUTF8ResourceString(writer, 9800, 293, true);
            writer.Write(procListPageArgs);
            writer.Write(OpenWindowScript);
            writer.Write(global::NewAssistant.n_isInECOS);
            // Completes the last comparison: when the written value is "1", ecoswinstate=1 is
            // appended to the URL before window.open.
            writer.Write("\" == \"1\")\r\n            url += '&ecoswinstate=1';\r\n        window.open(url, '_blank');\r\n    }\r\n    </script>\r\n");
        }

        private HtmlForm BuildForm()
        {
            // This is stored in the base-class field so the event handlers there can reach the
            // form and its controls.
            form1 = new HtmlForm();
            form1.ID = "form1";

            hdselectedusers = new HiddenField();
            hdselectedusers.ID = "hdselectedusers";
            form1.Controls.Add(hdselectedusers);

            rdTimeType = new RadioButtonList();
            rdTimeType.ApplyStyleSheetSkin(this);
            rdTimeType.ID = "rdTimeType";
            rdTimeType.RepeatDirection = RepeatDirection.Horizontal;
            rdTimeType.RepeatLayout = RepeatLayout.Flow;
            // AutoPostBack makes a change of time type (values "0", "1", "2") post back at once,
            // which runs rdTimeType_SelectedIndexChanged; month is selected on first build.
            rdTimeType.AutoPostBack = true;
            ListItem byMonth = new ListItem("按月", "0");
            byMonth.Selected = true;
            rdTimeType.Items.Add(byMonth);
            rdTimeType.Items.Add(new ListItem("按年", "1"));
            rdTimeType.Items.Add(new ListItem("指定时间段", "2"));
            rdTimeType.SelectedIndexChanged += rdTimeType_SelectedIndexChanged;
            form1.Controls.Add(rdTimeType);

            ddlYear = CreateDropDown("ddlYear");
            form1.Controls.Add(ddlYear);

            ddlMonth = CreateDropDown("ddlMonth");
            form1.Controls.Add(ddlMonth);

            calStart = CreateCalendar("calStart");
            form1.Controls.Add(calStart);

            lbCal = new Label();
            lbCal.ApplyStyleSheetSkin(this);
            lbCal.ID = "lbCal";
            lbCal.Text = "至";
            lbCal.Font.Size = new FontUnit(Unit.Point(9));
            // Hidden on first build, so RenderForm's call for index 5 writes nothing for it until
            // Visible is set to true.
            lbCal.Visible = false;
            form1.Controls.Add(lbCal);

            calEnd = CreateCalendar("calEnd");
            form1.Controls.Add(calEnd);

            ddlBizs = CreateDropDown("ddlBizs");
            form1.Controls.Add(ddlBizs);

            // If the client function returns false, the browser does not post back and the server
            // Click handler does not run.
            btnSelUser = CreateButton("btnSelUser", "选择用户", "return seluser()");
            btnSelUser.Click += btnSelUser_Click;
            form1.Controls.Add(btnSelUser);

            btnOK = CreateButton("btnOK", "统 计", "return onok()");
            btnOK.Click += btnOK_Click;
            form1.Controls.Add(btnOK);

            // RenderForm's indexes follow the add order above: 0 hdselectedusers, 1 rdTimeType, 2
            // ddlYear, 3 ddlMonth, 4 calStart, 5 lbCal, 6 calEnd, 7 ddlBizs, 8 btnSelUser, 9
            // btnOK.
            form1.SetRenderMethodDelegate(RenderForm);
            return form1;
        }

        private DropDownList CreateDropDown(string id)
        {
            DropDownList list = new DropDownList();
            list.ApplyStyleSheetSkin(this);
            list.ID = id;
            return list;
        }

        private MspCalendar CreateCalendar(string id)
        {
            MspCalendar calendar = new MspCalendar();
            ((Control)calendar).ApplyStyleSheetSkin(this);
            ((Control)calendar).ID = id;
            calendar.AutoPosition = true;
            return calendar;
        }

        private Button CreateButton(string id, string text, string clientClick)
        {
            Button button = new Button();
            button.ApplyStyleSheetSkin(this);
            button.CssClass = "imgbtn";
            button.ID = id;
            button.Text = text;
            button.OnClientClick = clientClick;
            return button;
        }

        private void RenderForm(HtmlTextWriter writer, Control container)
        {
            writer.Write("\r\n    ");
            container.Controls[0].RenderControl(writer);
            // The offsets continue from the head: 9800+293=10093, then 10093+1353=11446, and
            // 11446+339=11785.
            WriteUTF8ResourceString(writer, 10093, 1353, false);
            container.Controls[1].RenderControl(writer);
            container.Controls[2].RenderControl(writer);
            container.Controls[3].RenderControl(writer);
            writer.Write(ColumnBreak);
            container.Controls[4].RenderControl(writer);
            writer.Write(ColumnBreak);
            container.Controls[5].RenderControl(writer);
            writer.Write(ColumnBreak);
            container.Controls[6].RenderControl(writer);
            writer.Write("\r\n                                        </div>\r\n                                        <div style=\"float: left\">\r\n                                            &nbsp;\r\n                                            <span>业务流程：</span>");
            container.Controls[7].RenderControl(writer);
            writer.Write("\r\n                                            ");
            container.Controls[8].RenderControl(writer);
            writer.Write("\r\n                                            ");
            container.Controls[9].RenderControl(writer);
            WriteUTF8ResourceString(writer, 11446, 339, false);
            // Writes the summary line. The user count, total process count and delayed count each
            // appear between literal span markup.
            writer.Write(selusers.Count);
            writer.Write(")</span><span>个用户，工作合计</span><span class=\"lbblueb\">(");
            writer.Write(totalProcCount);
            writer.Write(")</span><span>份，其中延迟工作</span><span class=\"lbredb\">(");
            writer.Write(totalDelayCount);
            WriteUTF8ResourceString(writer, 11785, 535, false);
            // dsHtmlString is written as-is, so it goes into the page as markup and not as encoded
            // text.
            writer.Write(dsHtmlString);
            writer.Write("\r\n                </div>\r\n            </td>\r\n        </tr>\r\n    </table>\r\n    ");
        }
    }
}

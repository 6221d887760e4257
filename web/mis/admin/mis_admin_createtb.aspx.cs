/*
 * Renders column-definition rows for a dialog that creates a business data table, then validates
 * the posted rows and passes them to MISInterface.CreateBizApp. Page_Load builds dsHtmlString from
 * one row template: on first load a locked tree-parent row 0 and a "名称" row 1 go before rows 2–7,
 * and "fp" mode swaps in a fixed invoice layout. The rows post txtName_i, selType_i and
 * txtRemark_i fields, which lnkbtnSave_Click reads for i below colListCount. In "fp" mode a
 * successful save also adds invoice sub-categories, columns and status enum entries, and the
 * dialog then hands both names back through dialogWin.returnFunc.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using norviNia.Core;
using norviNia.Core.Utils;
using System.Collections.Generic;

public partial class mis_admin_createtb : System.Web.UI.Page
{
    /// <summary>
    /// Prefix shown before every field name in the rows: the appPrefix app setting lower-cased plus
    /// "_tb", so "Crm" gives "crm_tb". The setting must exist, since ToLower on a missing value
    /// throws when the page object is constructed.
    /// </summary>
    protected string tbNamePre = System.Configuration.ConfigurationManager.AppSettings["appPrefix"].ToLower() + "_tb";
    /// <summary>
    /// Number of rows, counted from index 0, that the save handler checks for names and reads from
    /// the form.
    /// </summary>
    protected int colListCount;
    /// <summary>
    /// Accumulated table-row markup for the column editor, rebuilt by Page_Load on every request.
    /// </summary>
    protected string dsHtmlString;
    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs the client-side setFieldName() when the business-name box loses focus.
        txtBizName.Attributes.Add("onblur", "return setFieldName()");
        if (IsPostBack)
        {
            // On postback the count comes from the posted "colListCount" field; int.Parse throws
            // if it is missing or not a number, so every postback must carry it.
            colListCount = int.Parse(Request.Form["colListCount"]);
        }
        else
        {
            colListCount = 5;
        }
        // One column definition is three table rows: name input plus type select, a remark input,
        // then a dashed separator. {0} is the row index that suffixes every field name
        // (txtName_{0}, selType_{0}, txtRemark_{0}, divDelBtn_{0}), and {1} is the CSS display
        // value of the delete-button div. The select offers type codes 1–13 with 1 preselected.
        string dsHtmlTemplate =
            "<tr class=\"infoTitleRowHead\">"
    +        "<td class=\"seqCell\">"
    +            "序号"
    +        "</td>"
    +        "<td class=\"fieldNamePreCellw8\">"
    + tbNamePre
    +        "</td>"
    +       "<td class=\"nameCell\">"
    +            "<input type=\"text\" name=\"txtName_{0}\" value=\"新字段\" class=\"inputTxtw95p\" />"
    +        "</td>"
    +        "<td class=\"nameCell\">"
    +            "<select name=\"selType_{0}\">"
    +                "<option selected=\"selected\"  value=\"1\">单行文本(50)</option>"
    +                "<option  value=\"2\">单行文本(255)</option>"
    +                "<option value=\"3\">整数(14)</option>"
    +                "<option value=\"12\">金额(14)</option>"
    +                "<option value=\"13\">百分比(14)</option>"
    +                 "<option value=\"4\">浮点数(15)</option>"
    +                 "<option value=\"5\">多行文本</option>"
    +                 "<option value=\"6\">是非作择</option>"

    +                "<option value=\"7\">日期型</option>"
    +                "<option value=\"8\">日期时间型</option>"
    +                 "<option value=\"9\">时间型</option>"
    +                "<option value=\"10\">HTML文本</option>"
    +                "<option value=\"11\">枚举型</option>"
    +            "</select>"
    +        "</td>"
    +        "<td class=\"delBtnCell\">"
    +            "<div style=\"display:{1}\" id=\"divDelBtn_{0}\" ></div>"
    +        "</td>"
    + "</tr>"
    + "<tr class=\"infoTitleRowHead\" colspan=\"4\">"
    + "<td>&nbsp;</td>"
    +     " <td class=\"nameCell\" colspan=\"3\">"
    +        "<input type=\"text\" name=\"txtRemark_{0}\" class=\"inputTxtw95\" />"
    +    "</td>"
    +"</tr>"
    +        "<tr style=\"background-color:White;border-top:dashed 1px silver;\">"
    + "<td style=\"height:1px;\" colspan=\"4\">"
    + "</td></tr>";




        // on first load rows 0 and 1 are the starting rows built below
        for (int j = IsPostBack ? 0 : 2; j < 8; j++)
        {
            // Rows 0, 2, 3, 4 and 5 get a hidden delete div and an extra selected tree-parent
            // option (value -2) inserted first in their select. Rows 1, 6 and 7 keep the template
            // as is, with a visible delete div. On first load the loop starts at 2, so only rows
            // 2–7 come from here.
            if (j == 0 || j == 2 || j == 3 || j == 4 || j == 5)
            {
                var dsHtmlRow = String.Format(dsHtmlTemplate, j, "none");
                // The search string is the opening select tag for this index only, so the new
                // option lands as the first entry of this row's list and nowhere else.
                dsHtmlString += dsHtmlRow.Replace("select name=\"selType_" + j + "\">", "select name=\"selType_" + j + "\"><option selected=\"selected\" value=\"-2\">" + MISCols.MISCol_TreeParentName + "</option>");
            }
            else
            {
                var dsHtmlRow = String.Format(dsHtmlTemplate, j, "block");
                dsHtmlString += dsHtmlRow;

            }
        }

        if (!IsPostBack)
        {
            // The two fixed starting columns: index 0 is the tree-parent column and index 1 is the
            // single-line "名称" column that the save handler insists on.
            List<MISCol> initCols = new List<MISCol>();
            initCols.Add(new MISCol { Type = (int)MISColType.MISCol_TreeParentName, Name = MISCols.MISCol_TreeParentName, Remark = "" });
            initCols.Add(new MISCol { Type = (int)MISColType.SingleLineText, Name = "名称", Remark = "" });

            for (int i = initCols.Count - 1; i >= 0; i--)
            {
                // The delete div is hidden when the column type is 7 or below zero, and shown
                // otherwise.
                var dsTr = String.Format(dsHtmlTemplate, i, initCols[i].Type == 7 || initCols[i].Type < 0 ? "none" : "block");

                // Marks the option whose value equals the column's type by appending " selected"
                // to its value attribute, leaving the others unchanged. Each pattern includes the
                // closing quote, so value="1" doesn't match inside value="10" through value="13".
                dsTr = dsTr.Replace("value=\"1\"", initCols[i].Type == 1 ? "value=\"1\" selected" : "value=\"1\"")
                .Replace("value=\"2\"", initCols[i].Type == 2 ? "value=\"2\" selected" : "value=\"2\"")
                .Replace("value=\"3\"", initCols[i].Type == 3 ? "value=\"3\" selected" : "value=\"3\"")
                .Replace("value=\"4\"", initCols[i].Type == 4 ? "value=\"4\" selected" : "value=\"4\"")
                .Replace("value=\"5\"", initCols[i].Type == 5 ? "value=\"5\" selected" : "value=\"5\"")
                .Replace("value=\"6\"", initCols[i].Type == 6 ? "value=\"6\" selected" : "value=\"6\"")
                .Replace("value=\"7\"", initCols[i].Type == 7 ? "value=\"7\" selected" : "value=\"7\"")
                .Replace("value=\"8\"", initCols[i].Type == 8 ? "value=\"8\" selected" : "value=\"8\"")
                .Replace("value=\"9\"", initCols[i].Type == 9 ? "value=\"9\" selected" : "value=\"9\"")
                .Replace("value=\"10\"", initCols[i].Type == 10 ? "value=\"10\" selected" : "value=\"10\"")
                .Replace("value=\"11\"", initCols[i].Type == 11 ? "value=\"11\" selected" : "value=\"11\"")
                 .Replace("value=\"12\"", initCols[i].Type == 12 ? "value=\"12\" selected" : "value=\"12\"")
                .Replace("value=\"13\"", initCols[i].Type == 13 ? "value=\"13\" selected" : "value=\"13\"")
                .Replace("value=\"-2\"", initCols[i].Type == -2 ? "value=\"-2\" selected" : "");
               
                // The tree-parent row is made read-only: its inputs are hidden and its type is
                // fixed.
                if (initCols[i].Type == (int)MISColType.MISCol_TreeParentName)
                {
                    // Replace swaps every text input in the row, name and remark alike, so both
                    // are still posted but can't be edited.
                    dsTr = dsTr.Replace("type=\"text\"", "type=\"hidden\"");
                    // The first option is rewritten into a selected tree-parent option (value -2),
                    // so the disabled select shows that label.
                    dsTr = dsTr.Replace("value=\"1\">单行文本(50)", "value=\"-2\" selected>" + MISCols.MISCol_TreeParentName);
                    // Disabled controls are left out of a form submission, so a hidden selType_0
                    // carrying the type is placed before the disabled select; that hidden value is
                    // what the save handler's first-row check reads. The search string names
                    // selType_0, so this works only while the tree-parent column is index 0.
                    dsTr = dsTr.Replace("<select name=\"selType_0\"", "<input type=\"hidden\" name=\"selType_0\" value=\"" + initCols[i].Type + "\" /><select name=\"selType_0\" disabled=\"disabled\"");

                }
                
                // Prepending while i counts down keeps the order: after i = 1 the string is row 1
                // then rows 2–7, and after i = 0 row 0 comes first.
                dsHtmlString = dsTr + dsHtmlString;
            }

            // 创建费用报销的数据源
            if (Request.QueryString["mode"] == "fp")
            {
                // Invoice preset: fills both name boxes and replaces all the row markup built
                // above with eight fixed rows, indexed 0 to 7.
                txtBizName.Text = "Invoice";
                txtBizCNName.Text = "费用报销";
                // These rows have no remark inputs, and each select offers only two options, the
                // first valued with the MISCols.MISCol_TreeParentName text.
                dsHtmlString = "<tr class=\"infoTitleRowHead\">"
                            + "<td class=\"seqCell\">序号</td>"
                            + "<td class=\"fieldNamePreCellw8\">" + tbNamePre + "</td>"
                            + "<td class=\"nameCell\"><input type=\"text\" name=\"txtName_0\" value=\"名称\" class=\"inputTxtw95p\" /></td>"
                            + "<td class=\"nameCell\">"
                                + "<select name=\"selType_0\">"
                                    + "<option selected=\"selected\" value=\"" + MISCols.MISCol_TreeParentName + "\">目录</option>"
                                    + "<option value=\"" + (int)MISColType.SingleLineText + "\">单行文本(50)</option>"
                                + "</select>"
                            + "</td>"
                            + "<td class=\"delBtnCell\">"
                                + ""
                            + "</td>"
                        + "</tr>"
                + "<tr style=\"background-color:White;border-top:dashed 1px silver;\">"
+ "<td style=\"height:1px;\" colspan=\"5\">"
+ "</td></tr>"
                        + "<tr class=\"infoTitleRowHead\">"
                            + "<td class=\"seqCell\">序号</td>"
                            + "<td class=\"fieldNamePreCellw8\">" + tbNamePre + "</td>"
                            + "<td class=\"nameCell\"><input type=\"text\" name=\"txtName_1\" value=\"科目名\" class=\"inputTxtw95p\" /></td>"
                            + "<td class=\"nameCell\">"
                                + "<select name=\"selType_1\">"
                                    + "<option selected=\"selected\" value=\"" + MISCols.MISCol_TreeParentName + "\">目录</option>"
                                    + "<option value=\"" + (int)MISColType.SingleLineText + "\">单行文本(50)</option>"
                                + "</select>"
                            + "</td>"
                            + "<td class=\"delBtnCell\">"
                                + "<div style=\"display: none\" id=\"divDelBtn_1\" onclick=\"delcol('divDelBtn_1');\">"
                                    + "删除"
                                + "</div>"
                            + "</td>"
                        + "</tr>"
                        + "<tr class=\"infoTitleRowHead\">"
                            + "<td class=\"seqCell\">序号</td>"
                            + "<td class=\"fieldNamePreCellw8\">" + tbNamePre + "</td>"
                            + "<td class=\"nameCell\"><input type=\"text\" name=\"txtName_2\" value=\"凭证编号\" class=\"inputTxtw95p\" /></td>"
                            + "<td class=\"nameCell\">"
                                + "<select name=\"selType_2\">"
                                    + "<option selected=\"selected\" value=\"" + MISCols.MISCol_TreeParentName + "\">目录</option>"
                                    + "<option value=\"" + (int)MISColType.SingleLineText + "\">单行文本(50)</option>"
                                + "</select>"
                            + "</td>"
                            + "<td class=\"delBtnCell\">"
                                + "<div style=\"display: none\" id=\"divDelBtn_2\" >"
                                + "</div>"
                            + "</td>"
                        + "</tr>"
                + "<tr style=\"background-color:White;border-top:dashed 1px silver;\">"
+ "<td style=\"height:1px;\" colspan=\"5\">"
+ "</td></tr>"
                        + "<tr class=\"infoTitleRowHead\">"
                            + "<td class=\"seqCell\">序号</td>"
                            + "<td class=\"fieldNamePreCellw8\">" + tbNamePre + "</td>"
                            + "<td class=\"nameCell\"><input type=\"text\" name=\"txtName_3\" value=\"科目序号\" class=\"inputTxtw95p\" /></td>"
                            + "<td class=\"nameCell\">"
                                + "<select name=\"selType_3\">"
                                    + "<option selected=\"selected\" value=\"" + MISCols.MISCol_TreeParentName + "\">目录</option>"
                                    + "<option value=\"" + (int)MISColType.SingleLineText + "\">单行文本(50)</option>"
                                + "</select>"
                            + "</td>"
                            + "<td class=\"delBtnCell\">"
                                + "<div style=\"display: none\" id=\"divDelBtn_3\" >"
                                + "</div>"
                            + "</td>"
                        + "</tr>"
                + "<tr style=\"background-color:White;border-top:dashed 1px silver;\">"
+ "<td style=\"height:1px;\" colspan=\"5\">"
+ "</td></tr>"
                        + "<tr class=\"infoTitleRowHead\">"
                            + "<td class=\"seqCell\">序号</td>"
                            + "<td class=\"fieldNamePreCellw8\">" + tbNamePre + "</td>"
                            + "<td class=\"nameCell\"><input type=\"text\" name=\"txtName_4\" value=\"摘要\" class=\"inputTxtw95p\" /></td>"
                            + "<td class=\"nameCell\">"
                                + "<select name=\"selType_4\">"
                                    + "<option selected=\"selected\" value=\"" + MISCols.MISCol_TreeParentName + "\">目录</option>"
                                    + "<option value=\"" + (int)MISColType.SingleLineText + "\">单行文本(50)</option>"
                                + "</select>"
                            + "</td>"
                            + "<td class=\"delBtnCell\">"
                                + "<div style=\"display: none\" id=\"divDelBtn_4\" >"
                                + "</div>"
                            + "</td>"
                        + "</tr>"
                + "<tr style=\"background-color:White;border-top:dashed 1px silver;\">"
+ "<td style=\"height:1px;\" colspan=\"5\">"
+ "</td></tr>"
                        + "<tr class=\"infoTitleRowHead\">"
                            + "<td class=\"seqCell\">序号</td>"
                            + "<td class=\"fieldNamePreCellw8\">" + tbNamePre + "</td>"
                            + "<td class=\"nameCell\"><input type=\"text\" name=\"txtName_5\" value=\"金额\" class=\"inputTxtw95p\" /></td>"
                            + "<td class=\"nameCell\">"
                                + "<select name=\"selType_5\">"
                                    + "<option selected=\"selected\" value=\"" + MISCols.MISCol_TreeParentName + "\">目录</option>"
                                    + "<option selected=\"selected\" value=\"" + (int)MISColType.MISCol_Float + "\">金额</option>"
                                + "</select>"
                            + "</td>"
                            + "<td class=\"delBtnCell\">"
                                + "<div style=\"display: none\" id=\"divDelBtn_5\" >"
                                + "</div>"
                            + "</td>"
                        + "</tr>"
                + "<tr style=\"background-color:White;border-top:dashed 1px silver;\">"
+ "<td style=\"height:1px;\" colspan=\"5\">"
+ "</td></tr>"
                        + "<tr class=\"infoTitleRowHead\">"
                            + "<td class=\"seqCell\">序号</td>"
                            + "<td class=\"fieldNamePreCellw8\">" + tbNamePre + "</td>"
                            + "<td class=\"nameCell\"><input type=\"text\" name=\"txtName_6\" value=\"创建人\" class=\"inputTxtw95p\" /></td>"
                            + "<td class=\"nameCell\">"
                                + "<select name=\"selType_6\">"
                                    + "<option selected=\"selected\" value=\"" + MISCols.MISCol_TreeParentName + "\">目录</option>"
                                    + "<option selected=\"selected\" value=\"" + (int)MISColType.SingleLineText + "\">单行文本(50)</option>"
                                + "</select>"
                            + "</td>"
                            + "<td class=\"delBtnCell\">"
                                + "<div style=\"display: none\" id=\"divDelBtn_6\" >"
                                + "</div>"
                            + "</td>"
                        + "</tr>"
                + "<tr style=\"background-color:White;border-top:dashed 1px silver;\">"
+ "<td style=\"height:1px;\" colspan=\"5\">"
+ "</td></tr>"
                        + "<tr class=\"infoTitleRowHead\">"
                            + "<td class=\"seqCell\">序号</td>"
                            + "<td class=\"fieldNamePreCellw8\">" + tbNamePre + "</td>"
                            + "<td class=\"nameCell\"><input type=\"text\" name=\"txtName_7\" value=\"状态\" class=\"inputTxtw95p\" /></td>"
                            + "<td class=\"nameCell\">"
                                + "<select name=\"selType_7\">"
                                    + "<option selected=\"selected\" value=\"" + MISCols.MISCol_TreeParentName + "\">目录</option>"
                                    + "<option selected=\"selected\" value=\"" + (int)MISColType.Enum + "\">枚举型</option>"
                                + "</select>"
                            + "</td>"
                            + "<td class=\"delBtnCell\">"
                                + "<div style=\"display: none\" id=\"divDelBtn_7\" >"
                                + "</div>"
                            + "</td>"
                        + "</tr>"
                + "<tr style=\"background-color:White;border-top:dashed 1px silver;\">"
+ "<td style=\"height:1px;\" colspan=\"5\">"
+ "</td></tr>";
            }

        }
    }

    /// <summary>
    /// Validates the posted rows, creates the business app and, in invoice mode, adds its preset
    /// structure. Each failed check writes lbErr and returns before anything is created.
    /// </summary>
    protected void lnkbtnSave_Click(object sender, EventArgs e)
    {
        // Cleared first so an error from an earlier postback does not remain after this one.
        lbErr.Text = "";

        // tbName is URL-decoded only where it is passed on, at CreateBizApp and in the callback
        // script.
        string tbName = txtBizName.Text;
        //检查名称是否重复
        for (int i = 0; i < colListCount; i++)
        {
            // Every ordered pair of rows below colListCount is compared, so n rows cost n·(n−1)
            // comparisons, and the first clash found stops the save. Fields at or above
            // colListCount are ignored, whatever else the form carries.
            string colName = System.Web.HttpUtility.UrlDecode(Request.Form["txtName_" + i]);
            for (int j = 0; j < colListCount; j++)
            {
                if (i == j) continue;
                if (System.Web.HttpUtility.UrlDecode(Request.Form["txtName_" + j]) == colName)
                {
                    // The clashing name is HTML-encoded because it is shown in the label.
                    lbErr.Text = "名称[" + HttpUtility.HtmlEncode(colName) + "]重复，请更改。";
                    return;
                }
            }
        }

        //检查字段名是否重复
        for (int i = 0; i < colListCount; i++)
        {
            string colName = System.Web.HttpUtility.UrlDecode(Request.Form["txtName_" + i]);
            // "ID" and "Title" are mapped to "imID" and "imTitle" before comparing, so names that
            // differ as typed can still clash. For example, "ID" and "imID" pass the check above,
            // but both become "imID" here.
            colName = colName == "ID" || colName == "Title" ? "im" + colName : colName;
            for (int j = 0; j < colListCount; j++)
            {
                if (i == j) continue;
                string colName2 = System.Web.HttpUtility.UrlDecode(Request.Form["txtName_" + j]);
                colName2 = colName2 == "ID" || colName2 == "Title" ? "im" + colName2 : colName2;
                if (colName2 == colName)
                {
                    lbErr.Text = "字段名[" + colName + "]重复，请更改。";
                    return;
                }
            }
        }

        //检查第一行及第二行是否合法
        string firstType = Request.Form["selType_0"]  ;
        // Row 0's posted type must equal the tree-parent enum value as a decimal string; on the
        // default layout that value comes from the hidden selType_0 field.
        if (firstType != ((int)MISColType.MISCol_TreeParentName).ToString())
        {
            lbErr.Text = "第一行的类型必须是[目录]，请更改。";
            return;
        }
        string secondType = Request.Form["selType_1"];
        // Row 1 must be SingleLineText and named exactly "名称"; unlike the checks above, this name
        // is compared without URL decoding.
        if (secondType != ((int)MISColType.SingleLineText).ToString() || Request.Form["txtName_1"]!="名称")
        {
            lbErr.Text = "第二行的类型必须是[单行型且字段名为名称]，请更改。";
            return;
        }


        // A missing or non-User session value gives null here, and that null is passed on to
        // MISInterface.
        var currUser = Session["currUser"] as User;
        // The whole posted form goes along with both decoded names, and a null return means
        // creation failed.
        var category = MISInterface.CreateBizApp(HttpUtility.UrlDecode(tbName), HttpUtility.UrlDecode(txtBizCNName.Text), currUser, Request.Form);
        if (category != null)
        {
            // Invoice mode is keyed on a posted "mode" field, not on the query string that chose
            // the layout at load time.
            if (Request.Form["mode"] == "fp")
            {
                // The returned category's ID serves as the app ID for everything created below.
                var appId = category.ID;
                // 科目名   凭证编号   科目序号   摘要   金额 创建人 状态
                var catNames = new string[] { "待审批","执行中","已批准","已驳回" };
                // colNames and colTypes are parallel arrays: entry i of one names the column that
                // entry i of the other types, so both must keep 16 entries in the same order.
                var colNames = new string[] { "科目名", "凭证编号", "科目序号", "摘要", "金额", "创建人", "状态", "亿", "千万", "百万", "十万", "万", "千", "百", "十", "元" };
                var colTypes = new int[] { 1, 1, 1, 1, 3, 1, -1, 3, 3, 3, 3, 3, 3, 3, 3, 3 };
                var stateCatId = 0;
                // Each pass creates a sub-category of the app named after the column, then a
                // column with the same name and the paired type in that sub-category's path.
                for (int i = 0; i < 16; i++)
                {
                    var caty = MISInterface.CreateBizCat(appId, colNames[i], currUser);
                    // Index 6 is "状态"; its category ID is kept so the status values below can be
                    // attached to it, and reordering colNames would attach them to another column.
                    if (i == 6) stateCatId = caty.ID;
                    MISCol col = new MISCol();
                    col.AppID = appId;
                    col.CatPath = caty.Path;
                    col.Name = colNames[i];
                    col.Type = colTypes[i];
                    MISInterface.CreateCol(col, currUser);
                }

                // Each of the four status names gets its own category under the app and is linked
                // to the "状态" category through CreateEnumCol.
                foreach (var catName in catNames)
                {
                    var caty = MISInterface.CreateBizCat(appId, catName, currUser);
                    MISInterface.CreateEnumCol(stateCatId, caty.ID, currUser);
                }

                // Last, a DataDetail column named "明细" goes on the app's own category path, with
                // SrcAppID pointing back at that same category.
                MISCol col2 = new MISCol();
                col2.AppID = appId;
                col2.CatPath = category.Path;
                col2.Name = "明细";
                col2.Type = (int)MISColType.DataDetail;
                col2.SrcAppID = category.ID;
                MISInterface.CreateCol(col2, currUser);
            }

            // Both names are JavaScript-string-encoded before going inside the quoted arguments,
            // so quotes or backslashes in them can't end the string early.
            string script = @"<script>
dialogWin.returnFunc('" + HttpUtility.JavaScriptStringEncode(HttpUtility.UrlDecode(tbName)) + "','" + HttpUtility.JavaScriptStringEncode(HttpUtility.UrlDecode(txtBizCNName.Text)) + @"');
window.close();
</script>";
            // Registered under its own key, so it doesn't collide with other startup scripts of
            // this page type.
            ClientScript.RegisterStartupScript(this.GetType(), "createtb-cb", script);
        }
        else
        {
            // A null from CreateBizApp lands here with no further detail.
            lbErr.Text = "创建失败";
        }


    }
}

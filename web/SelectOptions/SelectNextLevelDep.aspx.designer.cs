using System;
using System.Drawing;
using System.Globalization;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public partial class SelectOptions_SelectNextLevelDep
{
    protected HtmlHead Head1;
    protected HtmlForm form1;
    protected Label lblDep;
    protected GridView CtrlGrid;
    protected GridView CtrlGridDepHaveSelect;
    protected Button btnOk;
    protected Button btnCancle;

    /// <summary>
    /// 模板
    /// </summary>
    private sealed class PageTemplate : ITemplate
    {
        private readonly Action<Control> build;

        public PageTemplate(Action<Control> build)
        {
            this.build = build;
        }

        public void InstantiateIn(Control container)
        {
            build(container);
        }
    }

    protected override void FrameworkInitialize()
    {
        base.FrameworkInitialize();
        BuildPageControls();
    }

    /// <summary>
    /// 页面布局
    /// </summary>
    private void BuildPageControls()
    {
        Controls.Add(new LiteralControl("\r\n\r\n<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">\r\n<html xmlns=\"http://www.w3.org/1999/xhtml\">\r\n"));

        Head1 = new HtmlHead("head");
        Head1.ID = "Head1";
        HtmlTitle title = new HtmlTitle();
        title.Text = "选择机构";
        Head1.Controls.Add(title);
        Head1.Controls.Add(new LiteralControl("\r\n    <base target=\"_self\" />\r\n    "));
        HtmlLink css = new HtmlLink();
        css.Href = "../Css/Main.css";
        css.Attributes["type"] = "text/css";
        css.Attributes["rel"] = "stylesheet";
        Head1.Controls.Add(css);
        Controls.Add(Head1);

        Controls.Add(new LiteralControl("\r\n<body scroll=\"no\">\r\n    "));

        form1 = new HtmlForm();
        form1.ID = "form1";
        form1.Controls.Add(new LiteralControl("\r\n    <div>\r\n    "));

        lblDep = new Label();
        lblDep.ID = "lblDep";
        lblDep.Text = "";
        lblDep.Font.Bold = true;
        form1.Controls.Add(lblDep);

        form1.Controls.Add(new LiteralControl("\r\n        <br />\r\n        <div style=\"height:400px;overflow:auto; text-align:center;\" align=\"center\">\r\n          "));
        form1.Controls.Add(BuildCtrlGrid());
        form1.Controls.Add(new LiteralControl("\r\n    </div>\r\n    <div style=\"height:180px;overflow:auto;text-align:center;\">\r\n            <strong>\r\n            已选择机构：\r\n             </strong>\r\n                <br />\r\n            "));
        form1.Controls.Add(BuildCtrlGridDepHaveSelect());
        form1.Controls.Add(new LiteralControl("\r\n            </div>\r\n            <div style=\"height:40px;\">\r\n            "));

        btnOk = new Button();
        btnOk.ID = "btnOk";
        btnOk.Text = "确\u3000定";
        btnOk.CssClass = "ButtonCss";
        btnOk.TabIndex = 3;
        btnOk.Click += new EventHandler(btnOk_Click);
        form1.Controls.Add(btnOk);

        form1.Controls.Add(new LiteralControl("&nbsp;\r\n            "));

        btnCancle = new Button();
        btnCancle.ID = "btnCancle";
        btnCancle.Text = "取\u3000消";
        btnCancle.CssClass = "ButtonCss";
        btnCancle.TabIndex = 4;
        btnCancle.Click += new EventHandler(btnCancle_Click);
        form1.Controls.Add(btnCancle);

        form1.Controls.Add(new LiteralControl(" \r\n            </div>\r\n      </div>\r\n    "));

        Controls.Add(form1);
        Controls.Add(new LiteralControl("\r\n</body>\r\n</html>\r\n"));
    }

    private GridView BuildCtrlGrid()
    {
        CtrlGrid = new GridView();
        CtrlGrid.ID = "CtrlGrid";
        CtrlGrid.EmptyDataTemplate = new PageTemplate(container =>
            container.Controls.Add(new LiteralControl("\r\n                    <span style=\"color: #ff3333\">暂无机构 </span>\r\n                ")));
        ApplyGridStyle(CtrlGrid);
        CtrlGrid.DataKeyNames = new string[] { "OID" };

        TemplateField selectField = new TemplateField();
        selectField.HeaderText = "选择机构";
        selectField.ItemTemplate = new PageTemplate(container =>
        {
            container.Controls.Add(new LiteralControl("\r\n                        <div align=\"left\">\r\n                            "));
            CheckBox chkDepName = new CheckBox();
            chkDepName.ID = "chkDepName";
            chkDepName.AutoPostBack = true;
            chkDepName.DataBinding += new EventHandler(chkDepName_DataBinding);
            chkDepName.CheckedChanged += new EventHandler(chkDepName_CheckedChanged);
            container.Controls.Add(chkDepName);
            container.Controls.Add(new LiteralControl("\r\n                         </div>\r\n                        "));
        });
        CtrlGrid.Columns.Add(selectField);

        TemplateField leaderField = new TemplateField();
        leaderField.HeaderText = "机构负责人";
        leaderField.ItemTemplate = new PageTemplate(container =>
        {
            Literal litLeader = new Literal();
            litLeader.DataBinding += new EventHandler(litLeader_DataBinding);
            container.Controls.Add(litLeader);
        });
        CtrlGrid.Columns.Add(leaderField);

        TemplateField transField = new TemplateField();
        transField.HeaderText = "协作业务接收人";
        transField.ItemTemplate = new PageTemplate(container =>
        {
            Literal litTrans = new Literal();
            litTrans.DataBinding += new EventHandler(litTrans_DataBinding);
            container.Controls.Add(litTrans);
        });
        CtrlGrid.Columns.Add(transField);

        CtrlGrid.RowDataBound += new GridViewRowEventHandler(CtrlGrid_RowDataBound);
        return CtrlGrid;
    }

    private GridView BuildCtrlGridDepHaveSelect()
    {
        CtrlGridDepHaveSelect = new GridView();
        CtrlGridDepHaveSelect.ID = "CtrlGridDepHaveSelect";
        CtrlGridDepHaveSelect.EmptyDataTemplate = new PageTemplate(container =>
            container.Controls.Add(new LiteralControl("\r\n                    <span style=\"color: #ff3333\">尚未选择</span>\r\n                ")));
        CtrlGridDepHaveSelect.CssClass = "margin-5";
        ApplyGridStyle(CtrlGridDepHaveSelect);
        CtrlGridDepHaveSelect.DataKeyNames = new string[] { "SelectOptionsValue" };

        BoundField showField = new BoundField();
        showField.HeaderText = "已选机构";
        showField.DataField = "SelectOptionsShow";
        CtrlGridDepHaveSelect.Columns.Add(showField);

        CommandField deleteField = new CommandField();
        deleteField.ShowDeleteButton = true;
        deleteField.DeleteText = "取消";
        CtrlGridDepHaveSelect.Columns.Add(deleteField);

        CtrlGridDepHaveSelect.RowDeleting += new GridViewDeleteEventHandler(CtrlGridDepHaveSelect_RowDeleting);
        return CtrlGridDepHaveSelect;
    }

    private static void ApplyGridStyle(GridView grid)
    {
        grid.Width = Unit.Percentage(98);
        grid.AllowSorting = true;
        grid.CellSpacing = 1;
        grid.CellPadding = 3;
        grid.BorderWidth = Unit.Pixel(0);
        grid.BackColor = Color.FromArgb(103, 171, 230);
        grid.AutoGenerateColumns = false;

        grid.AlternatingRowStyle.BackColor = Color.FromArgb(235, 243, 255);
        grid.AlternatingRowStyle.Wrap = true;

        grid.FooterStyle.BackColor = Color.FromArgb(153, 204, 204);
        grid.FooterStyle.Font.Bold = false;
        grid.FooterStyle.ForeColor = Color.FromArgb(0, 51, 153);

        grid.RowStyle.BackColor = Color.White;
        grid.RowStyle.ForeColor = Color.FromArgb(0, 51, 153);
        grid.RowStyle.HorizontalAlign = HorizontalAlign.Center;

        grid.PagerStyle.BackColor = Color.FromArgb(235, 243, 255);
        grid.PagerStyle.BorderColor = Color.White;
        grid.PagerStyle.ForeColor = Color.FromArgb(0, 51, 153);

        grid.HeaderStyle.BackColor = Color.FromArgb(84, 145, 218);
        grid.HeaderStyle.Font.Bold = true;
        grid.HeaderStyle.ForeColor = Color.White;
        grid.HeaderStyle.HorizontalAlign = HorizontalAlign.Center;
        grid.HeaderStyle.Font.Size = FontUnit.Point(9);

        grid.EmptyDataRowStyle.HorizontalAlign = HorizontalAlign.Center;
        grid.EmptyDataRowStyle.VerticalAlign = VerticalAlign.Middle;
    }

    private void chkDepName_DataBinding(object sender, EventArgs e)
    {
        CheckBox chk = (CheckBox)sender;
        object item = ((IDataItemContainer)chk.NamingContainer).DataItem;
        chk.Text = Convert.ToString(DataBinder.Eval(item, "ShortName"), CultureInfo.CurrentCulture);
        chk.Enabled = GetReLeaderUserName(long.Parse(DataBinder.Eval(item, "OID").ToString())) != "";
    }

    private void litLeader_DataBinding(object sender, EventArgs e)
    {
        Literal lit = (Literal)sender;
        object item = ((IDataItemContainer)lit.NamingContainer).DataItem;
        lit.Text = Convert.ToString(GetReLeaderUserName(long.Parse(DataBinder.Eval(item, "OID").ToString())), CultureInfo.CurrentCulture);
    }

    private void litTrans_DataBinding(object sender, EventArgs e)
    {
        Literal lit = (Literal)sender;
        object item = ((IDataItemContainer)lit.NamingContainer).DataItem;
        lit.Text = Convert.ToString(GetReTransUserName(long.Parse(DataBinder.Eval(item, "OID").ToString())), CultureInfo.CurrentCulture);
    }
}

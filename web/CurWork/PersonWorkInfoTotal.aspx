<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="PersonWorkInfoTotal.aspx.cs" Inherits="CurWork_PersonWorkInfoTotal" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>个人业务统计</title>
    <script type="text/javascript" src="../Js/CurWork/wkcomm.js"></script>
    <script type="text/javascript" src="../Js/CurWork/wkprocs.js"></script>
</head>
<body scroll="auto">
    <form id="form1" runat="server">
    <table>
        <tr class="TableRow">
            <td>
                <asp:RadioButton ID="radByMonth" runat="server" GroupName="datetype" Text="按月" Checked="True" />
                <asp:RadioButton ID="radByYear" runat="server" GroupName="datetype" Text="按年" />
                <asp:RadioButton ID="radBYUser" runat="server" GroupName="datetype" Text="按时间段" />
                <asp:DropDownList ID="drpYear" runat="server" /><asp:DropDownList ID="drpmonth" runat="server" />
                从<asp:TextBox ID="txtStartDate" runat="server" Width="80px" CssClass="TEXT" onclick="ShowDateControl(this);" />
                至<asp:TextBox ID="txtEndDate" runat="server" Width="80px" CssClass="TEXT" onclick="ShowDateControl(this);" />
                <asp:Button ID="btnSearch" runat="server" CssClass="ButtonCss" Text="统　计" OnClick="btnSearch_Click" />
            </td>
        </tr>
        <tr class="TableRow">
            <td>
                业务合计：<asp:HyperLink ID="hyTotal" runat="server" />
                <asp:HyperLink ID="hyTotalDelay" runat="server" CssClass="red" ToolTip="超时业务" />
            </td>
        </tr>
        <tr class="TableRow">
            <td>
                <asp:Label ID="lblUserName" runat="server" />
                &nbsp;主题：<asp:TextBox ID="txtName" runat="server" CssClass="TEXT" />
                <asp:Button ID="btnQuery" runat="server" CssClass="ButtonCss" Text="搜　索" OnClick="btnQuery_Click" />
            </td>
        </tr>
    </table>
    <asp:GridView ID="CtrlGrid" runat="server" CssClass="GvBody" Width="98%" CellSpacing="1" CellPadding="3" BorderWidth="0px"
        AutoGenerateColumns="False" PageSize="15" OnRowDataBound="CtrlGrid_RowDataBound">
        <RowStyle CssClass="GVRow" HorizontalAlign="Center" VerticalAlign="Middle" Height="20px" />
        <AlternatingRowStyle CssClass="GVAlertRow" Wrap="True" />
        <HeaderStyle CssClass="GVHeader" HorizontalAlign="Center" Height="20px" />
        <EmptyDataTemplate>
            <span class="GVEmptyTemplate">无业务</span>
        </EmptyDataTemplate>
        <Columns>
            <asp:TemplateField HeaderText="工作主题">
                <ItemStyle HorizontalAlign="Left" Width="40%" Wrap="False" />
                <ItemTemplate><asp:HyperLink ID="hySubject" runat="server" /></ItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="发起人">
                <ItemTemplate><%# Convert.ToString(Eval("CreatUserName")) %></ItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="发起时间">
                <ItemTemplate><%# Convert.ToString(Eval("STARTTIME", "{0:yy-MM-dd HH:mm}")) %></ItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="所属分类">
                <ItemTemplate><%# Convert.ToString(Eval("DepCatalogName")) %></ItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="状态">
                <ItemTemplate><asp:HyperLink ID="hlState" runat="server" /></ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    <div class="pager">
        <asp:Label ID="lblPageNavigate" runat="server" Text="第0页 / 共0页" Width="240px" />
        <asp:ImageButton ID="btnFirstPage" runat="server" CommandArgument="first" align="absmiddle" ImageUrl="~/Images/pager/frist.gif" OnClick="btnPageButton_Click" />&nbsp;
        <asp:ImageButton ID="btnPriorPage" runat="server" CommandArgument="previous" align="absmiddle" ImageUrl="~/Images/pager/pageup.gif" OnClick="btnPageButton_Click" />&nbsp;
        <asp:ImageButton ID="btnNextPage" runat="server" CommandArgument="next" align="absmiddle" ImageUrl="~/Images/pager/pagedown.gif" OnClick="btnPageButton_Click" />&nbsp;
        <asp:ImageButton ID="btnLastPage" runat="server" CommandArgument="last" align="absmiddle" ImageUrl="~/Images/pager/end.gif" OnClick="btnPageButton_Click" />&nbsp;跳转到第
        <input id="txtGoToPage" runat="server" type="text" class="TEXT" style="width: 20px" onkeypress="onlynumber()" />&nbsp;页&nbsp;
        <asp:ImageButton ID="btnGotoPage" runat="server" CommandArgument="Goto" align="absmiddle" ImageUrl="~/Images/pager/submit.gif" OnClick="btnPageButton_Click" />
    </div>
    <script type="text/javascript">LoadCss("../", "Main.css");</script>
    </form>
</body>
</html>

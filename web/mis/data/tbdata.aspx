<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="tbdata.aspx.cs" Inherits="mis_data_tbdata" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title><%= pageTitle %></title>
    <link href="../../Css/grid.css" type="text/css" rel="stylesheet" />
    <link href="../mis.css" type="text/css" rel="stylesheet" />
    <script src="../mis.js" type="text/javascript"></script>
</head>
<body>
    <form id="form1" runat="server">
        <input type="hidden" id="fieldArg" name="fieldArg" />
        <input type="hidden" id="fieldCmd" name="fieldCmd" />
        <asp:TextBox ID="txtSearchDTFrom" runat="server" />
        <asp:DropDownList ID="ddlStartTimeHH" runat="server" />
        <asp:DropDownList ID="ddlStartTimeMM" runat="server" />
        <asp:TextBox ID="txtSearchDTTo" runat="server" />
        <asp:DropDownList ID="ddlEndTimeHH" runat="server" />
        <asp:DropDownList ID="ddlEndTimeMM" runat="server" />
        <asp:TextBox ID="txtSearchText" runat="server" />
        <asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" />
        <asp:LinkButton ID="lnkbtnAdd" runat="server" Text="添加" OnClick="lnkbtnAdd_Click" />
        <asp:LinkButton ID="lnkbtnExport" runat="server" Text="导出" />
        <asp:LinkButton ID="lnkbtnImport" runat="server" Text="导入" OnClick="lnkbtnImport_Click" />
        <asp:LinkButton ID="lnkbtnDelAll" runat="server" Text="删除全部" OnClick="lnkbtnDelAll_Click" />
        <asp:Label ID="lbPageTip" runat="server" />
        <asp:TextBox ID="txtPageSize" runat="server" />
        <asp:ImageButton ID="imgbtnFirstPage" runat="server" ImageUrl="~/Images/pager/frist.gif" OnClick="btnPageButton_Click" />
        <asp:ImageButton ID="imgbtnPriorPage" runat="server" ImageUrl="~/Images/pager/pageup.gif" OnClick="btnPageButton_Click" />
        <asp:ImageButton ID="imgbtnNextPage" runat="server" ImageUrl="~/Images/pager/pagedown.gif" OnClick="btnPageButton_Click" />
        <asp:ImageButton ID="imgbtnLastPage" runat="server" ImageUrl="~/Images/pager/end.gif" OnClick="btnPageButton_Click" />
        <asp:TextBox ID="txtGoToPage" runat="server" />
        <asp:ImageButton ID="imgbtnGotoPage" runat="server" ImageUrl="~/Images/pager/submit.gif" OnClick="btnPageButton_Click" />
        <%= dsHtmlString %>
    </form>
</body>
</html>

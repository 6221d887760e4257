<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="datalst.aspx.cs" Inherits="custbizdata_datalst" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>数据</title>
    <link href="../Css/grid.css" type="text/css" rel="stylesheet" />
</head>
<body>
    <form id="form1" runat="server">
        <asp:Label ID="lbPageTip" runat="server" />
        每页 <asp:TextBox ID="txtPageSize" runat="server" Width="40px" />
        <asp:ImageButton ID="imgbtnFirstPage" runat="server" ImageUrl="~/Images/pager/frist.gif" CommandArgument="first" OnClick="btnPageButton_Click" />
        <asp:ImageButton ID="imgbtnPriorPage" runat="server" ImageUrl="~/Images/pager/pageup.gif" CommandArgument="previous" OnClick="btnPageButton_Click" />
        <asp:ImageButton ID="imgbtnNextPage" runat="server" ImageUrl="~/Images/pager/pagedown.gif" CommandArgument="next" OnClick="btnPageButton_Click" />
        <asp:ImageButton ID="imgbtnLastPage" runat="server" ImageUrl="~/Images/pager/end.gif" CommandArgument="last" OnClick="btnPageButton_Click" />
        <asp:TextBox ID="txtGoToPage" runat="server" Width="40px" />
        <asp:ImageButton ID="imgbtnGotoPage" runat="server" ImageUrl="~/Images/pager/submit.gif" CommandArgument="goto" OnClick="btnPageButton_Click" />
        <%= dsHtmlString %>
    </form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="selallrefcolsval.aspx.cs" Inherits="common_selallrefcolsval" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <base target="_self" />
    <title>选取数据</title>
    <link href="../css/grid.css" type="text/css" rel="stylesheet" />
</head>
<body>
    <form id="form1" runat="server">
    <div style="height: 20px; width: 100%; font-size: 9pt; padding-left: 5px; padding-top: 5px; padding-right: 5px;">
        从【<%= reftbcnname %>】选取数据(点击<b>选择</b>链接或双击数据行进行选取)&nbsp;<asp:Button ID="btnShowAll" runat="server" CssClass="btn" Text="全部列出" OnClick="btnShowAll_Click" />
    </div>
    <div style="padding: 5px;">
        <%= dsHtmlString %>
    </div>
    <div style="padding: 5px;">
        <asp:Label ID="lbPageTip" runat="server" Text="第0页 / 共0页"></asp:Label>
        <asp:ImageButton ID="imgbtnFirstPage" runat="server" CommandArgument="first" align="absmiddle" ImageUrl="~/Images/pager/frist.gif" OnClick="btnPageButton_Click" />
        <asp:ImageButton ID="imgbtnPriorPage" runat="server" CommandArgument="previous" align="absmiddle" ImageUrl="~/Images/pager/pageup.gif" OnClick="btnPageButton_Click" />
        <asp:ImageButton ID="imgbtnNextPage" runat="server" CommandArgument="next" align="absmiddle" ImageUrl="~/Images/pager/pagedown.gif" OnClick="btnPageButton_Click" />
        <asp:ImageButton ID="imgbtnLastPage" runat="server" CommandArgument="last" align="absmiddle" ImageUrl="~/Images/pager/end.gif" OnClick="btnPageButton_Click" />
        &nbsp;跳到第<asp:TextBox ID="txtGoToPage" runat="server" CssClass="inputbox" Width="30px"></asp:TextBox>页<asp:ImageButton ID="imgbtnGotoPage" runat="server" CommandArgument="goto" align="absmiddle" ImageUrl="~/Images/pager/submit.gif" OnClick="btnPageButton_Click" />
    </div>
    </form>
</body>
</html>

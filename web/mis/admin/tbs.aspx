<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="tbs.aspx.cs" Inherits="mis_admin_tbs" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>mis_admin_tbs</title>
</head>
<body>
    <form id="form1" runat="server">
        <input type="hidden" id="fieldArg" name="fieldArg" />
        <input type="hidden" id="fieldCmd" name="fieldCmd" />
        <input type="hidden" id="modxbizname" name="modxbizname" />
        <input type="hidden" id="modxbiztype" name="modxbiztype" />
        <asp:Button ID="btnAdd" runat="server" Text="添加目录" />
        <asp:Button ID="btnEdit" runat="server" Text="修改目录" />
        <asp:Button ID="btnMove" runat="server" Text="移动" />
        <asp:Button ID="btnDel" runat="server" Text="删除目录" OnClick="btnDel_Click" />
        <asp:Button ID="btnOrder" runat="server" Text="排序" />
        <asp:Button ID="btnRight" runat="server" Text="权限" />
        <asp:Button ID="btnMsg" runat="server" Text="邮件提醒" />
        <asp:Button ID="btnCreateTable" runat="server" Text="新建数据表" OnClick="btnCreateTable_Click" />
        <asp:Button ID="btnAddTable" runat="server" Text="添加数据表" OnClick="btnAddTable_Click" />
        <%= dsHtmlString %>
    </form>
</body>
</html>

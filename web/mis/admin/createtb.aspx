<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="createtb.aspx.cs" Inherits="mis_admin_createtb" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title><%= pageTitle %></title>
</head>
<body>
    <form id="form1" runat="server">
        <input type="hidden" id="fieldArg" name="fieldArg" />
        <input type="hidden" id="fieldCmd" name="fieldCmd" />
        <input type="hidden" id="modcolname" name="modcolname" />
        <asp:TextBox ID="txtBizName" runat="server" />
        <asp:TextBox ID="txtBizCNName" runat="server" />
        <asp:LinkButton ID="lnkbtnSave" runat="server" Text="保存" OnClick="lnkbtnSave_Click" />
        <asp:LinkButton ID="lnkbtnClose" runat="server" Text="关闭" />
        <%= dsHtmlString %>
    </form>
</body>
</html>

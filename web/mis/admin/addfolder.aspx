<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="addfolder.aspx.cs" Inherits="mis_admin_addfolder" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title><%= pageTitle %></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:TextBox ID="txtName" runat="server" />
        <asp:Button ID="btnOK" runat="server" Text="确定" OnClick="btnOK_Click" />
    </form>
</body>
</html>

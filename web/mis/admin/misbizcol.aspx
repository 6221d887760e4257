<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="misbizcol.aspx.cs" Inherits="mis_admin_misbizcol" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>mis_admin_misbizcol</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:DropDownList ID="ddlMisCol" runat="server" />
        <asp:DropDownList ID="ddlBizCol" runat="server" />
        <asp:Button ID="btnOK" runat="server" Text="确定" OnClick="btnOK_Click" />
    </form>
</body>
</html>

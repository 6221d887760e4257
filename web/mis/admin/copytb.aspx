<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="copytb.aspx.cs" Inherits="mis_admin_copytb" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>mis_admin_copytb</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:HiddenField ID="hdtxtCatOID" runat="server" />
        <asp:HiddenField ID="hdtxtCatPath" runat="server" />
        <asp:Label ID="lbCopyTb" runat="server" />
        <asp:TextBox ID="txtNewTbName" runat="server" />
        <asp:TextBox ID="txtToCatPath" runat="server" />
        <asp:Button ID="btnSelCat" runat="server" Text="选择目录" OnClick="btnSelCat_Click" />
        <asp:Button ID="btnOK" runat="server" Text="确定" OnClick="btnOK_Click" />
        <asp:Label ID="lbErr" runat="server" />
    </form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="DepSelect.aspx.cs" Inherits="UserControl_DepSelect" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>选择机构</title>
    <base target="_self" />
    <link href="../../CSS/Tree.css" type="text/css" rel="stylesheet" />
</head>
<body>
    <form id="form1" runat="server">
        <asp:TreeView ID="CtrlTree" runat="server" ShowLines="True">
            <SelectedNodeStyle CssClass="TreeSelect" Font-Bold="True" />
        </asp:TreeView>
        <asp:Button ID="btnOK" runat="server" CssClass="ButtonCss" Text="确　定" OnClick="btnOK_Click" />
    </form>
</body>
</html>

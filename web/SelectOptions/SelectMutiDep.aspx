<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SelectMutiDep.aspx.cs" Inherits="SelectOptions_SelectMutiDep" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>多部门选择页</title>
    <link href="../Css/Main.css" type="text/css" rel="stylesheet" />
</head>
<body>
    <form id="form1" runat="server">
        <asp:ListBox ID="LBox_Selected" runat="server" CssClass="InputCSS" Width="100%" Height="156px"></asp:ListBox>
        <asp:Label ID="Lab_Tip" runat="server" ForeColor="Maroon"></asp:Label>
        <asp:Button ID="BtnCancleSession" runat="server" CssClass="ButtonCss" Text="清 空" OnClick="BtnCancleSession_Click" />
    </form>
</body>
</html>

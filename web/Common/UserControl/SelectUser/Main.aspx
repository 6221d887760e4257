<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Main.aspx.cs" Inherits="UserControl_SelectUser_Main" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml" >
<head id="Head1" runat="server">
    <title>【控制台】</title>
    <link href="../../../CSS/Main.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="PostList" runat="server">
    <table border ="0" cellpadding = "0" cellspacing = "0"><tr><td valign ="top" height = "500px;" align="left">
    <br />&nbsp;&nbsp;&nbsp;<asp:Button ID="btnShowAll" runat="server" Text="显示该机构下所有用户" CssClass="ButtonCss" OnClick="btnShowAll_Click" /><br />
        &nbsp;&nbsp;<asp:RadioButtonList ID="rbl" runat="server" DataTextField="Name" DataValueField="OID"></asp:RadioButtonList>
        </td></tr></table><br />
        <asp:Label ID="TipInfo" runat="server" Width="90%" ForeColor="Red"></asp:Label><br />
        <asp:Button ID="btnOk" runat="server" Text="确　定" CssClass="ButtonCss" OnClick="btnOk_Click" />&nbsp;
        <asp:Button ID="btnCancle" runat="server" Text="取　消" CssClass="ButtonCss" OnClientClick="javascript:window.close();" />
    </form>
</body>
</html>

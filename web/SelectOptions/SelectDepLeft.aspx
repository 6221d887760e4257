<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SelectDepLeft.aspx.cs" Inherits="SelectOptions_SelectDepLeft" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>左边功能列表</title>
    <link href="../Css/Left.css" type="text/css" rel="stylesheet" />
</head>
<body class="leftMenubg" scroll="no">
    <form id="form1" runat="server">
        <div>
            <asp:TextBox ID="txtFindValue" runat="server" Width="150px" CssClass="TEXT"></asp:TextBox><asp:ImageButton ID="btnFind" runat="server" ImageUrl="~/Images/s_seach.gif" ImageAlign="AbsMiddle" OnClick="btnFind_Click" />
        </div>
        <asp:TreeView ID="CtrlTree" runat="server" ShowLines="True" Width="90%">
            <SelectedNodeStyle CssClass="TreeSelect" Font-Bold="True" />
            <NodeStyle ImageUrl="~/Images/TreeTop/Cert.gif" />
        </asp:TreeView>
    </form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="createcol.aspx.cs" Inherits="mis_admin_createcol" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title><%= pageTitle %></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:TextBox ID="txtColName" runat="server" />
        <asp:TextBox ID="txtColCNName" runat="server" />
        <asp:DropDownList ID="ddlColType" runat="server" />
        <asp:TextBox ID="txtColSize" runat="server" />
        <asp:TextBox ID="txtColScale" runat="server" />
        <asp:CheckBox ID="chkNullable" runat="server" />
        <asp:TextBox ID="txtColDefVal" runat="server" />
        <asp:LinkButton ID="lnkbtnOK" runat="server" Text="确定" OnClick="lnkbtnOK_Click" />
        <asp:LinkButton ID="lnkbtnCancel" runat="server" Text="取消" />
    </form>
</body>
</html>

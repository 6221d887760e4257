<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="bizsrctb.aspx.cs" Inherits="mis_admin_bizsrctb" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title><%= pageTitle %></title>
</head>
<body>
    <form id="form1" runat="server">
        <input type="hidden" id="txtHideArg" name="txtHideArg" />
        <asp:DropDownList ID="ddlSrcColsForSrc" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlSrcColsForSrc_SelectedIndexChanged" />
        <asp:DropDownList ID="ddlThisCols" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlThisCols_SelectedIndexChanged" />
        <asp:DropDownList ID="ddlSrcColsForThis" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlSrcColsForThis_SelectedIndexChanged" />
        <asp:DropDownList ID="ddlBIZSRCTBNAME" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlBIZSRCTBNAME_SelectedIndexChanged" />
        <asp:TextBox ID="txtBIZSRCFILTER" runat="server" />
        <asp:DropDownList ID="ddlINSERTMODE" runat="server">
            <asp:ListItem Value="0" Text="始终插入" />
            <asp:ListItem Value="1" Text="始终更新" />
            <asp:ListItem Value="2" Text="有则更新无则插入" />
            <asp:ListItem Value="3" Text="先删除再插入" />
        </asp:DropDownList>
        <asp:TextBox ID="txtINSERTKEYEXP" runat="server" />
        <asp:Button ID="btnAdd" runat="server" Text="添加目录" OnClick="btnAdd_Click" />
        <asp:Button ID="btnRemove" runat="server" Text="移除" OnClick="btnRemove_Click" />
        <asp:Button ID="btnClear" runat="server" Text="清除" OnClick="btnClear_Click" />
        <asp:ListBox ID="listCtrl" runat="server" />
        <asp:Button ID="btnSave" runat="server" Text="保存" OnClick="btnSave_Click" />
    </form>
</body>
</html>

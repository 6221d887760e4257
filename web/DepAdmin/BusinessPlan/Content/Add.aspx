<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Add.aspx.cs" Inherits="BusinessPlan_Content_Add" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>添加业务</title>
    <link href="../../../Css/Main.css" type="text/css" rel="stylesheet" />
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="1" border="0">
            <tr><td colspan="2" align="left">添加业务：<%= HttpUtility.HtmlEncode(CodeName) %></td></tr>
            <tr><td align="right" style="width: 20%">业务编码:</td>
                <td align="left"><asp:TextBox ID="txtCode" runat="server" CssClass="TEXT" MaxLength="50" Width="150px"></asp:TextBox></td></tr>
            <tr class="altertd"><td align="right">业务名称:</td>
                <td align="left"><asp:TextBox ID="txtName" runat="server" CssClass="TEXT" MaxLength="100" Width="250px"></asp:TextBox></td></tr>
            <tr><td align="right">备注:</td>
                <td align="left"><asp:TextBox ID="txtMemo" runat="server" CssClass="TEXT" TextMode="MultiLine" Rows="4" Width="250px"></asp:TextBox></td></tr>
            <tr><td align="center" colspan="2">
                <asp:Button ID="btnUpdate" runat="server" Text="加入" CssClass="ButtonCss" OnClick="btnUpdate_Click" />&nbsp;
                <asp:Button ID="btnReturn" runat="server" Text="返回" CssClass="ButtonCss" OnClick="btnReturn_Click" /></td></tr>
            <tr class="altertd"><td align="right">操作提示:</td>
                <td align="left"><asp:Label ID="TipInfo" runat="server" ForeColor="Red"></asp:Label>&nbsp;</td></tr>
        </table>
    </form>
</body>
</html>

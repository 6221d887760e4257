<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Add.aspx.cs" Inherits="DepAdmin_FixWFManage_Add" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>添加固定流程</title>
    <link href="../../Css/Main.css" type="text/css" rel="stylesheet" />
</head>
<body>
    <form id="form1" runat="server">
        <input type="hidden" name="catoid" value="<%= HttpUtility.HtmlAttributeEncode(catoid) %>" />
        <input type="hidden" name="catname" value="<%= HttpUtility.HtmlAttributeEncode(catname) %>" />
        <table width="100%">
            <tr>
                <td class="PanelTitle4" colspan="2">添加固定流程：<%= HttpUtility.HtmlEncode(titlestr) %></td>
            </tr>
            <tr class="altertd">
                <td align="right" style="width: 20%">编码:</td>
                <td align="left"><asp:TextBox ID="txtCode" runat="server" CssClass="TEXT" MaxLength="30" Width="100px"></asp:TextBox></td>
            </tr>
            <tr class="altertdwhite">
                <td align="right" style="width: 20%">名称:</td>
                <td align="left"><asp:TextBox ID="txtName" runat="server" CssClass="TEXT" MaxLength="60" Width="200px"></asp:TextBox><span style="color: #ff3333"> *</span></td>
            </tr>
            <tr class="altertd">
                <td align="right" style="width: 20%"><asp:Label ID="lbImpLevel" runat="server"></asp:Label></td>
                <td align="left"><asp:DropDownList ID="ddlImpLevel" runat="server"></asp:DropDownList></td>
            </tr>
            <tr class="altertdwhite">
                <td align="right" style="width: 20%">备注:</td>
                <td align="left"><asp:TextBox ID="txtMemo" runat="server" CssClass="TEXT" MaxLength="200" Width="309px" Height="80px" TextMode="MultiLine"></asp:TextBox></td>
            </tr>
            <tr class="altertd">
                <td></td>
                <td align="left">
                    <asp:Button ID="btnUpdate" runat="server" Text="加入" CssClass="ButtonCss" OnClick="btnUpdate_Click" />
                    <asp:Button ID="btnReturn" runat="server" Text="返回" CssClass="ButtonCss" OnClick="btnReturn_Click" />
                </td>
            </tr>
            <tr class="altertd">
                <td align="right" style="width: 20%">操作提示:</td>
                <td align="left"><asp:Label ID="TipInfo" runat="server" ForeColor="Red"></asp:Label>&nbsp;</td>
            </tr>
        </table>
    </form>
</body>
</html>

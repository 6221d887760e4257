<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Add.aspx.cs" Inherits="DepAdmin_DEPTBUSINESSCATALOG_Add" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>无标题页</title>
    <link href="../../Css/Main.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript" src="main.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <table>
            <tr class="altertdwhite">
                <td align="right" style="width: 20%">
                    上级分类:</td>
                <td align="left" width="80%">
                    <%= CodeName %></td>
            </tr>
            <tr class="altertdwhite">
                <td align="right" style="width: 20%">
                    分类编码:</td>
                <td align="left" width="80%">
                    <asp:TextBox ID="txtCode" runat="server" CssClass="TEXT" MaxLength="30" ReadOnly="False"
                        ToolTip="文本，长度30字符" Width="100px"></asp:TextBox></td>
            </tr>
            <tr class="altertdwhite">
                <td align="right" style="width: 20%">
                    分类名称:</td>
                <td align="left" width="80%">
                    <asp:TextBox ID="txtName" runat="server" CssClass="TEXT" MaxLength="60" ReadOnly="False"
                        ToolTip="文本，长度60字符" Width="200px"></asp:TextBox></td>
            </tr>
            <tr class="altertdwhite">
                <td align="right" style="width: 20%">
                    说明:</td>
                <td align="left" width="80%">
                    <asp:TextBox ID="txtMemo" runat="server" CssClass="TEXT" MaxLength="200" ReadOnly="False"
                        ToolTip="文本，长度200字符" Width="309px" Height="53px" TextMode="MultiLine"></asp:TextBox></td>
            </tr>
            <tr class="altertdwhite">
                <td align="center" colspan="2">
                    <asp:Button ID="btnUpdate" runat="server" Text="加入" CssClass="ButtonCss" OnClientClick="javascript:return CheckData()"
                        Height="22px" Width="60px" OnClick="btnUpdate_Click" />&nbsp;
                    <asp:Button ID="btnReturn" runat="server" Text="返回" CssClass="ButtonCss" Height="22px"
                        Width="60px" OnClick="btnReturn_Click" /></td>
            </tr>
            <tr class="altertdwhite">
                <td align="right" style="width: 20%">
                    操作提示:</td>
                <td align="left" width="80%">
                    <asp:Label ID="TipInfo" runat="server" Width="80%" ForeColor="Red"></asp:Label>&nbsp;</td>
            </tr>
        </table>
    </form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Add.aspx.cs" Inherits="BusinessPlan_Catalog_Add" ValidateRequest="true" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>无标题页</title>
    <link href="../../../Css/Main.css" type="text/css" rel="stylesheet" />
    <script language="javascript" type="text/javascript">
        function CheckData() {
            var code = document.getElementById("txtCode");
            var name = document.getElementById("txtName");
            if (code.value.replace(/\s/g, "") == "") {
                alert("请输入分类编码！");
                code.focus();
                return false;
            }
            if (name.value.replace(/\s/g, "") == "") {
                alert("请输入分类名称！");
                name.focus();
                return false;
            }
            return true;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" cellpadding="0" cellspacing="1" border="0">
            <tr>
                <td colspan="2" align="left">
                    添加分类：<%= CodeName %></td>
            </tr>
            <tr>
                <td align="right" style="width: 20%">
                    分类编码:</td>
                <td align="left" width="80%">
                    <asp:TextBox ID="txtCode" runat="server" CssClass="TEXT" MaxLength="30" ReadOnly="false"
                        ToolTip="文本，长度30字符" Width="100px"></asp:TextBox></td>
            </tr>
            <tr class="altertd">
                <td align="right" style="width: 20%">
                    分类名称:</td>
                <td align="left" width="80%">
                    <asp:TextBox ID="txtName" runat="server" CssClass="TEXT" MaxLength="60" ReadOnly="false"
                        ToolTip="文本，长度60字符" Width="200px"></asp:TextBox></td>
            </tr>
            <tr>
                <td align="center" colspan="2">
                    <asp:Button ID="btnUpdate" runat="server" Text="加入" CssClass="ButtonCss" OnClientClick="javascript:return CheckData()"
                        Height="22px" Width="60px" OnClick="btnUpdate_Click" />&nbsp;
                    <asp:Button ID="btnReturn" runat="server" Text="返回" CssClass="ButtonCss" Height="22px"
                        Width="60px" OnClick="btnReturn_Click" /></td>
            </tr>
            <tr class="altertd">
                <td align="right" style="width: 20%">
                    操作提示:</td>
                <td align="left" width="80%">
                    <asp:Label ID="TipInfo" runat="server" Width="80%" ForeColor="Red"></asp:Label>&nbsp;</td>
            </tr>
        </table>
    </form>
</body>
</html>

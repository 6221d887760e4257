<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="BasicPostEdit.aspx.cs" Inherits="BasicPost_BasicPostEdit" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>编辑基础岗位</title>
    <link href="../../CSS/Main.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript">
        function CheckData() {
            var name = document.getElementById("txtName");
            if (name.value.replace(/^\s+|\s+$/g, "") == "") {
                alert("请输入岗位名称");
                name.focus();
                return false;
            }
            return true;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" border="0" cellpadding="0" cellspacing="0">
            <tr>
                <td>
                    <table width="100%" border="0" cellpadding="2" cellspacing="1">
                        <tr>
                            <td colspan="2"><%= Server.HtmlEncode(basicPostName) %></td>
                        </tr>
                        <tr>
                            <td>岗位名称：</td>
                            <td>
                                <asp:TextBox ID="txtName" runat="server" CssClass="TEXT" MaxLength="60" ReadOnly="false" ToolTip="文本，长度60字符" Width="200px"></asp:TextBox>
                            </td>
                        </tr>
                        <tr>
                            <td>级别：</td>
                            <td>
                                <asp:DropDownList ID="drpLevelNo" runat="server"></asp:DropDownList>&nbsp;&nbsp;&nbsp;
                                <asp:CheckBox ID="chkIsParty" runat="server" Text="是否党政岗位" />
                            </td>
                        </tr>
                        <tr>
                            <td>备注：</td>
                            <td>
                                <asp:TextBox ID="txtMemo" runat="server" CssClass="textarea" MaxLength="200" ReadOnly="false" ToolTip="文本，长度200字符" Width="400px" TextMode="MultiLine"></asp:TextBox>
                            </td>
                        </tr>
                        <tr>
                            <td colspan="2">
                                <asp:Button ID="btnUpdate" runat="server" Text="更新" CssClass="ButtonCss" OnClientClick="javascript:return CheckData()" Height="22px" Width="60px" OnClick="btnUpdate_Click" />&nbsp;<asp:Button ID="btnReturn" runat="server" Text="返回" CssClass="ButtonCss" Height="22px" Width="60px" OnClick="btnReturn_Click" />
                            </td>
                        </tr>
                        <tr>
                            <td colspan="2">
                                <asp:Label ID="TipInfo" runat="server" Width="80%" ForeColor="Red"></asp:Label>&nbsp;</td>
                        </tr>
                    </table>
                </td>
            </tr>
        </table>
    </form>
</body>
</html>

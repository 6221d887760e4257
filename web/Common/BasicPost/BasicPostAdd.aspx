<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="BasicPostAdd.aspx.cs" Inherits="BasicPost_BasicPostAdd" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>无标题页</title>
    <link href="../../CSS/Main.css" type="text/css" rel="stylesheet" />
    <script language="javascript" type="text/javascript">
    function CheckData()
    {
        var name = document.getElementById("txtName");
        if (name.value.replace(/^\s+|\s+$/g, "") == "")
        {
            alert("请输入基本岗位名称");
            name.focus();
            return false;
        }
        return true;
    }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <table border="0" cellpadding="0" cellspacing="0" width="100%">
            <tr>
                <td align="center">
                    <table border="0" cellpadding="4" cellspacing="1" width="98%">
                        <tr>
                            <td align="right" width="20%">
                                基本岗位名称</td>
                            <td align="left">
                                <asp:TextBox ID="txtName" runat="server" CssClass="TEXT" MaxLength="60" ReadOnly="False"
                                    ToolTip="文本，长度60字符" Width="200px"></asp:TextBox></td>
                        </tr>
                        <tr>
                            <td align="right">
                                岗位级别</td>
                            <td align="left">
                                <asp:DropDownList ID="drpLevelNo" runat="server">
                                </asp:DropDownList>
                                <asp:CheckBox ID="chkIsParty" runat="server" Text="是否党政岗位" /></td>
                        </tr>
                        <tr>
                            <td align="right">
                                备注</td>
                            <td align="left">
                                <asp:TextBox ID="txtMemo" runat="server" CssClass="textarea" MaxLength="200" ReadOnly="False"
                                    ToolTip="文本，长度200字符" Width="400px" TextMode="MultiLine"></asp:TextBox></td>
                        </tr>
                        <tr>
                            <td colspan="2" align="center">
                                <asp:Button ID="btnOK" runat="server" Text="添加" CssClass="ButtonCss" OnClientClick="javascript:return CheckData()"
                                    Height="22px" Width="60px" OnClick="btnUpdate_Click" />
                                <asp:Button ID="btnReturn" runat="server" Text="返回" CssClass="ButtonCss" Height="22px"
                                    Width="60px" OnClick="btnReturn_Click" /></td>
                        </tr>
                        <tr>
                            <td colspan="2" align="center">
                                <asp:Label ID="TipInfo" runat="server" Width="80%" ForeColor="Red"></asp:Label>&nbsp;</td>
                        </tr>
                    </table>
                </td>
            </tr>
        </table>
    </form>
</body>
</html>

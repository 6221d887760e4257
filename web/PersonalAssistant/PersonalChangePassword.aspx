<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="PersonalChangePassword.aspx.cs"
    Inherits="PersonalAssistant_PersonalChangePassword" Theme="default" EnableEventValidation="false" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>个人信息</title>
    <script type="text/javascript">
        window.onload = function () {
            document.body.scroll = "no";
        }
        // the old password, and the new one typed twice alike (the page sets the second)
        function CheckData() {
            if (document.getElementById("txtPrePwd").value == "") {
                alert("请输入原始密码！");
                return false;
            }
            if (document.getElementById("txtPwd").value == "") {
                alert("请输入新密码！");
                return false;
            }
            if (document.getElementById("txtPwd").value != document.getElementById("txtRePwd").value) {
                alert("两次输入的新密码不一致！");
                return false;
            }
            return true;
        }
    </script>
</head>
<body scroll="no">
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" EnablePageMethods="true">
        </asp:ScriptManager>
        <table cellpadding="0" cellspacing="0" width="100%" align="left" class="alertborder">
            <tr class="TableHeader">
                <td class="blueBold" align="left" style="width: 59%">
                    <img src="images/login_01.gif" width="64" height="64">更改个人密码
                </td>
                <td></td>
                <td></td>
            </tr>
            <tr class="TableRowAlert">
                <td align="right" style="width: 19%">
                    原始密码：
                </td>
                <td align="left" style="width: 40%">
                    <asp:TextBox ID="txtPrePwd" runat="server" CssClass="TEXT" TextMode="Password" Width="180px"
                        MaxLength="40"></asp:TextBox>
                </td>
            </tr>
            <tr class="TableRow">
                <td align="right" style="width: 19%">
                    输入新密码：
                </td>
                <td align="left" style="width: 40%;">
                    <asp:TextBox ID="txtPwd" runat="server" CssClass="TEXT" TextMode="Password" Width="180px"
                        MaxLength="40"></asp:TextBox>
                </td>
            </tr>
            <tr class="TableRowAlert">
                <td align="right" style="width: 19%">
                    确认新密码：
                </td>
                <td align="left" style="width: 40%;">
                    <asp:TextBox ID="txtRePwd" runat="server" CssClass="TEXT" TextMode="Password" Width="180px"
                        MaxLength="40"></asp:TextBox>
                </td>
            </tr>
            <tr class="TableRow">
            <td></td>
                <td align="left" style="height: 26px; width:10%;">&nbsp;<asp:Button CssClass="ButtonCss" Width="70" OnClientClick="javascript:return CheckData()"
                        ID="btnConfirm" runat="server" Text="确认" OnClick="btnConfirm_Click" /></td>
            </tr>
        </table>
    </form>
</body>
</html>

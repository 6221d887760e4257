<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="pass.aspx.cs" Inherits="pass" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml" >
<head>
    <title>修改密码</title>
    <script language="javascript" type="text/javascript">
        // 提交前检查新密码
        function CheckData() {
            var pwd = document.getElementById("txtPwd").value;
            var rePwd = document.getElementById("txtRePwd").value;
            if (pwd == "") {
                alert("请输入新密码！");
                return false;
            }
            if (pwd != rePwd) {
                alert("两次输入的新密码不一致！");
                return false;
            }
            return true;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <div id="UI_EDIT_PASS">
            <div id="PASS_BODY">
                <input type="submit" value="true" name="send" style="width: 0px; display: none;">
                <div>
                    输入旧密码：<asp:TextBox ID="txtPrePwd" runat="server" CssClass="TEXT" TextMode="Password" Width="180px"></asp:TextBox></div>
                <div>
                    输入新密码：<asp:TextBox ID="txtPwd" runat="server" CssClass="TEXT" TextMode="Password" Width="180px"></asp:TextBox></div>
                <div>
                    确认新密码：<asp:TextBox ID="txtRePwd" runat="server" CssClass="TEXT" TextMode="Password" Width="180px"></asp:TextBox></div>
                <div id="PASS_BUTT">
                    &nbsp;
                <asp:Button ID="btnConfirm" runat="server" Text="确认" CssClass="BUTT" OnClientClick="javascript:return CheckData()" OnClick="btnConfirm_Click" />&nbsp;
                    <input type="reset" value="重置" name="b3" class="BUTT" />
                </div>
            </div>
        </div>
    </form>
</body>
</html>

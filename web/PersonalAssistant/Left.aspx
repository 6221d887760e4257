<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Left.aspx.cs" Inherits="PersonalAssistant_Left" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>个人辅助</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:HiddenField ID="hidSetClick" runat="server" Value="0" />
        <ul>
            <li><a href="PersonalInfo.aspx" target="MainFrame">个人信息</a></li>
            <li><a href="PersonalChangePassword.aspx" target="MainFrame">更改密码</a></li>
            <li><a href="PersonalMemo.aspx" target="MainFrame">个人备忘</a></li>
            <li><a href="HistoryMemo.aspx" target="MainFrame">历史备忘</a></li>
            <li><a href="PersonalOfficeLang.aspx" target="MainFrame">办公用语</a></li>
            <li><a href="IMManageHistory.aspx" target="MainFrame">即时消息</a></li>
            <li><a href="MBManageHistory.aspx" target="MainFrame">手机短信</a></li>
            <li><a href="PersonalLoginHistory.aspx" target="MainFrame">登录历史</a></li>
        </ul>
    </form>
</body>
</html>

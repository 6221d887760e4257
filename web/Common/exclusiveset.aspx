<%@ Page Language="C#" AutoEventWireup="true"
    CodeBehind="exclusiveset.aspx.cs" Inherits="Common_exclusiveset" EnableViewState="False"
    Title="登录限制" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>登录限制</title>
    <link href="../css/body9.css" rel="stylesheet" type="text/css" />
    <link href="../css/event_l9.css" type="text/css" rel="stylesheet"/>
    <style type="text/css"> #divSaveButton{position: absolute; z-index: 2; left: 4px; bottom: 20px; width: 976px; height: 16px; Background-Color: #F6F9FD; padding: 8px 4px 12px 4px; border: 1px solid #D6E4F3; }
    </style>
</head>
<body>
    <form id="form1" runat="server">
<div id="divMain">启用：
    <asp:RadioButtonList ID="rdlistSettings" runat="server" 
        onselectedindexchanged="rdlistSettings_SelectedIndexChanged" 
        AutoPostBack="True">
        <asp:ListItem Value="0">不启用</asp:ListItem>
        <asp:ListItem Value="1">仅允许服务器使用，可对控制台作个人数据库设置</asp:ListItem>
        <asp:ListItem Value="2">指定的计算机</asp:ListItem>
    </asp:RadioButtonList>
    （指定计算机的IP：<asp:TextBox ID="txtIP" runat="server" CssClass="inputbox"></asp:TextBox>
    &nbsp;<asp:Button ID="btnLocalIP" runat="server" CssClass="btn" onclick="btnLocalIP_Click" 
        Text="获取本机IP" />）&nbsp;
    </div>
    <div id="divSaveButton">
        <asp:Button ID="btnSave" runat="server" CssClass="btn" onclick="btnSave_Click" 
            Text="保 存" />
    </div>
    </form>
</body>
</html>

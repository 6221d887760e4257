<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="selectUserIndex.aspx.cs" Inherits="SelectOptions_SelectBulletinNotice_selectUserIndex" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>选择通知公告阅读人员</title>
</head>
<frameset cols="200,*" frameborder="0" framespacing="0">
    <frame name="LeftFrame" src="Left.aspx?depoid=<%=HttpUtility.UrlEncode(data)%>" scrolling="auto" frameborder="0">
    <frame name="MainFrame" src="about:blank" scrolling="auto" frameborder="0">
</frameset>
</html>

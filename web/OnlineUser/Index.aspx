<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Index.aspx.cs" Inherits="OnlineUser_Index" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <title>在线用户</title>
</head>
<frameset cols="220,*">
    <frame name="DepMenu" src="DepMenu.aspx" />
    <frame name="MainFrame" src="about:blank" />
</frameset>
</html>

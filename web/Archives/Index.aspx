<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Index.aspx.cs" Inherits="Archives_Index" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <title>归档检索</title>
</head>
<frameset cols="220,*" frameborder="1" border="1">
    <frame name="MenuFrame" src="Menu.aspx" scrolling="auto" />
    <frame name="MainFrame" src="Main.aspx" scrolling="auto" />
</frameset>
</html>

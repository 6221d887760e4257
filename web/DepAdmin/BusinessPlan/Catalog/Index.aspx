<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Index.aspx.cs" Inherits="BusinessPlan_Catalog_Index" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
<title>表单分类及数据表设置</title>
</head>
<frameset cols="200,*" frameborder="0" framespacing="0">
    <frame id="LeftFrame" name="LeftFrame" src="Left.aspx" scrolling="auto" />
    <frame id="MainFrame" name="MainFrame" src="Main.aspx" scrolling="auto" />
</frameset>
</html>

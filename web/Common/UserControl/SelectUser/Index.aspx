<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Index.aspx.cs" Inherits="UserControl_SelectUser_Index" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml" >
<head id="Head1" runat="server">
    <title>添加用户</title>
</head>
      <frameset id="thisFrame" cols="220,*" frameborder="1" framespacing="1" bordercolor="#C5C5C5">
		<frame name="LeftFrame" src="left.aspx?DEPOID=<%= DEPOID %><%= getpath %>" scrolling="auto"  frameborder="0" border="0" framespacing="0" >
		<frame name="MainFrame" src="Main.aspx?DEPOID=<%= DEPOID %><%= rootpath %>" scrolling="auto" frameborder="0" border="0" framespacing="0">
	</frameset>
</html>

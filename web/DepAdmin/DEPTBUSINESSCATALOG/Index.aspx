<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Index.aspx.cs" Inherits="DepAdmin_DEPTBUSINESSCATALOG_Index" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml" >
<head id="Head1" runat="server">
    <title>无标题页</title>
</head>
<frameset cols="220,*" frameborder="1" framespacing="1" bordercolor="#C5C5C5">
    <frame name="LeftFrame" src="left.aspx" scrolling="auto" frameborder="0" />
    <frame name="MainFrame" src="main.aspx" scrolling="auto" frameborder="0" />
</frameset>
</html>

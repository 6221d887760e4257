<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Index.aspx.cs" Inherits="DepManage_Index" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>组织机构管理</title>
</head>
<frameset cols="220,*" frameborder="0" framespacing="0">
    <frame id="LeftFrame" name="LeftFrame" src="left.aspx" scrolling="auto" />
    <frame id="MainFrame" name="MainFrame" src="introduce.aspx" scrolling="auto" />
</frameset>
</html>

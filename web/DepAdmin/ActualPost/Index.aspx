<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="../../ASP/depadmin_actualpost_byrights_index_aspx.cs" Inherits="ActualPost_Index" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>实体岗位管理</title>
</head>
<frameset cols="200,*" frameborder="0" framespacing="0">
    <frame id="LeftFrame" name="LeftFrame" src="../Menu.aspx" scrolling="auto" />
    <frame id="MainFrame" name="MainFrame" src="Main.aspx" scrolling="auto" />
</frameset>
</html>

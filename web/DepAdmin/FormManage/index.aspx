<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="index.aspx.cs" Inherits="FormManage_Index" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml" >
<head id="Head1" runat="server">
    <title>表单管理</title>
</head>
<frameset cols="200,*" frameborder="0" framespacing="0">
    <frame id="left" name="left" src="left.aspx" scrolling="auto" />
    <frame id="main" name="main" src="Main.aspx" scrolling="auto" />
</frameset>
</html>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="def.aspx.cs" Inherits="notice_def" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>通知公告</title>
</head>
<frameset cols="180,*" border="0" frameborder="0">
    <frame name="LeftFrame" src="l.aspx" scrolling="no" />
    <frame name="MainFrame" src="about:blank" />
</frameset>
</html>

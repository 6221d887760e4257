<%@ page language="C#" autoeventwireup="true" codebehind="Index.aspx.cs" inherits="WorkMonitoring_Index" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>流转监控</title>
</head>
<frameset cols="35%,*">
    <frame ID="LeftTree" name="LeftTree" src="MonitorMain.aspx" marginwidth="0" framespacing="0" marginheight="0">
    <frame ID="RightFrame" name="RightFrame" src="defaultBlank.html" scrolling="auto" marginwidth="0" framespacing="0" marginheight="0">
</frameset>
<body>
</body>
</html>

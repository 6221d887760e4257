<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Index.aspx.cs" Inherits="PersonalAssistant_Main" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>无标题页</title>
</head>
        <frameset id="thisFrame" cols="140,*" frameborder="0" framespacing="0">
		<frame name="LeftFrame" src='left.aspx?Flag=<%: Request.QueryString["Flag"] %>' scrolling="auto"  frameborder="0">
		<frame name="MainFrame" src="NoticeWaitIssue.aspx" scrolling="auto" frameborder="0" border="0">
	</frameset>
</html>

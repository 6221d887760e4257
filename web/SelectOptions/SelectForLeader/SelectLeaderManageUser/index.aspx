<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="index.aspx.cs" Inherits="SelectOptions_SelectForLeader_SelectLeaderManageUser_index" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml" >
<head id="Head1" runat="server">
    <title>选择所管理的用户</title>
</head>
<frameset id="thisFrame" cols="242,*" frameborder="0" framespacing="0" bordercolor="#2C73AB" >
		<frame name="LeftFrame" src="Left.aspx?userOid=<%=userOid%>&depOid=<%=depOid%>" scrolling="auto"  frameborder="0" bordercolor="#000000">
		<frame name="MainFrame" src="Main.aspx?userOid=<%=userOid%>" scrolling="auto" frameborder="0" border="0">
	</frameset>
</html>

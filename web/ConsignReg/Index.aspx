<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Index.aspx.cs" Inherits="WorkWatch_Index" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>委托办理框架页</title>
</head>
      <frameset id="WorkWatchFrame" cols="140,*" frameborder="0" framespacing="0" bordercolor="#2C73AB" >
		<frame name="LeftWorkWatchFrame" src='left.aspx?Flag=<%= HttpUtility.HtmlEncode(HttpUtility.UrlEncode(Request.QueryString["Flag"])) %>' scrolling="auto">
		<frame name="RightWorkWatchFrame" src="WaitAffirmConsignReg.aspx" scrolling="auto" frameborder="0" border="0">
	  </frameset>
</html>

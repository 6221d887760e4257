<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="pubcatindex.aspx.cs" Inherits="pubcat_pubcatindex" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <title><%=NewAssistant.PublicFileRootText %></title>
</head>
<frameset cols="220,*" frameborder="1" border="1">
    <frame name="leftFrame" src="left.aspx?catoid=<%=HttpUtility.UrlEncode(selCatOID) %>" scrolling="auto" />
    <frame name="mainFrame" src="main.aspx?catoid=<%=HttpUtility.UrlEncode(selCatOID) %>&subject=<%=HttpUtility.UrlEncode(selSubject) %>" scrolling="auto" />
</frameset>
</html>

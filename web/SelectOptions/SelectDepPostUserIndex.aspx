<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SelectDepPostUserIndex.aspx.cs" Inherits="SelectOptions_SelectDepPostUserIndex" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>根据岗位选择人员</title>
</head>
<frameset cols="242,*" frameborder="0" framespacing="0">
    <frame name="LeftFrame" src="<%=leftUrl%>?depOid=<%=depOid%>&mainUrl=<%=mainUrl%>&ExcUserOid=<%=HttpUtility.UrlEncode(ExcUserOid)%>&isUp=<%=isUp%>&isAll=<%=isAll%>&IsSessionClear=<%=IsSessionClear%>" scrolling="auto" frameborder="0">
    <frame name="MainFrame" src="about:blank" scrolling="auto" frameborder="0">
</frameset>
</html>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Index.aspx.cs" Inherits="WorkInfoTotal_Index" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml" >
<head id="Head1" runat="server">
    <title>工作统计</title>
</head>
<frameset cols="325,*" frameborder="0" framespacing="0">
        <frame src="./Main.aspx?Tag=2" name="htmMenu" scrolling="no">
        <frame name="htmFrame" src="SingleZedGraph.aspx">
</frameset>
<noframes><body>
    <p>此网页使用了框架，但您的浏览器不支持框架。</p>
</body></noframes>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="BasePage" %>
<% string userOID = HttpUtility.UrlEncode(Request["USEROID"] + ""); %>
<% if (Request.QueryString["frames"] == "1") { %>
<html xmlns="http://www.w3.org/1999/xhtml" >
<head>
    <title>添加岗位</title>
</head>
      <frameset id="thisFrame" cols="220,*" frameborder="1" framespacing="1" bordercolor="#C5C5C5">
		<frame name="LeftFrame" src="AddPost/left.aspx?UserOID=<%= userOID %>" scrolling="auto"  frameborder="0" border="0" framespacing="0" >
		<frame name="MainFrame" src="AddPost/Main.aspx?UserOID=<%= userOID %>" scrolling="auto" frameborder="0" border="0" framespacing="0">
	</frameset>
</html>
<% } else { %>
<html xmlns="http://www.w3.org/1999/xhtml" >
<head>
    <title>添加岗位</title>
    <script type="text/javascript" src="../../../Js/ModalDialog.js"></script>
    <script type="text/javascript">
        // The user's new post is chosen in a dialog (this page with frames=1: the departments, AddPost/left.aspx, and their
        // posts, AddPost/Main.aspx, which adds the post); the user's posts show again when it closes.
        window.onload = function () {
            var dlg = createMDIWindow("添加岗位", 600, 460);
            dlg.setURL("Add.aspx?frames=1&USEROID=<%= userOID %>");
            dlg.setCloseHandler(function () { location.href = "Main.aspx?USEROID=<%= userOID %>"; });
            dlg.show();
        };
    </script>
</head>
<body>
    <div style="height: 480px;"></div>
</body>
</html>
<% } %>

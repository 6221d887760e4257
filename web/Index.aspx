<%@ Page Language="C#" AutoEventWireup="true" Inherits="Index" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>协作门户 - <%= UserNameCn %></title>
    <style type="text/css">
        html, body, form { margin: 0; padding: 0; height: 100%; overflow: hidden; }
        iframe { display: block; width: 100%; border: 0; }
    </style>
</head>
<body>
    <form id="form1" runat="server">
        <iframe id="TopFrame" name="TopFrame" src="Top.aspx?action=<%= action %>" scrolling="no" style="height: 90px;"></iframe>
        <iframe id="MiddleFrame" name="MiddleFrame" src="Frame.aspx" style="height: calc(100% - 114px);"></iframe>
        <iframe id="BottomFrame" name="BottomFrame" src="Bottom.aspx" scrolling="no" style="height: 24px;"></iframe>
    </form>
</body>
</html>

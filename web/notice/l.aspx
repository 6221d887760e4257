<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="l.aspx.cs" Inherits="notice_l" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>无标题页</title>
    <script src="../Js/MenuJs.js" type="text/javascript"></script>
</head>
<body scroll="no">
    <form id="form1" runat="server">
        <div>
        <div class="LeftDiv1">
            <a href="mine.aspx" target="MainFrame" onclick="SelectLinkStyle(this,1)"><p id="hrefminents"></p><span style="margin-top:0px;">通知公告查询</span></a>
        </div>
            <% if (showlist) { %>
            <div class="LeftDiv1"><a href="list.aspx" target="MainFrame" onclick="SelectLinkStyle(this,2)"><p id="ntslist"></p><span style="margin-top:0px;">通知公告发布查询</span></a></div>      
            <% } %>
        </div>
        <script type="text/javascript">
            LoadCss("../","MainForm/Menu.css");
        </script>
    </form>
</body>
</html>

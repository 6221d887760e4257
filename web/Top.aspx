<%@ Page Language="C#" AutoEventWireup="true" Inherits="Top" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>顶部</title>
    <script type="text/javascript">
        function tdclick(id) { }
        function tdmouseover(td) { td.style.backgroundColor = "#3D7FC0"; }
        function tdmouseout(td) { td.style.backgroundColor = ""; }
        function refresh() { window.location.reload(); }
        function onlocking() { openWin("Lock.aspx", "锁定系统", "1,4", 0); }
    </script>
</head>
<body style="margin: 0; background-color: #2C73AB;">
    <form id="form1" runat="server">
        <asp:HiddenField ID="hidTimerInterval" runat="server" />
        <table width="100%" cellpadding="0" cellspacing="0">
            <tr>
                <td id="toptitletd" style="height: 40px; padding-left: 8px;">
                    <asp:Label ID="Tips" runat="server" ForeColor="White" Font-Bold="true"></asp:Label>
                </td>
                <td id="toprighttd" align="right" style="padding-right: 8px;">
                    <% if (hasMIS) { %>
                    <a href="mis/data/def.aspx" target="MiddleFrame"><img src="Images/Topmenu/<%= NewAssistant.misModuleName %>.gif" border="0px" alt="<%= NewAssistant.misModuleName %>" title="<%= NewAssistant.misModuleName %>" /></a>
                    <% } else { %>
                    <a href="javascript:refresh();"><img src="Images/Topmenu/刷新.gif" border="0" alt="刷新" title="刷新" /></a>
                    <% } %>
                    <a id="hlLock" style="display: <%= lockhlDisplay %>" href="javascript:onlocking();"><img src="Images/Topmenu/锁定系统.gif" border="0" alt="锁定系统" title="锁定系统" /></a>
                    <a id="hlPass" href="javascript:openWin('pass.aspx','更改密码','1,4',0);"><img src="Images/Topmenu/修改密码.gif" border="0" alt="修改密码" title="修改密码" /></a>
                    <a id="hlExit" href="Login.aspx" target="_top"><img src="Images/Topmenu/退出系统.gif" border="0" alt="退出系统" title="退出系统" /></a>
                </td>
            </tr>
        </table>
        <table cellpadding="0" cellspacing="0">
            <tr>
                <td style="width: 100px; display: <%= getDisplayAttr(hrefFrame.Visible) %>" align="center" id="td1" background="Images/Topmenu/titbk.jpg" onmousemove="tdmouseover(this);" onmouseout="tdmouseout(this);">
                    <a id="hrefFrame" runat="server" href="Frame.aspx?tryuh=1" target="MiddleFrame"><img src="Images/Topmenu/日常办公.gif" border="0" alt="日常办公" title="日常办公" onclick="tdclick('td1');" /></a></td>
                <td style="width: 100px; display: <%= getDisplayAttr(hrefConsignReg.Visible) %>" align="center" id="td2" onmousemove="tdmouseover(this);" onmouseout="tdmouseout(this);">
                    <a id="hrefConsignReg" runat="server" href="ConsignReg/Index.aspx" target="MiddleFrame"><img src="Images/Topmenu/委托办理.gif" border="0" alt="委托办理" title="委托办理" onclick="tdclick('td2');" /></a></td>
                <td style="width: 100px; display: <%= getDisplayAttr(hrefMon.Visible) %>" align="center" id="td3" onmousemove="tdmouseover(this);" onmouseout="tdmouseout(this);">
                    <a id="hrefMon" runat="server" href="WorkMonitoring/Index.aspx" target="MiddleFrame" visible="false"><img src="Images/Topmenu/流转监控.gif" border="0" alt="流转监控" title="流转监控" onclick="tdclick('td3');" /></a></td>
                <td style="width: 100px; display: <%= getDisplayAttr(hrefTotal.Visible) %>" align="center" id="td4" onmousemove="tdmouseover(this);" onmouseout="tdmouseout(this);">
                    <a id="hrefTotal" runat="server" href="WorkInfoTotal/Index.aspx" target="MiddleFrame" visible="false"><img src="Images/Topmenu/工作统计.gif" border="0" alt="工作统计" title="工作统计" onclick="tdclick('td4');" /></a></td>
                <td style="width: 100px; display: <%= flowhlDisplay %>" align="center" id="td5" onmousemove="tdmouseover(this);" onmouseout="tdmouseout(this);">
                    </td>
                <td style="width: 100px; display: <%= getDisplayAttr(hrefArc.Visible) %>" align="center" id="td6" onmousemove="tdmouseover(this);" onmouseout="tdmouseout(this);">
                    <a id="hrefArc" runat="server" href="Archives/Index.aspx" target="MiddleFrame" visible="false"><img src="Images/Topmenu/归档检索.gif" border="0" alt="归档检索" title="归档检索" onclick="tdclick('td6');" /></a></td>
                <td style="width: 100px; display: <%= getDisplayAttr(hrefBizData.Visible) %>" align="center" id="td10" onmousemove="tdmouseover(this);" onmouseout="tdmouseout(this);">
                    <a id="hrefBizData" runat="server" href="biz/xbizdataindex.aspx" target="MiddleFrame"><img src="Images/Topmenu/bizdata.gif" border="0" alt="业务数据" title="业务数据" onclick="tdclick('td10');" /></a></td>
            </tr>
        </table>
    </form>
</body>
</html>

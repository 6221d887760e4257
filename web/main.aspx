<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="main.aspx.cs" Inherits="main" %>
<%@ Register TagPrefix="eco" Namespace="Controls" Assembly="norviNia.Web" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>首页</title>
    <script type="text/javascript" src="Js/CurWork/wkcomm.js"></script>
    <script type="text/javascript">
        // A pending work item of the list (TopWaitingForAccWorks) opens in its work page.
        function wkcomm_openwk(assignOID) {
            wkreg(assignOID, "wkitem");
            window.open("CurWork/main.aspx?assign=" + assignOID + "&source=wkitem", "_blank");
        }
        // The counts of the blocks below are rendered by the server controls when the page loads.
        function set_getproccounts_timer() { }
        // A file of the published processes (共享信息): its archived copy in the viewer.
        function viewpubfile(oid, ext) { window.open("docxs/viewstream.aspx?arccnt=" + oid, "", "width=800,height=600,resizable=yes,scrollbars=yes"); }
    </script>
</head>
<body style="font-size: 12px;">
    <form id="form1" runat="server">
        <table width="100%" cellpadding="4">
            <tr>
                <td valign="top" width="60%">
                    <div style="font-weight: bold;">待签收工作</div>
                    <eco:TopWaitingForAccWorks ID="TopWaitingForAccWorks1" runat="server" />
                </td>
                <td valign="top" style="display: <%= showPubcatItems == "1" ? "block" : "none" %>">
                    <div style="font-weight: bold;">共享信息</div>
                    <eco:NewPubcatItems ID="NewPubcatItems1" runat="server" />
                </td>
            </tr>
        </table>
        <div>
            <a style="display: <%= imhlDisplay %>" href="DepAdmin/msgtimer/list.aspx">定时消息</a>
            <a style="display: <%= bktimshlDisplay %>" href="common/bktimes.aspx">退回次数统计</a>
            <a style="display: <%= rjtimshlDisplay %>" href="common/rjtimes.aspx">拒签次数统计</a>
            <a style="display: <%= evalhlDisplay %>" href="eval/default.aspx">评价统计</a>
        </div>
    </form>
</body>
</html>

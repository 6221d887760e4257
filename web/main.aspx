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
        // The work block (WorkInfoOfCurrentUser): the root department's process and delay counts ("?" until they come) are
        // asked of asyncutl/utl.aspx (command gethmproccnt, posted; answer "1text$count$text$count") main_js_timer_interval ms
        // after the page loads. ansyc_flag rises once per HomeRefreshIntervaInSec: while it stays, the portal's last answer is shown.
        function set_getproccounts_timer() {
            if (!document.getElementById("_hm_proccnthref2") && !document.getElementById("_hm_delaycnthref2")) return;
            var last = top._hm_proccnts;
            if (last && last.flag == <%= ansyc_flag %>) { setproccounts(last.text); return; }
            window.setTimeout(function () {
                var x = new XMLHttpRequest();
                x.open("POST", "asyncutl/utl.aspx", true);
                x.setRequestHeader("Content-Type", "application/x-www-form-urlencoded");
                x.onreadystatechange = function () {
                    if (x.readyState != 4 || x.status != 200 || x.responseText.charAt(0) != "1") return;
                    top._hm_proccnts = { flag: <%= ansyc_flag %>, text: x.responseText };
                    setproccounts(x.responseText);
                };
                x.send("cmd=gethmproccnt");
            }, <%= main_js_timer_interval %>);
        }
        function setproccounts(text) {
            var a = text.substring(1).split("$"), ids = ["_hm_proccnthref2", "_hm_delaycnthref2"];
            for (var i = 0; i < 2; i++) {
                var h = document.getElementById(ids[i]);
                if (h) h.innerHTML = a[i * 2];
            }
        }
        // 计划任务: the user's scheduled tasks, as the portal menu opens them.
        function opentasks() { location.href = "scheming/list.aspx"; }
        // The root department's processes (根机构业务检索权), searched in flow/allprocs.aspx (its rows fit the height ph).
        function openbiztree() { location.href = "flow/allprocs.aspx?ph=" + document.documentElement.clientHeight; }
        // The delayed work under _delayRootDeptOID (根机构延时统计权), in common/delayeditems.aspx.
        function opendelays() { location.href = "common/delayeditems.aspx?ph=" + document.documentElement.clientHeight; }
        // >> of the sixth custom business: the others (_morecustbzs, "oid:name|...") in a list under it, each opening its
        // business list in the portal.
        function onhmcustbizmore() {
            var more = document.getElementById("_hm_custbizmore");
            if (!more) {
                more = document.createElement("div");
                more.id = "_hm_custbizmore";
                more.style.cssText = "position:absolute;background:#fff;border:1px solid #93BEE2;padding:4px;";
                var bzs = _morecustbzs.split("|");
                for (var i = 0; i < bzs.length; i++) {
                    var a = document.createElement("a"), k = bzs[i].indexOf(":");
                    a.href = "custbiz/frm.aspx?o=" + bzs[i].substring(0, k);
                    a.target = "MiddleFrame";
                    a.textContent = bzs[i].substring(k + 1);
                    a.style.display = "block";
                    more.appendChild(a);
                }
                document.getElementById("_hm_custbizmorehref").parentNode.appendChild(more);
            }
            else more.style.display = more.style.display == "none" ? "block" : "none";
        }
        // A file of the published processes (共享信息): its archived copy in the viewer.
        function viewpubfile(oid, ext) { window.open("docxs/viewstream.aspx?arccnt=" + oid, "", "width=800,height=600,resizable=yes,scrollbars=yes"); }
    </script>
</head>
<body style="font-size: 12px;">
    <form id="form1" runat="server">
        <eco:WorkInfoOfCurrentUser ID="WorkInfoOfCurrentUser1" runat="server" />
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

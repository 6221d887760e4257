<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="wktrace.aspx.cs" Inherits="CurWork_wktrace" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>流转历史</title>
    <link href="../css/grid.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript" src="../Js/CurWork/wkcomm.js"></script>
    <script type="text/javascript">
    // Opens a dialog page; done(value) runs when it closes with a result.
    function dlg(url, w, h, done) {
        var win = window.open(url, "_blank", "width=" + w + ",height=" + h + ",resizable=yes,scrollbars=yes");
        var t = window.setInterval(function () {
            if (win.closed) {
                window.clearInterval(t);
                if (done && win.returnValue != null && win.returnValue !== undefined) done(win.returnValue);
            }
        }, 300);
    }
    function reloadme() { window.location.reload(); }
    function wkcomm_tryCopyTitle() { }
    function wkcomm_viewactinfo(actOID) { dlg("../common/getCSinfo.aspx?type=AI&act=" + actOID, 420, 300); }
    function wkcomm_viewtraceitem(assignOID, insui) { wkcomm_showwkui(assignOID, "traceitem", 0, 0); }
    function wkcomm_viewreassignedinfo(assignOID) { dlg("../common/reassignedinfo.aspx?assign=" + assignOID, 420, 300); }
    function viewactcancelinfo(assignOID) { dlg("../common/getCSinfo.aspx?type=CA&assign=" + assignOID, 420, 300); }
    function modifyactlmtdt(assignOID) { dlg("../common/lmtdt.aspx?assign=" + assignOID, 420, 320, reloadme); }
    function oncancelact(assignOID, users, lines) { dlg("../common/cancelact.aspx?assign=" + assignOID, 480, 320 + users * 20 + lines * 14, reloadme); }
    function onduban(userOID, userName, assignOID) {
        dlg("../HastnManager/SendHastnInfo.aspx?AcceptUserOID=" + userOID + "&AcceptUserName=" + encodeURIComponent(userName) + "&Title=" +
            encodeURIComponent("<%= HttpUtility.JavaScriptStringEncode(procSubject + "") %>") + "&ProcessOID=<%= procOID %>&AssignmentOID=" + assignOID, 520, 400);
    }
    function showtext(caption, id) {
        var el = document.getElementById(id);
        alert(caption + "：\r\n" + (el ? el.value : ""));
    }
    function view_delayreason(assignOID) { showtext("延迟原因", "hdtxt_dr_" + assignOID); }
    function view_opinion(assignOID) { showtext("处理意见", "hdtxt_op_" + assignOID); }
    function view_tousers(assignOID, state) { showtext(state, "hdtxt_tos_" + assignOID); }
    </script>
</head>
<body style="background-color: <%= bkcolor %>; margin: 3px;">
    <form id="form1" runat="server">
    <div id="dsDiv" style="width: 100%; overflow: auto;">
        <%= traceHtml %>
    </div>
    </form>
</body>
</html>

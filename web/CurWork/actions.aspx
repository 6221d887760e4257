<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="actions.aspx.cs" Inherits="CurWork_actions" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>办公操作</title>
    <link href="../css/grid.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript">
    var assignOID = "<%= assignOID %>", jsfrmUrl = "<%= jsfrmUrl %>";
    function confirmAndCover(msg) {
        return confirm(msg);
    }
    // Opens a dialog page; when it closes with a result the work page hears of the action.
    function showDialog(url, width, height, action, count) {
        var w = window.open(url, "wkdlg" + assignOID, "width=" + width + ",height=" + height + ",resizable=yes,scrollbars=yes");
        var t = window.setInterval(function () {
            if (w && w.closed) {
                window.clearInterval(t);
                if (w.returnValue) top.onaction(action, true);
            }
        }, 500);
    }
    function onSubmit() {
        if (!evalfirst()) return false;
        document.getElementById("formdatas").value = top.getformdatas ? top.getformdatas() : "";
        return true;
    }
    function onReject() {
        showDialog("RejectWork.aspx?assign=" + assignOID, 480, 320, "rejectok", 0);
        return false;
    }
    function onReAssign() {
        return true;
    }
    // A fixed flow's work goes back to the steps it came through (bizback.aspx), a free flow's to its senders (NewGoBackFreeWork.aspx).
    function onBack() {
        showDialog("submitbkfrm.aspx?AssignOID=" + assignOID + "&cnturl=" + (top.bizDefOID > 0 ? "_bizback" : "_freeback") + "&sborbk=1&isbk=1", 600, 400, "backok", 0);
        return false;
    }
    function onFinish() {
        if (!evalfirst()) return false;
        showDialog("submitbkfrm.aspx?AssignOID=" + assignOID + "&cnturl=_finishwk", 500, 460, "finishok", 0);
        return false;
    }
    function onTackBack() {
        return confirm("确定要收回此项工作吗？");
    }
    function onGoHome() {
        top.location.href = "../index.aspx";
        return false;
    }
    // 评分: the senders are scored in evallist.aspx; the work page hears when all that must be scored are.
    function onEval() {
        var w = window.open("evallist.aspx?assign=" + assignOID, "wkeval" + assignOID, "width=600,height=400,resizable=yes,scrollbars=yes");
        var t = window.setInterval(function () {
            if (w.closed) window.clearInterval(t);
            else try { top.hasEvaledAllForced = w.allforceevaluated() ? 1 : 0; } catch (e) { }
        }, 300);
        return false;
    }
    // Work whose senders must be scored (the work page's forceEval) goes on only once they are.
    function evalfirst() {
        if (top.forceEval != 1 || top.hasEvaledAllForced == 1) return true;
        alert("请先给呈送人评分。");
        onEval();
        return false;
    }
    </script>
    <style type="text/css">.hideel { display: none; } form a { margin-left: 8px; }</style>
</head>
<body scroll="no" style="background-color: <%= bkcolor %>;">
    <form id="form1" runat="server">
    <input id="formdatas" name="formdatas" type="hidden"/>
    <table border="0" cellpadding="0" cellspacing="0" style="width: 100%; height: 100%">
        <tr>
            <td align="right" style="padding-right: 5px; min-width: <%= barminwidth %>px;">
                <asp:LinkButton ID="lnkbtnEval" runat="server" CssClass="hideel" OnClientClick="return onEval()">评分</asp:LinkButton>
                <asp:LinkButton ID="lnkbtnAccept" runat="server" CssClass="actionaccept" Visible="false" OnClientClick="return confirmAndCover('确定要签收此项工作吗？')" OnClick="lnkbtnAccept_Click">签收</asp:LinkButton>
                <asp:LinkButton ID="lnkbtnReject" runat="server" CssClass="actionreject" Visible="false" OnClientClick="return onReject()">拒签</asp:LinkButton>
                <asp:LinkButton ID="lnkbtnReAssign" runat="server" CssClass="actionreassign" Visible="false" OnClientClick="return onReAssign()" OnClick="lnkbtnReAssign_Click">分发</asp:LinkButton>
                <asp:LinkButton ID="lnkbtnBack" runat="server" CssClass="actionback" Visible="false" OnClientClick="return onBack()">退回</asp:LinkButton>
                <asp:LinkButton ID="lnkbtnSubmit" runat="server" CssClass="actionsubmit" Visible="false" OnClientClick="return onSubmit()" OnClick="lnkbtnSubmit_Click">提交</asp:LinkButton>
                <asp:LinkButton ID="lnkbtnFinish" runat="server" CssClass="actionfinish" Visible="false" OnClientClick="return onFinish()">完成</asp:LinkButton>
                <asp:LinkButton ID="lnkbtnTackBack" runat="server" CssClass="actiontackBack" Visible="false" OnClientClick="return onTackBack()" OnClick="lnkbtnTackBack_Click">收回</asp:LinkButton>
                <asp:LinkButton ID="lnkbtnGoHome" runat="server" CssClass="actionGoHome" Visible="false" OnClientClick="return onGoHome()">进入首页</asp:LinkButton>
                <asp:HyperLink ID="lnkTips" runat="server" Font-Size="10pt" Visible="false" />
            </td>
        </tr>
    </table>
    </form>
    <script type="text/javascript">
    if (top.needEval == 1) document.getElementById("lnkbtnEval").className = "";
    </script>
</body>
</html>

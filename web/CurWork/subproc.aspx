<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="subproc.aspx.cs" Inherits="CurWork_subproc" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>发起下游流程</title>
    <base target="_self" />
    <script type="text/javascript" src="../js/util.js"></script>
    <link href="../css/grid.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript">
    // The chosen initiator goes back to the page as "user,post,name" (lnkbtnSTUser_Click).
    function setstuser(user, post, name) {
        document.getElementById("fieldArg").value = user + "," + post + "," + (name || "");
        __doPostBack("lnkbtnSTUser", "");
    }
    function pick(url, toArg) {
        var w = window.open(url, "selstuser", "width=640,height=460,resizable=yes,scrollbars=yes");
        var t = window.setInterval(function () {
            if (w.closed) {
                window.clearInterval(t);
                if (w.returnValue) toArg(String(w.returnValue).split(","));
            }
        }, 300);
        return false;
    }
    function seluserfromdept(dept, multi) {
        // the people picker answers "userOID:userName:postOID:postName:deptOID:deptPath"
        return pick("../Common/seluser/seldeptpostuser.aspx?rootdept=" + dept + "&multi=" + (multi ? 1 : 0), function (v) { v = v.join(",").split(":"); setstuser(v[0], v[2]); });
    }
    function seluserfromsomedepts(multi) {
        return pick("../common/selfromsomedepts.aspx?multi=" + (multi ? 1 : 0), function (v) { setstuser(v[1], v[0]); });
    }
    function seluserfromsomeposts(multi) {
        return pick("../common/selfromsomeposts.aspx?multi=" + (multi ? 1 : 0), function (v) { setstuser(v[1], v[0]); });
    }
    function onok() {
        return confirm("确定要发起下游流程吗？");
    }
    function closewin(msg) {
        if (msg == null || confirm(msg)) window.close();
        return false;
    }
    function viewlist(parent) {
        window.open("subproclist.aspx?parent=" + parent, "_blank", "width=700,height=400,resizable=yes,scrollbars=yes");
    }
    </script>
</head>
<body style="padding: 5px;">
    <form id="form1" runat="server">
    <input id="fieldCmd" name="fieldCmd" type="hidden" />
    <input id="fieldArg" name="fieldArg" type="hidden" />
    <table class="inputTable" cellpadding="4" cellspacing="0" border="0" style="width: 100%;<%= tbHeight %>">
        <tr class="inputRow">
            <td class="inputTDLabelw8c" style="height: 30px;">
                上游流程：
            </td>
            <td class="inputTDCtrl" style="height: 30px;">
                <asp:Label ID="lbParentSubject" runat="server"></asp:Label>
            </td>
        </tr>
        <tr class="inputRow" style="display: <%= hlExistsDisplay %>">
            <td class="inputTDLabelw8c" style="height: 30px;">
                已发起下游流程：
            </td>
            <td class="inputTDCtrl" style="height: 30px;">
                <asp:HyperLink ID="hlExists" runat="server"></asp:HyperLink>
            </td>
        </tr>
        <tr class="inputRowAlt">
            <td class="inputTDLabelw8c">
                要递送的附件：
                <asp:Button ID="btnSelAll" runat="server" CssClass="imgbtn" Text="全选" OnClick="btnSelAll_Click" />
                <asp:Button ID="btnSelNone" runat="server" CssClass="imgbtn" Text="全不选" OnClick="btnSelNone_Click" />
            </td>
            <td class="inputTDCtrl">
                <div style="width: 100%; height: 100%;; overflow: auto;">
                    <asp:Label ID="lbNoAttach" runat="server" Visible="false">(上游流程无附件)</asp:Label>
                    <asp:CheckBoxList ID="chkListAttachs" runat="server" Font-Size="9pt" RepeatColumns="1">
                    </asp:CheckBoxList>
                </div>
                <asp:DropDownList ID="ddlSubBizs" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlSubBizs_SelectedIndexChanged">
                </asp:DropDownList>
                <asp:TextBox ID="txtNewSubject" runat="server" Width="100%"></asp:TextBox>
                <asp:LinkButton ID="lnkbtnSTUser" runat="server" OnClick="lnkbtnSTUser_Click">(请先选取下游业务)</asp:LinkButton>
                <asp:TextBox ID="txtSTUser" runat="server" Visible="false"></asp:TextBox>
            </td>
        </tr>
        <tr class="inputRowAlt" style="height: 30px;">
            <td class="inputTDLabelw8c">
                &nbsp;
            </td>
            <td class="inputTDCtrl" style="height: 30px;">
                <asp:CheckBox ID="chkSendSMS" runat="server" Text="给发起人发送手机短信提醒" />
                <asp:CheckBox ID="chkSendEmail" runat="server" Text="发送Email提醒" Checked="true" />                               
            </td>
        </tr>
        <tr class="inputRow">
            <td class="inputTDCtrl" colspan="2" align="center" style="height: 30px;">
                <asp:Button ID="btnOK" runat="server" CssClass="imgbtn" Width="50px" Text="确  定" OnClick="btnOK_Click" />&nbsp;&nbsp;
                <asp:Button ID="btnCancel" runat="server" CssClass="imgbtn" Width="50px" Text="取  消" />
            </td>
        </tr>
    </table>
    </form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="WorkFlowMainDetial.aspx.cs" Inherits="WorkWatch_WorkFlowMainDetial" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>流程处理情况</title>
    <link href="../css/grid.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript" src="../js/util.js"></script>
    <script type="text/javascript">
    function dlg(url, w, h, done) {
        var win = window.open(url, "_blank", "width=" + w + ",height=" + h + ",resizable=yes,scrollbars=yes");
        var t = window.setInterval(function () {
            if (win.closed) {
                window.clearInterval(t);
                if (done && win.returnValue != null && win.returnValue !== undefined) done(win.returnValue);
            }
        }, 300);
    }
    function reloadme() { document.forms[0].submit(); }
    function ShowProcImg(procOID) { window.open("../flow/flowimg.aspx?proc=" + procOID, "_blank"); }
    function viewactinfo(actOID) { dlg("../common/getCSinfo.aspx?type=AI&act=" + actOID, 420, 300); }
    function viewactcancelinfo(assignOID) { dlg("../common/getCSinfo.aspx?type=CA&assign=" + assignOID, 420, 300); }
    function winopenCurWork(assignOID) { wkcomm_showwkui(assignOID, "traceitem", 0, 0); }
    function modifyactlmtdt(assignOID) { dlg("../common/lmtdt.aspx?assign=" + assignOID, 420, 320, reloadme); }
    function oncancelact(assignOID, users, lines) { dlg("../common/cancelact.aspx?assign=" + assignOID, 480, 320 + users * 20 + lines * 14, reloadme); }
    function winopenSendHastn(userOID, userName, assignOID) {
        dlg("../HastnManager/SendHastnInfo.aspx?AcceptUserOID=" + userOID + "&AcceptUserName=" + encodeURIComponent(userName) + "&Title=" +
            encodeURIComponent(document.getElementById("hidTitle").value) + "&ProcessOID=" + document.getElementById("hidProcessOID").value + "&AssignmentOID=" + assignOID, 520, 400);
    }
    function onlmtmaychanged() { if (parent != window && parent.onlmtmaychanged) parent.onlmtmaychanged(); }
    </script>
    <script type="text/javascript" src="../js/CurWork/wkcomm.js"></script>
</head>
<body style="margin: 5px;">
    <form id="form1" runat="server">
    <asp:HiddenField ID="hidProcessOID" runat="server" />
    <asp:HiddenField ID="hidTitle" runat="server" />
    <div style="display: <%= subjectDisplay %>; padding: 3px; font-size: 10pt; font-weight: bold;">
        <asp:HyperLink ID="hlSubject" runat="server"></asp:HyperLink>
        <asp:HyperLink ID="hlProcLmt" runat="server"></asp:HyperLink>
    </div>
    <asp:GridView ID="GvWorkFlowDetial" runat="server" AutoGenerateColumns="False" CssClass="GVBody" Width="100%" CellPadding="3"
        OnRowDataBound="GvWorkFlowDetial_RowDataBound">
        <HeaderStyle CssClass="GVHeader" />
        <RowStyle CssClass="GVRow" />
        <AlternatingRowStyle CssClass="GVAlertRow" />
        <Columns>
            <asp:BoundField DataField="ID" HeaderText="序号" />
            <asp:TemplateField HeaderText="环节">
                <ItemTemplate><asp:Label ID="lbActivityName" runat="server"></asp:Label></ItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="处理人">
                <ItemTemplate><asp:HyperLink ID="hlPerformer" runat="server"></asp:HyperLink></ItemTemplate>
            </asp:TemplateField>
            <asp:BoundField DataField="EnterTime" HeaderText="到达时间" DataFormatString="{0:yyyy-MM-dd HH:mm}" HtmlEncode="false" />
            <asp:BoundField DataField="LeaveTime" HeaderText="离开时间" DataFormatString="{0:yyyy-MM-dd HH:mm}" HtmlEncode="false" />
            <asp:TemplateField HeaderText="办理时限">
                <ItemTemplate><asp:HyperLink ID="hlActLmt" runat="server"></asp:HyperLink></ItemTemplate>
            </asp:TemplateField>
            <asp:BoundField DataField="DelayedMinutesText" HeaderText="延时时间" />
            <asp:TemplateField HeaderText="延时原因">
                <ItemTemplate><asp:Label ID="lbDelayReason" runat="server"></asp:Label></ItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="状态">
                <ItemTemplate><asp:HyperLink ID="hlState" runat="server" Text='<%# Eval("State") %>'></asp:HyperLink></ItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="操作">
                <ItemTemplate>
                    <asp:HyperLink ID="hlDuBan" runat="server" Visible="false" NavigateUrl="javascript:;" Text="督办"></asp:HyperLink>
                    <asp:HyperLink ID="hlCancel" runat="server" Visible="false" Text="取消"></asp:HyperLink>
                </ItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="处理意见">
                <ItemTemplate><asp:Label ID="lbOpinion" runat="server"></asp:Label></ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    </form>
</body>
</html>

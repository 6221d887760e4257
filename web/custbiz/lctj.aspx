<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="custbiz_lctj.aspx.cs" Inherits="custbiz_lctj" %>
<%@ Register TagPrefix="msp" Namespace="MSPractice.Web.UI.WebControls" Assembly="MSPractice.Web" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>业务流程工作统计</title>
    <link href="../css/grid.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript" src="../Js/ModalDialog.js"></script>
    <script type="text/javascript" src="../Js/CurWork/wkcomm.js"></script>
    <script type="text/javascript" src="../Js/CurWork/wkprocs.js"></script>
    <script type="text/javascript">
    // A user picked in the dialog (Biz/seldeptuser.aspx: "oid,name,deptOID,deptPath") joins the selection
    // ("userOID:userName:postOID:postName:deptOID:deptPath", separated by "|"), which the page then takes.
    function seluser() {
        var dlg = createMDIWindow("选择用户", 420, 480);
        dlg.setURL("../Biz/seldeptuser.aspx?rootoid=<%= mngRootDeptOID %>");
        dlg.setMask(true);
        dlg.setCloseHandler(function (d, v) {
            if (v == null || v === undefined || v == "") return;
            var u = String(v).split(","), hd = document.getElementById("hdselectedusers");
            hd.value = (hd.value == "" ? "" : hd.value + "|") + [u[0], u[1], 0, "", u[2], u[3]].join(":");
            __doPostBack("btnSelUser", "");
        });
        dlg.show();
        return false;
    }
    function onok() { return true; }
    // The processes a user took part in (d=1: those delayed) in the chosen business and period.
    function openbz(page, userOID, delays) {
        wkreg("", "");
        wkprocs_open("custbiz/" + page + "?u=" + userOID + "&d=" + delays + "&<%= procListPageArgs %>");
    }
    function opencommonbz(userOID, delays) { openbz("procscommon.aspx", userOID, delays); }
    function opencustbz(userOID, delays) { openbz("procscustbz.aspx", userOID, delays); }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <asp:HiddenField ID="hdselectedusers" runat="server" />
    <table width="100%">
        <tr>
            <td style="font-size: 9pt;">
                <div style="float: left">
                    <asp:RadioButtonList ID="rdTimeType" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" AutoPostBack="True" OnSelectedIndexChanged="rdTimeType_SelectedIndexChanged">
                        <asp:ListItem Value="0" Selected="True">按月</asp:ListItem>
                        <asp:ListItem Value="1">按年</asp:ListItem>
                        <asp:ListItem Value="2">指定时间段</asp:ListItem>
                    </asp:RadioButtonList>
                    <asp:DropDownList ID="ddlYear" runat="server" /><asp:DropDownList ID="ddlMonth" runat="server" />
                    <msp:MspCalendar ID="calStart" runat="server" AutoPosition="true" />
                    <asp:Label ID="lbCal" runat="server" Text="至" Font-Size="9pt" Visible="false" />
                    <msp:MspCalendar ID="calEnd" runat="server" AutoPosition="true" />
                </div>
                <div style="float: left">
                    &nbsp;<span>业务流程：</span><asp:DropDownList ID="ddlBizs" runat="server" />
                    <asp:Button ID="btnSelUser" runat="server" CssClass="imgbtn" Text="选择用户" OnClientClick="return seluser()" OnClick="btnSelUser_Click" />
                    <asp:Button ID="btnOK" runat="server" CssClass="imgbtn" Text="统 计" OnClientClick="return onok()" OnClick="btnOK_Click" />
                </div>
            </td>
        </tr>
        <tr>
            <td style="font-size: 9pt;">
                <span>(</span><span class="lbblueb"><%= selusers == null ? 0 : selusers.Count %></span><span>)个用户，工作合计</span><span class="lbblueb">(<%= totalProcCount %>)</span><span>份，其中延迟工作</span><span class="lbredb">(<%= totalDelayCount %>)</span><span>份</span>
            </td>
        </tr>
        <tr>
            <td>
                <div><%= dsHtmlString %></div>
            </td>
        </tr>
    </table>
    </form>
</body>
</html>

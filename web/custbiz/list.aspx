<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="custbiz_list.aspx.cs" Inherits="custbiz_list" %>
<%@ Register TagPrefix="eco" Namespace="Controls" Assembly="norviNia.Web" %>
<%@ Register TagPrefix="msp" Namespace="MSPractice.Web.UI.WebControls" Assembly="MSPractice.Web" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>custbz list</title>
    <link href="../Css/grid.css" type="text/css" rel="stylesheet" />
    <script src="../Js/util.js" type="text/javascript"></script>
    <script src="../Js/CurWork/wkcomm.js" type="text/javascript"></script>
    <script src="../Js/CurWork/wkprocs.js" type="text/javascript"></script>
    <script src="../Js/ModalDialog.js" type="text/javascript"></script>
    <script type="text/javascript">
    var reassignRootDeptOID = "<%= reassignRootDeptOID %>";
    // 改派: the new handler is picked under reassignRootDeptOID (the handler's own department without the root right),
    // the reason given in cfmreassign.aspx; the list is reloaded when it answers success ("1").
    function onreass(assignOID, olduser, deptOID) {
        var dlg = createMDIWindow("选择改派对象", 760, 460);
        dlg.setURL("../SelectOptions/SelectDepPostUserIndex.aspx?CheckType=single&depOid=" + (reassignRootDeptOID > 0 ? reassignRootDeptOID : deptOID));
        dlg.setMask(true);
        dlg.setCloseHandler(function (d, value) {
            if (!value) return;
            var a = String(value).split(":");   // postOID:userOID:name
            var cfm = createMDIWindow("改派工作", 480, 260);
            cfm.setURL("cfmreassign.aspx?assign=" + assignOID + "&touser=" + a[1] + "&topost=" + a[0] +
                "&oldun=" + encodeURIComponent(olduser) + "&newun=" + encodeURIComponent(a[2]));
            cfm.setMask(true);
            cfm.setCloseHandler(function (d, ok) { if (ok == "1") document.getElementById("btnSearch").click(); });
            cfm.show();
        });
        dlg.show();
    }
    // Several handlers: their list (reprocmis<proc>, an item reass_<assign>_<top department> each) opens under the link.
    function onselreass(procOID) {
        var list = document.getElementById("reprocmis" + procOID);
        list.style.display = list.style.display == "none" ? "block" : "none";
        for (var i = 0; i < list.children.length; i++) {
            list.children[i].style.cursor = "pointer";
            list.children[i].onclick = function () {
                var id = this.id.split("_");
                list.style.display = "none";
                onreass(id[1], this.innerText, id[2]);
            };
        }
    }
    </script>
    <style type="text/css">#bzProcListCtrl div { height: auto !important; }</style>
</head>
<body>
    <form id="form1" runat="server">
    <table width="100%">
        <tr>
            <td>
                <div style="float: left; font-size: 9pt;">
                    <asp:RadioButtonList ID="rdStates" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
                        <asp:ListItem Selected="True" Value="0">全部</asp:ListItem>
                        <asp:ListItem Value="1">运行中</asp:ListItem>
                        <asp:ListItem Value="2">已暂停</asp:ListItem>
                    </asp:RadioButtonList>
                    &nbsp;&nbsp;发起日起从：
                </div>
                <div style="float: left; font-size: 9pt;"><msp:MspCalendar ID="calStart" runat="server" AutoPosition="true" /></div>
                <div style="float: left; font-size: 9pt;">&nbsp;至&nbsp;</div>
                <div style="float: left; font-size: 9pt;"><msp:MspCalendar ID="calEnd" runat="server" AutoPosition="true" /></div>
                <div style="float: left; font-size: 9pt;">
                    &nbsp;&nbsp;紧急程度：<asp:DropDownList ID="ddlWorkImportance" runat="server" Font-Size="9pt">
                        <asp:ListItem Value="-1" Selected="True">全部</asp:ListItem>
                        <asp:ListItem Value="0">一般</asp:ListItem>
                        <asp:ListItem Value="1">紧急</asp:ListItem>
                        <asp:ListItem Value="2">非常紧急</asp:ListItem>
                    </asp:DropDownList>
                    &nbsp;<asp:Button ID="btnSearch" runat="server" CssClass="imgbtn" Text="查 询" OnClick="btnSearch_Click" />
                    &nbsp;<asp:Button ID="btnNew" runat="server" CssClass="imgbtn" Text="新 建" OnClick="btnNew_Click" />
                </div>
            </td>
        </tr>
        <tr>
            <td style="font-size: 9pt;">
                <asp:DropDownList ID="ddlBizCols" runat="server" Font-Size="9pt" /><asp:TextBox ID="txtSearchText" runat="server" CssClass="inputbox" />
                <asp:CheckBox ID="chkMine" runat="server" Text="只列出我待办的" />
            </td>
        </tr>
        <tr>
            <td>
                <eco:CustBizProcessListControl ID="bzProcListCtrl" runat="server" UISource="qksearch" OnPagerClick="bzProcListCtrl_PagerClick" OnExport="bzProcListCtrl_Export" OnChanged="bzProcListCtrl_Changed" />
            </td>
        </tr>
    </table>
    </form>
</body>
</html>

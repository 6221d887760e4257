<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="EditWork.aspx.cs" Inherits="CurWork_EditWork" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>主工作界面</title>
    <link href="../CSS/Main.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript" src="../Js/util.js"></script>
    <script type="text/javascript" src="../Js/CurWork/wkcomm.js"></script>
    <script type="text/javascript">
    // The older work page of a fixed flow: the item's facts, its forms (each in a frame showing ShowForm.aspx), the opinion
    // and the flow's history. Saving, submitting, sending back and finishing post the forms back as txtHtml0..n.
    var assignOID = "<%= AssignOID %>", opinionNullable = "<%= opinionNullable %>", actLimitDT = "<%= actLimitDTStr %>";
    var formsreadonly = false, sum = 0, newstimer = null;
    function formcount() {
        return parseInt(document.getElementById("txtFormCount").value || "0", 10);
    }
    // Each form's HTML with the values typed into it goes into the hidden field txtHtml{i}.
    function collectforms() {
        for (var i = 0; i < formcount(); i++) {
            var frm = document.getElementById("ifam" + i);
            if (!frm || !frm.contentWindow) continue;
            var h = document.getElementById("txtHtml" + i);
            if (!h) {
                h = document.createElement("input");
                h.type = "hidden";
                h.id = h.name = "txtHtml" + i;
                document.forms[0].appendChild(h);
            }
            h.value = oldformhtml(frm.contentWindow.document);
        }
    }
    function opinionok() {
        if (opinionNullable == "1" || Trim(document.getElementById("txtOpinion").value) != "") return true;
        alert("请填写意见。");
        return false;
    }
    function CheckData() {
        collectforms();
        return true;
    }
    function SubmitWork() {
        if (!opinionok()) return false;
        collectforms();
        return true;
    }
    function GoBack() {
        collectforms();
        return true;
    }
    function Complete() {
        if (!opinionok() || !confirm("确定要办结此项工作吗？")) return false;
        collectforms();
        return true;
    }
    // The submit and send-back dialogs: when one closes with a result, the work has gone on and the page closes.
    function ShowWindow(url, width, height) {
        var w = window.open(url, "wkdlg" + assignOID, "width=" + width + ",height=" + height + ",resizable=yes,scrollbars=yes");
        var t = window.setInterval(function () {
            if (w && w.closed) {
                window.clearInterval(t);
                if (w.returnValue) {
                    window.returnValue = 1;
                    window.close();
                }
            }
        }, 500);
    }
    // Shows form i of n.
    function ShowForm(i, n) {
        for (var k = 0; k < n; k++) {
            document.getElementById("ifam" + k).style.display = k == i ? "" : "none";
            document.getElementById("btnShowForm" + k).className = k == i ? "FormTabon" : "FormTabno";
        }
        document.getElementById("txtCurForm").value = i;
    }
    // The work is read-only or locked: the forms' fields can't be changed.
    function ShowTest() {
        formsreadonly = true;
    }
    function ShowTip(msg) {
        window.addEventListener("load", function () { document.getElementById("TipInfo").innerText = msg; });
    }
    function updatetoptitle(title) {
        document.title = "主工作界面" + title;
    }
    function CloseModalWin2() {
    }
    function viewactinfo(actOID) {
        wkcomm_viewactinfo(actOID);
    }
    function viewactcancelinfo(assign) {
        window.open("../common/getCSinfo.aspx?type=CA&assign=" + assign, "actinfo", "width=420,height=300,resizable=yes");
    }
    // The process's time limit, kept in procLimitDT until the work is saved.
    function modifyproclmtdt() {
        var v = prompt("流程办理时限（yyyy-MM-dd HH:mm:ss，空为不限）：", document.getElementById("procLimitDT").value);
        if (v == null) return;
        document.getElementById("procLimitDT").value = Trim(v);
        document.getElementById("hlProcLimitDate").innerText = Trim(v) == "" ? "不限" : Trim(v);
    }
    // The edit time runs out: the work is saved by the hidden button.
    function AutoSave() {
        if (--sum > 0) return;
        window.clearInterval(newstimer);
        collectforms();
        document.getElementById("btnHid").click();
    }
    window.addEventListener("load", function () {
        if (!formsreadonly) return;
        for (var i = 0; i < formcount(); i++) {
            var frm = document.getElementById("ifam" + i);
            var els = frm ? frm.contentWindow.document.querySelectorAll("input, textarea, select") : [];
            for (var j = 0; j < els.length; j++) els[j].disabled = true;
        }
    });
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <input id="txtAssignOID" type="hidden" runat="server" />
    <input id="hidProcessOID" type="hidden" runat="server" />
    <input id="HidIsFirst" type="hidden" runat="server" />
    <input id="txtDelay" type="hidden" runat="server" />
    <input id="txtDelayFlag" type="hidden" runat="server" />
    <input id="txtFormCount" type="hidden" runat="server" />
    <asp:Button ID="btnHid" runat="server" style="display: none;" OnClick="btnHid_Click" />
    <table border="0" cellpadding="0" cellspacing="0" width="95%" align="center">
        <tr>
            <td style="height: 28px; text-align: left;">
                <asp:ImageButton ID="btnEdit" runat="server" ImageUrl="~/Images/CurWork/编辑.gif" AlternateText="编辑" ToolTip="编辑" OnClick="btnEdit_Click" />
                <asp:ImageButton ID="BtnSave" runat="server" ImageUrl="~/Images/CurWork/保存.gif" AlternateText="保存" ToolTip="保存" OnClientClick="return CheckData()" OnClick="BtnSave_Click" />
                <asp:ImageButton ID="btnBack" runat="server" ImageUrl="~/Images/CurWork/退回.gif" AlternateText="退回" ToolTip="退回" OnClientClick="return GoBack()" OnClick="btnBack_Click" />
                <asp:ImageButton ID="BtnSubmit" runat="server" ImageUrl="~/Images/CurWork/提交.gif" AlternateText="提交" ToolTip="提交" OnClientClick="return SubmitWork()" OnClick="BtnSubmit_Click" />
                <asp:ImageButton ID="btnFinish" runat="server" ImageUrl="~/Images/CurWork/完成.gif" AlternateText="完成" ToolTip="完成" OnClientClick="return Complete()" OnClick="btnFinish_Click" />
            </td>
            <td style="text-align: right;">
                <asp:Image ID="ImgEdit" runat="server" ToolTip="锁定状态" ImageUrl="~/Images/CurWork/main_suo.gif" />
            </td>
        </tr>
    </table>
    <table align="center" border="0" cellpadding="4" cellspacing="1" width="95%" class="TableBody">
        <tr class="TableRowAlert">
            <td align="right" style="width: 15%"><asp:Label ID="labSecrecyLevel" runat="server" ForeColor="Red" />工作主题：</td>
            <td style="background: #ffffff; width: 35%;"><asp:TextBox ID="txtSubject" runat="server" Width="98%" CssClass="TEXT" MaxLength="50" /></td>
            <td align="right" style="width: 15%">归档位置：</td>
            <td style="background: #ffffff; width: 35%;">
                <asp:DropDownList ID="ddlCatalog" runat="server" />
                <asp:Label ID="lbCatalog" runat="server" Visible="false" />
            </td>
        </tr>
        <tr class="TableRowAlert">
            <td align="right">流程：</td>
            <td style="background: #ffffff;"><asp:Label ID="labBizCharacter" runat="server" /></td>
            <td align="right">业务分类：</td>
            <td style="background: #ffffff;">
                <asp:Label ID="labDeptCatalogOID" runat="server" Visible="false" />
                <asp:DropDownList ID="ddlDeptCatalog" runat="server" />
            </td>
        </tr>
        <tr class="TableRowAlert">
            <td align="right">发起人：</td>
            <td style="background: #ffffff;"><asp:Label ID="lbBeginner" runat="server" /></td>
            <td align="right">发起时间：</td>
            <td style="background: #ffffff;"><asp:Label ID="lbBeginTime" runat="server" /></td>
        </tr>
        <tr class="TableRowAlert">
            <td align="right">是否下游流程：</td>
            <td style="background: #ffffff;"><asp:Label ID="lbIsSubProc" runat="server" /></td>
            <td align="right">流程办理时限：</td>
            <td style="background: #ffffff;">
                <asp:HyperLink ID="hlProcLimitDate" runat="server" />
                <input id="procLimitDT" name="procLimitDT" type="hidden" value="<%= procLimitDTStr %>" />
            </td>
        </tr>
        <tr class="TableRowAlert">
            <td align="right">所处环节：</td>
            <td style="background: #ffffff;"><asp:HyperLink ID="hlActivityName" runat="server" /></td>
            <td align="right">环节办理时限：</td>
            <td style="background: #ffffff;"><asp:Label ID="lbDays" runat="server" /></td>
        </tr>
        <tr class="TableRowAlert">
            <td align="right">呈送人：</td>
            <td style="background: #ffffff;"><%= fromuserhtml %></td>
            <td align="right">呈送时间：</td>
            <td style="background: #ffffff;"><asp:Label ID="lbFormTime" runat="server" /></td>
        </tr>
    </table>
    <table align="center" border="0" cellpadding="4" cellspacing="1" width="95%" class="TableBody">
        <tr class="TableRowAlert">
            <td>表单：<asp:Label ID="labFormName" runat="server" /></td>
        </tr>
        <tr class="TableRowAlert">
            <td id="tdFormTitle" runat="server"></td>
        </tr>
        <tr>
            <td id="tdForm" runat="server" style="background: #ffffff;"></td>
        </tr>
    </table>
    <table align="center" border="0" cellpadding="4" cellspacing="1" width="95%" class="TableBody">
        <tr class="TableRowAlert">
            <td>意见 &nbsp; 常用语：<asp:DropDownList ID="drpOpinion" runat="server"
                onchange="if(this.options[this.selectedIndex].value!='-1'){txtOpinion.value=txtOpinion.value+this.options[this.selectedIndex].text;}txtOpinion.focus(); this.selectedIndex=0" /></td>
        </tr>
        <tr>
            <td style="background: #ffffff;"><asp:TextBox ID="txtOpinion" runat="server" CssClass="textarea" TextMode="MultiLine" Width="98%" Rows="4" /></td>
        </tr>
    </table>
    <table align="center" border="0" cellpadding="4" cellspacing="1" width="95%" class="TableBody">
        <tr class="TableRowAlert"><td>流转历史</td></tr>
        <tr>
            <td>
                <asp:GridView ID="gvWorkList" runat="server" Width="100%" AutoGenerateColumns="False" CssClass="GVBody" BorderWidth="0px"
                    CellPadding="3" CellSpacing="1" DataKeyNames="AssignOID,DelayReason,Consigner" OnRowDataBound="gvWorkList_RowDataBound">
                    <AlternatingRowStyle CssClass="GVAlertRow" />
                    <RowStyle CssClass="GVRow" />
                    <HeaderStyle CssClass="GVHeader" />
                    <EmptyDataRowStyle CssClass="GVEmptyRow" />
                    <EmptyDataTemplate><span class="GVEmptyTemplate">无流转历史</span></EmptyDataTemplate>
                    <Columns>
                        <asp:BoundField DataField="ID" HeaderText="序号" />
                        <asp:TemplateField HeaderText="所处环节"><ItemTemplate><asp:Label ID="lbActivityName" runat="server" /></ItemTemplate></asp:TemplateField>
                        <asp:BoundField DataField="Performer" HeaderText="处理人" />
                        <asp:BoundField DataField="PerformerPost" HeaderText="岗位" />
                        <asp:BoundField DataField="PerformerDept" HeaderText="部门" />
                        <asp:BoundField DataField="EnterTime" HeaderText="到达时间" />
                        <asp:BoundField DataField="LeaveTime" HeaderText="离开时间" />
                        <asp:TemplateField HeaderText="办理时限"><ItemTemplate><asp:Label ID="lbActLmt" runat="server" /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="状态"><ItemTemplate><asp:HyperLink ID="hlState" runat="server" Text='<%# Eval("State") %>' ToolTip='<%# Eval("StateMemo") %>' /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="说明"><ItemTemplate></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="处理意见"><ItemTemplate><asp:Label ID="lbOpinion" runat="server" /></ItemTemplate></asp:TemplateField>
                    </Columns>
                </asp:GridView>
            </td>
        </tr>
    </table>
    <table align="center" border="0" cellpadding="4" cellspacing="1" width="95%" class="TableBody">
        <tr class="TableRowAlert"><td><asp:Label ID="TipInfo" runat="server" ForeColor="Red" Width="95%" />&nbsp;</td></tr>
    </table>
    </form>
</body>
</html>

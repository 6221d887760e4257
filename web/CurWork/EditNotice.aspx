<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="EditNotice.aspx.cs" Inherits="CurWork_EditNotice" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head id="Head1" runat="server">
    <title>主工作界面</title>
    <link href="../CSS/Main.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript" src="../Js/util.js"></script>
    <script type="text/javascript" src="../Js/CurWork/wkcomm.js"></script>
    <script type="text/javascript">
    // The older work page of a free flow or a notice: the item's facts, the text, the opinion, the attachments and the
    // flow's history. A notice is finished by its initiator, who chooses who publishes it (FinishNotice.aspx).
    var assignOID = "<%= AssignOID %>", procOID = "<%= WkItem.ProcessOID %>", opinionNullable = "<%= opinionNullable %>";
    var actLimitDT = "<%= actLimitDTStr %>", countDown = "<%= System.Configuration.ConfigurationManager.AppSettings["CountDown"] %>";
    var readonlyfields = false;
    function opinionok() {
        var op = document.getElementById("txtOpinion");
        if (opinionNullable == "1" || !op || Trim(op.value) != "") return true;
        alert("请填写意见。");
        return false;
    }
    function CheckData() {
        return true;
    }
    function SubmitWork() {
        return opinionok();
    }
    function GoBack() {
        return true;
    }
    // A notice's publisher is chosen before it is finished; the choice goes back in txtNoticeUser.
    function Complete() {
        if (!opinionok()) return false;
        if (document.getElementById("labBizCharacter").innerText != "通知公告" || document.getElementById("txtNoticeUser").value != "") {
            return confirm("确定要办结此项工作吗？");
        }
        var w = window.open("FinishNotice.aspx?ProcessOID=" + procOID, "finishnotice" + assignOID, "width=480,height=320,resizable=yes,scrollbars=yes");
        var t = window.setInterval(function () {
            if (w && w.closed) {
                window.clearInterval(t);
                if (w.returnValue) {
                    document.getElementById("txtNoticeUser").value = w.returnValue;
                    document.getElementById("btnFinish").click();
                }
            }
        }, 500);
        return false;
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
    // The work is locked: its text can't be changed.
    function ShowTest() {
        readonlyfields = true;
    }
    function ShowTip(msg) {
        window.addEventListener("load", function () { document.getElementById("TipInfo").innerText = msg; });
    }
    function updatetoptitle(title) {
        document.title = "主工作界面" + title;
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
    window.addEventListener("load", function () {
        if (readonlyfields) document.getElementById("txtContent").readOnly = true;
    });
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <script type="text/javascript">
    // Here CloseModalWin ends the page's wait after an action, it does not close the window (as the script of the dialog pages does).
    function CloseModalWin() {
    }
    </script>
    <input id="txtAssignOID" type="hidden" runat="server" />
    <input id="txtProcessOID" type="hidden" runat="server" />
    <input id="txtNoticeUser" type="hidden" runat="server" />
    <input id="txtDelay" type="hidden" runat="server" />
    <input id="txtDelayFlag" type="hidden" runat="server" />
    <input id="HidIsFirst" type="hidden" runat="server" />
    <table border="0" cellpadding="0" cellspacing="0" width="95%" align="center">
        <tr>
            <td style="height: 28px; text-align: left;">
                <asp:ImageButton ID="btnEdit" runat="server" ImageUrl="~/Images/CurWork/编辑.gif" AlternateText="编辑" ToolTip="编辑" OnClick="btnEdit_Click" />
                <asp:ImageButton ID="BtnSave" runat="server" ImageUrl="~/Images/CurWork/保存.gif" AlternateText="保存" ToolTip="保存" OnClientClick="return CheckData() " OnClick="BtnSave_Click" />
                <asp:ImageButton ID="btnBack" runat="server" ImageUrl="~/Images/CurWork/退回.gif" AlternateText="退回" ToolTip="退回" OnClientClick="return GoBack()" OnClick="btnBack_Click" />
                <asp:ImageButton ID="BtnSubmit" runat="server" ImageUrl="~/Images/CurWork/提交.gif" AlternateText="提交" ToolTip="提交" OnClientClick="return SubmitWork()" OnClick="BtnSubmit_Click" />
                <asp:ImageButton ID="btnFinish" runat="server" ImageUrl="~/Images/CurWork/完成.gif" AlternateText="完成" ToolTip="完成" OnClientClick="return Complete()" OnClick="btnFinish_Click" />
                <label id="labCountDown" runat="server" style="width: 120px; color: #DC143C; font-weight: bold;"></label>
                <asp:TextBox ID="txtCountDown" runat="server" ForeColor="Crimson" Font-Bold="true" Width="20px" style="display:none" />
            </td>
            <td style="width: 105px; padding-right: 20px; text-align: right;">
                <asp:Image ID="ImgEdit" runat="server" ToolTip="锁定状态" ImageUrl="~/Images/CurWork/main_suo.gif" />
            </td>
        </tr>
    </table>
    <table align="center" border="0" cellpadding="4" cellspacing="1" width="95%" class="TableBody">
        <tr class="TableRowAlert">
            <td align="right" style="width: 15%">
                <asp:Label ID="labSecrecyLevel" runat="server" ForeColor="Red" />
                工作主题：
            </td>
            <td style="background: #ffffff; width: 35%;" align="left">
                <asp:TextBox ID="txtSubject" runat="server" Width="98%" CssClass="TEXT" MaxLength="50" onblur="return CheckTextValue(this)" /></td>
            <td align="right" style="width: 15%">归档位置：</td>
            <td style="background: #ffffff; width: 35%;" align="center">
                <asp:DropDownList ID="ddlCatalog" runat="server" />
                <asp:Label ID="lbCatalog" runat="server" Visible="false" />
            </td>
        </tr>
        <tr class="TableRowAlert">
            <td align="right" style="width: 15%">流程：</td>
            <td align="center" style="background: #ffffff; width: 35%;"><asp:Label ID="labBizCharacter" runat="server" /></td>
            <td align="right" style="width: 15%">业务分类：</td>
            <td align="center" style="background: #ffffff">
                <asp:Label ID="labDeptCatalogOID" runat="server" Visible="false" />
                <asp:DropDownList ID="ddlDeptCatalog" runat="server" />
            </td>
        </tr>
        <tr class="TableRowAlert">
            <td align="right" style="width: 15%">发起人：</td>
            <td align="center" style="background: #ffffff; width: 35%;"><asp:Label ID="lbBeginner" runat="server" /></td>
            <td align="right" style="width: 15%">发起时间：</td>
            <td align="center" style="background: #ffffff"><asp:Label ID="lbBeginTime" runat="server" /></td>
        </tr>
        <tr class="TableRowAlert">
            <td align="right" style="width: 15%">是否下游流程：</td>
            <td align="center" style="background: #ffffff"><asp:Label ID="lbIsSubProc" runat="server" /></td>
            <td align="right" style="width: 15%">流程办理时限：</td>
            <td align="center" style="background: #ffffff; width: 35%;">
                <asp:HyperLink ID="hlProcLimitDate" runat="server" />
                <input id="procLimitDT" name="procLimitDT" type="hidden" value="<%= procLimitDTStr %>" />
            </td>
        </tr>
        <tr class="TableRowAlert">
            <td align="right" style="width: 15%">所处环节：</td>
            <td align="center" style="background: #ffffff; width: 35%;"><asp:Label ID="lbActivityName" runat="server" /></td>
            <td align="right" style="width: 15%">环节办理时限：</td>
            <td align="center" style="background: #ffffff; width: 35%;"><asp:Label ID="lbDays" runat="server" /></td>
        </tr>
        <tr class="TableRowAlert">
            <td align="right" style="width: 15%">呈送人：</td>
            <td align="center" style="background: #ffffff; width: 35%;"><%= fromuserhtml %></td>
            <td align="right" style="width: 15%">呈送时间：</td>
            <td align="center" style="background: #ffffff"><asp:Label ID="lbFormTime" runat="server" /></td>
        </tr>
        <tr class="TableRowAlert">
            <td align="right" style="width: 15%">正文：</td>
            <td colspan="3" style="background: #ffffff">
                <asp:TextBox ID="txtContent" runat="server" CssClass="textarea" TextMode="MultiLine" Width="98%" Rows="6" Font-Size="10pt" />
            </td>
        </tr>
    </table>
    <table id="tabOpinion" runat="server" width="95%" border="0" cellpadding="0" cellspacing="0" align="center">
        <tr>
            <td style="padding-left: 20px; text-align: left;">意见 &nbsp;</td>
            <td style="width: 250px;">
                常用语：<asp:DropDownList ID="drpOpinion" runat="server"
                    onchange="if(this.options[this.selectedIndex].value!='-1'){txtOpinion.value=txtOpinion.value+this.options[this.selectedIndex].text;}txtOpinion.focus(); this.selectedIndex=0" />
            </td>
        </tr>
    </table>
    <table id="tabtxtOpinion" runat="server" class="TableBody" width="95%" border="0" cellpadding="4" cellspacing="1" align="center">
        <tr id="trOpinion" runat="server" class="TableRowAlert">
            <td><asp:TextBox ID="txtOpinion" runat="server" CssClass="textarea" TextMode="MultiLine" Width="98%" Rows="5" /></td>
        </tr>
    </table>
    <table align="center" class="TableBody" border="0" cellpadding="4" cellspacing="1" width="95%">
        <tr class="TableRowAlert">
            <td>附件<asp:Label ID="labAttachCount" runat="server" Text="(?)" Width="34px" /><asp:Label ID="lbAttachDelTip" runat="server"
                Font-Size="9pt" ForeColor="Crimson" Text="(注意:新上传的附件,提交后将不再允许删除)" Visible="false" /></td>
        </tr>
        <tr>
            <td style="background: #ffffff;">
                <iframe id="ifmAttach" width="100%" height="150" frameborder="0" src="AttachFile.aspx?AssignOID=<% Response.Write(AssignOID); %>&ReadOnly=<% Response.Write(ReadOnly); %>&SecrecyLevel=<% Response.Write(WkItem.SecrecyLevel.ToString()); %>"></iframe>
            </td>
        </tr>
        <tr class="TableRowAlert"><td>流转历史</td></tr>
        <tr>
            <td>
                <asp:GridView ID="CtrlGrid" runat="server" Width="100%" AutoGenerateColumns="False" CssClass="GVBody" BorderWidth="0px" BorderStyle="None"
                    CellPadding="3" CellSpacing="1" AllowSorting="true" DataKeyNames="AssignOID,WaitingForReturn,DelayReason,Consigner" OnRowDataBound="gvWorkList_RowDataBound">
                    <AlternatingRowStyle CssClass="GVAlertRow" />
                    <RowStyle CssClass="GVRow" />
                    <HeaderStyle CssClass="GVHeader" />
                    <EmptyDataRowStyle CssClass="GVEmptyRow" />
                    <EmptyDataTemplate><span class="GVEmptyTemplate">无流转历史</span></EmptyDataTemplate>
                    <Columns>
                        <asp:BoundField DataField="ID" HeaderText="序号" ItemStyle-Width="3%" />
                        <asp:TemplateField HeaderText="所处环节" ItemStyle-Width="15%"><ItemTemplate><asp:Label ID="lbActivityName" runat="server" /></ItemTemplate></asp:TemplateField>
                        <asp:BoundField DataField="Performer" HeaderText="处理人" ItemStyle-Width="6%" />
                        <asp:BoundField DataField="PerformerPost" HeaderText="岗位" ItemStyle-Width="9%" />
                        <asp:TemplateField HeaderText="部门" ItemStyle-Width="15%"><ItemTemplate><asp:Label ID="Label2" runat="server" Text='<%# Eval("PerformerDept") %>' /></ItemTemplate></asp:TemplateField>
                        <asp:BoundField DataField="EnterTime" HeaderText="到达时间" ItemStyle-Width="8%" />
                        <asp:BoundField DataField="LeaveTime" HeaderText="离开时间" ItemStyle-Width="8%" />
                        <asp:TemplateField HeaderText="办理时限" ItemStyle-Width="8%"><ItemTemplate><asp:Label ID="lbActLmt" runat="server" /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="状态" ItemStyle-Width="7%"><ItemTemplate><asp:HyperLink ID="hlState" runat="server" Text='<%# Eval("State") %>' ToolTip='<%# Eval("StateMemo") %>' /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="说明" ItemStyle-Width="7%"><ItemTemplate></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="处理意见" ItemStyle-Width="27%"><ItemTemplate><asp:Label ID="lbOpinion" runat="server" /></ItemTemplate></asp:TemplateField>
                    </Columns>
                </asp:GridView>
            </td>
        </tr>
    </table>
    <table align="center" class="TableBody" border="0" cellpadding="4" cellspacing="1" width="95%">
        <tr class="TableRowAlert">
            <td><asp:Label ID="TipInfo" runat="server" Width="95%" ForeColor="Red" />&nbsp;</td>
        </tr>
    </table>
    </form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="scheming_edit.aspx.cs" Inherits="DepAdmin_scheming_edit" %>
<%@ Register Src="~/Common/UserControl/AspnetCalendar.ascx" TagName="AspnetCalendar" TagPrefix="uc1" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>计划任务</title>
    <script language="javascript" type="text/javascript" src="../../js/util.js"></script>
    <script type="text/javascript" src="../../Js/Calendar.js"></script>
    <script type="text/javascript" src="../../Js/ModalDialog.js"></script>
    <script type="text/javascript" src="edit.js"></script>
    <script type="text/javascript">var selUserRootDeptOID = <%= selUserRootDeptOID %>, taskOID = "<%= taskOID %>", rootDeptOID = <%= norviNia.Web.Common.SysBizInfo.SysBizString.Instance.DepRoot %>;</script>
    <link href="./edit.css" type="text/css" rel="stylesheet" />
</head>
<body>
    <form id="form1" runat="server">
    <div style="display: none">
        <asp:TextBox ID="txtToDeptOIDs" runat="server" />
        <asp:TextBox ID="txtToUserOIDs" runat="server" />
        <input type="hidden" id="txtSelBiz" name="txtSelBiz" />
        <input type="hidden" id="txtUserToAdd" name="txtUserToAdd" />
        <input type="hidden" id="txtDelayUserToAdd" name="txtDelayUserToAdd" />
        <input type="hidden" id="txtAttachToAdd" name="txtAttachToAdd" />
        <input type="hidden" id="clearlastdraft" name="clearlastdraft" />
    </div>
    <asp:Button ID="btnPreview" runat="server" OnClientClick="return confirmpreview()" CssClass="buttoncss" Text="预 览" Width="70px" OnClick="btnPreview_Click" />
    <asp:Button ID="btnSave" runat="server" OnClientClick="return confirmsave()" CssClass="buttoncss" Text="保 存" Width="70px" OnClick="btnSave_Click" />
    <asp:Label ID="lbError" runat="server" Text="" />
    <asp:Panel ID="panelUsersAndFlow" runat="server" CssClass="panelDiv" GroupingText="基本设置" Width="390px">
        <asp:LinkButton ID="lkbtnSelBiz" runat="server" OnClientClick="return selbiz()" OnClick="lkbtnSelBiz_Click">点击选择流程：</asp:LinkButton>
        <asp:TextBox ID="txtBiz" runat="server" Width="280px" ReadOnly="true" />
        <asp:Button ID="btnAddUser" runat="server" ToolTip="添加用户" OnClientClick="return addtaskuser()" CssClass="minibuttoncss" Text="+" OnClick="btnAddUser_Click" />
        <asp:Button ID="btnRemoveUser" runat="server" ToolTip="移除用户" OnClientClick="return removetaskuser()" CssClass="minibuttoncss" Text="-" OnClick="btnRemoveUser_Click" />
        <asp:ListBox ID="listUsers" runat="server" Width="99%" />
        <asp:RadioButton ID="rdAnyUser" runat="server" Text="任一用户发起即可" GroupName="rdsExecUserType" Checked="true" />
        <asp:RadioButton ID="rdAllUser" runat="server" Text="所有用户都得发起" GroupName="rdsExecUserType" />
        <asp:DropDownList ID="ddlState" runat="server">
            <asp:ListItem Value="0">暂停</asp:ListItem>
            <asp:ListItem Selected="true" Value="1">启用</asp:ListItem>
        </asp:DropDownList>
        <asp:CheckBox ID="chkSendSMS" runat="server" Text="发送手机短信" Checked="true" />
        <asp:CheckBox ID="chkSendEmail" runat="server" Text="发送Email" Checked="false" />
    </asp:Panel>
    <asp:Panel ID="panelTimes" runat="server" CssClass="panelDiv" GroupingText="任务时间" Width="390px">
        <uc1:AspnetCalendar ID="txtStartDate" runat="server" Width="65px" />
        <uc1:AspnetCalendar ID="txtEndDate" runat="server" Width="65px" />
        <asp:DropDownList ID="ddlHH" runat="server" />
        <asp:DropDownList ID="ddlMin" runat="server" />
        <asp:RadioButton ID="rdEveryDay" runat="server" onclick="setIntervalType(0)" Text="每" GroupName="rdsTimeIntervalType" Checked="true" />
        <asp:DropDownList ID="ddlEveryDayCount" runat="server" />
        <asp:RadioButton ID="rdEveryWeek" runat="server" onclick="setIntervalType(1)" Text="每" GroupName="rdsTimeIntervalType" />
        <asp:DropDownList ID="ddlEveryWeekCount" runat="server" />
        <asp:RadioButton ID="rdEveryMonth" runat="server" onclick="setIntervalType(2)" Text="每月" GroupName="rdsTimeIntervalType" />
        <asp:CheckBox ID="chkPassHoliday" runat="server" Text="遇节假日顺延" Checked="false" />
        <div id="divMonthSettings" style="display: <%= monthSettingsDisplay %>">
        <asp:CheckBoxList ID="chkListMonths" runat="server" RepeatColumns="6" />
        <asp:RadioButton ID="rdDayInMonth" runat="server" onclick="setMonthDayType(0)" Text="在每月的" GroupName="rdsMonthIntervalType" Checked="true" />
        <asp:DropDownList ID="ddlDayOfMonth" runat="server" />
        <asp:RadioButton ID="rdWeekInMonth" runat="server" onclick="setMonthDayType(1)" Text="在每月的" GroupName="rdsMonthIntervalType" />
        <asp:DropDownList ID="ddlMonthWhichWeek" runat="server">
            <asp:ListItem Selected="true">第一个</asp:ListItem>
            <asp:ListItem>最后一个</asp:ListItem>
        </asp:DropDownList>
        <asp:DropDownList ID="ddlMonthWeeks" runat="server" />
        </div>
    </asp:Panel>
    <asp:Panel ID="panelAutoDraft" runat="server" CssClass="panelDiv" GroupingText="自动发起" Width="355px">
        <asp:CheckBox ID="chkAutoDraft" runat="server" Text="自动发起" Checked="true" AutoPostBack="true" OnCheckedChanged="chkAutoDraft_CheckedChanged" />
        <asp:DropDownList ID="ddlWorkImportance" runat="server">
            <asp:ListItem Value="-1" Selected="true">默认</asp:ListItem>
            <asp:ListItem Value="0">一般</asp:ListItem>
            <asp:ListItem Value="1">紧急</asp:ListItem>
            <asp:ListItem Value="2">非常紧急</asp:ListItem>
        </asp:DropDownList>
        <asp:Button ID="btnTest" runat="server" OnClientClick="return ontest()" CssClass="minibuttoncss2" Text="测试" Enabled="false" OnClick="btnTest_Click" />
        <asp:CheckBox ID="chkMultiInstanceMode" runat="server" Text="为每个接收人各发起一份业务" AutoPostBack="true" OnCheckedChanged="chkMultiInstanceMode_CheckedChanged" />
        <asp:Button ID="btnSelToDepts" runat="server" OnClientClick="return onseldepts()" CssClass="minibuttoncss2" Width="80px" Text="设置接收部门" />
        <asp:Button ID="btnSelToUsers" runat="server" OnClientClick="return onselusers()" CssClass="minibuttoncss2" Width="70px" Text="设置接收人" />
        <asp:DropDownList ID="ddlInsertFMTSubjectFormat" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlInsertFMTSubjectFormat_SelectedIndexChanged" />
        <asp:TextBox ID="txtSubjectFormat" runat="server" Width="97%" TextMode="MultiLine" />
        <asp:TextBox ID="txtDraftOpinion" runat="server" Rows="6" Width="97%" TextMode="MultiLine" />
        <asp:Label ID="lbAttach" runat="server" Text="要自动上传的附件：" />
        <asp:Button ID="btnAddAttach" runat="server" ToolTip="添加附件" OnClientClick="return addtaskattach()" CssClass="minibuttoncss" Text="+" OnClick="btnAddAttach_Click" />
        <asp:Button ID="btnRemoveAttach" runat="server" ToolTip="移除附件" OnClientClick="return removetaskattach()" CssClass="minibuttoncss" Text="-" OnClick="btnRemoveAttach_Click" />
        <asp:Button ID="btnDownloadAttach" runat="server" ToolTip="下载附件" OnClientClick="return dltaskattach()" CssClass="minibuttoncss" Text="↓" OnClick="btnDownloadAttach_Click" />
        <asp:ListBox ID="listAttach" runat="server" Rows="8" Width="99%" />
    </asp:Panel>
    <asp:Panel ID="panelTip" runat="server" CssClass="panelDiv" GroupingText="提前通知" Width="350px">
        <asp:DropDownList ID="ddlInformDay" runat="server" />
        <asp:DropDownList ID="ddlInformHour" runat="server" />
        <asp:DropDownList ID="ddlInformMinute" runat="server" />
        <asp:DropDownList ID="ddlInsertFMTInformIMContent" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlInsertFMTInformIMContent_SelectedIndexChanged" />
        <asp:Button ID="btnGenInformIMContent" runat="server" OnClientClick="return confirmgentxt(0)" CssClass="minibuttoncss2" Width="55px" Text="自动生成" OnClick="btnGenInformIMContent_Click" />
        <asp:TextBox ID="txtInformIMContent" runat="server" Rows="3" Width="97%" TextMode="MultiLine" />
        <asp:TextBox ID="txtInformInterval" runat="server" onblur="checkinterval()" Text="1440" Width="60px" />
    </asp:Panel>
    <asp:Panel ID="panelDelayTip" runat="server" CssClass="panelDiv" GroupingText="延时通知" Width="350px">
        <asp:DropDownList ID="ddlInsertFMTDelayIMContent1" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlInsertFMTDelayIMContent1_SelectedIndexChanged" />
        <asp:Button ID="btnGenDelayIMContent1" runat="server" OnClientClick="return confirmgentxt(1)" CssClass="minibuttoncss2" Width="55px" Text="自动生成" OnClick="btnGenDelayIMContent1_Click" />
        <asp:TextBox ID="txtDelayIMContent1" runat="server" Rows="3" Width="97%" TextMode="MultiLine" />
        <asp:Button ID="btnAddDelayUser" runat="server" ToolTip="添加用户" OnClientClick="return adddelayuser()" CssClass="minibuttoncss" Text="+" OnClick="btnAddDelayUser_Click" />
        <asp:Button ID="btnRemoveDelayUser" runat="server" ToolTip="移除用户" OnClientClick="return removedelayuser()" CssClass="minibuttoncss" Text="-" OnClick="btnRemoveDelayUser_Click" />
        <asp:ListBox ID="listDelayUsers" runat="server" Width="99%" />
        <asp:DropDownList ID="ddlInsertFMTDelayIMContent2" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlInsertFMTDelayIMContent2_SelectedIndexChanged" />
        <asp:Button ID="btnGenDelayIMContent2" runat="server" OnClientClick="return confirmgentxt(2)" CssClass="minibuttoncss2" Width="55px" Text="自动生成" OnClick="btnGenDelayIMContent2_Click" />
        <asp:TextBox ID="txtDelayIMContent2" runat="server" Rows="3" Width="97%" TextMode="MultiLine" />
    </asp:Panel>
    </form>
</body>
</html>

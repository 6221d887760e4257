<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ConsignRegWorkQuery.aspx.cs" Inherits="ConsignReg_ConsignRegWorkQuery" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="cc1" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>委托工作查询</title>
    <script src="../Js/Common.js" type="text/javascript"></script>
    <script type="text/javascript" src="../Js/CurWork/wkcomm.js"></script>
    <script type="text/javascript" src="../Js/CurWork/wkprocs.js"></script>
</head>
<body>
    <form id="form1" runat="server">
    <input id="lmtmaychanged" name="lmtmaychanged" type="hidden" value="0" />
    <asp:ScriptManager ID="ScriptManager1" runat="server">
    </asp:ScriptManager>
    <asp:HiddenField ID="txtReason" runat="server" />
    <asp:Panel ID="Panel1" runat="server" CssClass="SearchPanel" Width="100%" Height="30px">
        <div class="SearchDiv" onclick="ExpandTable(this)">查询条件：</div>
    </asp:Panel>
    <asp:Panel ID="Panel2" runat="server" Width="100%">
        <table>
            <tr class="TableRow">
                <td>
                    <asp:RadioButtonList ID="RadioList_Flag" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
                        <asp:ListItem Value="1" Selected="True">到达日期</asp:ListItem>
                        <asp:ListItem Value="2">办理日期</asp:ListItem>
                    </asp:RadioButtonList>
                    从<asp:TextBox ID="Txt_StartDate" runat="server" Width="80px" CssClass="TEXT" onclick="ShowDateControl(this);" />
                    至<asp:TextBox ID="Txt_EndDate" runat="server" Width="80px" CssClass="TEXT" onclick="ShowDateControl(this);" />
                </td>
            </tr>
            <tr class="TableRow">
                <td>
                    委托岗位：<asp:DropDownList ID="DropListConsignPost" runat="server" />
                    代理人：<asp:DropDownList ID="DropListRecplaceUser" runat="server" />
                    工作主题：<asp:TextBox ID="Txt_Title" runat="server" CssClass="TEXT" />
                    工作紧急程度：<asp:DropDownList ID="ddlWorkImportance" runat="server" Font-Size="9pt">
                        <asp:ListItem Value="-1" Selected="True">全部</asp:ListItem>
                        <asp:ListItem Value="0">一般</asp:ListItem>
                        <asp:ListItem Value="1">紧急</asp:ListItem>
                        <asp:ListItem Value="2">非常紧急</asp:ListItem>
                    </asp:DropDownList>
                    <asp:Button ID="BtnQueryConsign" runat="server" CssClass="ButtonCss" Text="查　询" OnClick="BtnQueryConsign_Click" />
                </td>
            </tr>
        </table>
    </asp:Panel>
    <cc1:CollapsiblePanelExtender ID="CollapsiblePanelExtender1" runat="server" TargetControlID="Panel2" ExpandControlID="Panel1" CollapseControlID="Panel1" Collapsed="False">
    </cc1:CollapsiblePanelExtender>
    <asp:Panel ID="Panel3" runat="server" CssClass="SearchPanel" Width="100%" Height="30px">
        <div class="SearchDiv" onclick="ExpandTable(this)">委托办理的工作：</div>
    </asp:Panel>
    <asp:UpdatePanel ID="UpdatePanel2" runat="server">
        <ContentTemplate>
    <asp:Panel ID="Panel4" runat="server" Width="100%">
        <asp:GridView ID="ConsignWorlQuery" runat="server" CssClass="GVBody" Width="100%" CellSpacing="1" CellPadding="3" BorderWidth="0px"
            AutoGenerateColumns="False" PageSize="15" OnRowDataBound="ConsignWorlQuery_RowDataBound" OnRowCommand="ConsignWorlQuery_RowCommand">
            <EmptyDataTemplate><span class="GVEmptyTemplate">没有委托办理的工作</span></EmptyDataTemplate>
            <AlternatingRowStyle CssClass="GVAlertRow" />
            <RowStyle CssClass="GVRow" HorizontalAlign="Center" />
            <HeaderStyle CssClass="GVHeader1" />
            <Columns>
                <asp:TemplateField HeaderText="工作主题">
                    <ItemStyle HorizontalAlign="Left" Wrap="False" />
                    <ItemTemplate><asp:HyperLink ID="hlSubject" runat="server" /></ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="ActivityName" HeaderText="环节" />
                <asp:BoundField DataField="ConsignPost" HeaderText="委托岗位" />
                <asp:BoundField DataField="ReplaceUser" HeaderText="代理人" />
                <asp:BoundField DataField="EnterTime" HeaderText="到达时间" DataFormatString="{0:yy-MM-dd HH:mm}" HtmlEncode="False" />
                <asp:TemplateField HeaderText="办理时间">
                    <ItemTemplate><asp:Label ID="lbLeaveTime" runat="server" /></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="处理意见">
                    <ItemTemplate><asp:Label ID="lbOpinion" runat="server" /></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="业务状态">
                    <ItemTemplate><asp:HyperLink ID="hlState" runat="server" /></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="操作">
                    <ItemTemplate>
                        <asp:LinkButton ID="lnkbtnCancel" runat="server" Visible="False" CausesValidation="False" CommandName="CancelProc" CommandArgument='<%# Eval("ProcessOID") %>' Text="中止"></asp:LinkButton>
                        <asp:LinkButton ID="lnkbtnSuspend" runat="server" Visible="False" CausesValidation="False" CommandName="SuspendProc" CommandArgument='<%# Eval("ProcessOID") %>' Text="暂停"></asp:LinkButton>
                        <asp:LinkButton ID="lnkbtnResume" runat="server" Visible="False" CausesValidation="False" CommandName="ResumeProc" CommandArgument='<%# Eval("ProcessOID") %>' Text="恢复"></asp:LinkButton>
                    </ItemTemplate>
                </asp:TemplateField>
            </Columns>
        </asp:GridView>
        <div id="CustomPager" runat="server" class="pager">
            <asp:Label ID="lblPageNavigate" runat="server" Text="第0页 / 共0页" Width="240px" />
            <asp:ImageButton ID="btnFirstPage" runat="server" CommandArgument="first" align="absmiddle" ImageUrl="~/Images/pager/frist.gif" OnClick="btnPageButton_Click" />&nbsp;
            <asp:ImageButton ID="btnPriorPage" runat="server" CommandArgument="previous" align="absmiddle" ImageUrl="~/Images/pager/pageup.gif" OnClick="btnPageButton_Click" />&nbsp;
            <asp:ImageButton ID="btnNextPage" runat="server" CommandArgument="next" align="absmiddle" ImageUrl="~/Images/pager/pagedown.gif" OnClick="btnPageButton_Click" />&nbsp;
            <asp:ImageButton ID="btnLastPage" runat="server" CommandArgument="last" align="absmiddle" ImageUrl="~/Images/pager/end.gif" OnClick="btnPageButton_Click" />&nbsp;跳转到第
            <input id="txtGoToPage" runat="server" type="text" class="TEXT" style="width: 20px" onkeypress="onlynumber()" />&nbsp;页&nbsp;
            <asp:ImageButton ID="btnGotoPage" runat="server" CommandArgument="Goto" align="absmiddle" ImageUrl="~/Images/pager/submit.gif" OnClick="btnPageButton_Click" />
        </div>
    </asp:Panel>
        </ContentTemplate>
    </asp:UpdatePanel>
    <cc1:CollapsiblePanelExtender ID="CollapsiblePanelExtender2" runat="server" TargetControlID="Panel4" ExpandControlID="Panel3" CollapseControlID="Panel3" Collapsed="False">
    </cc1:CollapsiblePanelExtender>
    </form>
</body>
</html>

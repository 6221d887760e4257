<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ConsignRegLogOut.aspx.cs" Inherits="ConsignReg_ConsignRegLogOut" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="cc1" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>注销委托页</title>
    <script src="../Js/Common.js" type="text/javascript"></script>
</head>
<body>
    <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server">
    </asp:ScriptManager>
    <asp:Panel ID="Panel1" runat="server" CssClass="SearchPanel" Width="100%" Height="30px">
        <div class="SearchDiv" onclick="ExpandTable(this)">委托中的委托关系：</div>
    </asp:Panel>
    <asp:Panel ID="Panel2" runat="server" Width="100%" Height="250px">
        <asp:GridView ID="GViewInfo" runat="server" CssClass="GVBody" Width="100%" DataKeyNames="OID" CellSpacing="1" CellPadding="3"
            BorderWidth="0px" AutoGenerateColumns="False" PageSize="5" AllowPaging="True"
            OnPageIndexChanging="GViewInfo_PageIndexChanging" OnRowDataBound="GViewInfo_RowDataBound">
            <EmptyDataTemplate><span class="GVEmptyTemplate">当前没有任何委托中的委托关系</span></EmptyDataTemplate>
            <AlternatingRowStyle CssClass="GVAlertRow" />
            <RowStyle CssClass="GVRow" HorizontalAlign="Center" />
            <HeaderStyle CssClass="GVHeader1" />
            <Columns>
                <asp:BoundField DataField="OID" HeaderText="记录编号" Visible="False" />
                <asp:TemplateField HeaderText='<input name="chkAll" type="checkbox" id="chkAll" onclick="CheckAll()" value="checkbox">'>
                    <ItemTemplate><asp:CheckBox ID="CBox_Select" runat="server" /></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="委托岗位">
                    <ItemTemplate><asp:Label ID="Label1" runat="server" ToolTip='<%# Eval("CNUserPostName") %>' Text='<%# CutString(Eval("CNUserPostName").ToString(), 8) %>'></asp:Label></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="委托申请日期">
                    <ItemTemplate><asp:Label ID="Label5" runat="server" ToolTip='<%# Eval("CREATEDATE") %>' Text='<%# Eval("CREATEDATE", "{0:yy-MM-dd HH:mm}") %>'></asp:Label></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="受托人">
                    <ItemTemplate><asp:Label ID="Label2" runat="server" Text='<%# Eval("CNReplaceName") %>'></asp:Label></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="受托确认日期">
                    <ItemTemplate><asp:Label ID="Label3" runat="server" ToolTip='<%# Eval("CONFIRMDATE") %>' Text='<%# Eval("CONFIRMDATE", "{0:yy-MM-dd HH:mm}") %>'></asp:Label></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="委托事由">
                    <ItemTemplate><asp:Label ID="Label6" runat="server" ToolTip='<%# Eval("REASON") %>' Text='<%# CutString(Eval("REASON").ToString(), 40) %>'></asp:Label></ItemTemplate>
                </asp:TemplateField>
            </Columns>
            <PagerSettings FirstPageText="第一页" LastPageText="最后一页" Mode="NextPreviousFirstLast" NextPageText="下一页" PreviousPageText="上一页" />
        </asp:GridView>
        <div align="right">
            <asp:Button ID="Btn_LogOut" runat="server" CssClass="ButtonCss" Text="注  销" OnClientClick="return CheckSelected('注销')" OnClick="Btn_LogOut_Click" />
        </div>
    </asp:Panel>
    <cc1:CollapsiblePanelExtender ID="CollapsiblePanelExtender2" runat="server" TargetControlID="Panel2" ExpandControlID="Panel1" CollapseControlID="Panel1" Collapsed="False">
    </cc1:CollapsiblePanelExtender>
    <asp:Panel ID="Panel3" runat="server" CssClass="SearchPanel" Width="100%" Height="30px">
        <div class="SearchDiv" onclick="ExpandTable(this)">已注销的委托关系：</div>
    </asp:Panel>
    <asp:Panel ID="Panel4" runat="server" Width="100%" Height="242px">
        <asp:GridView ID="LogOutedConsignReg" runat="server" CssClass="GVBody" Width="100%" CellSpacing="1" CellPadding="3"
            BorderWidth="0px" AutoGenerateColumns="False" PageSize="7" OnRowDataBound="LogOutedConsignReg_RowDataBound">
            <EmptyDataTemplate><span class="GVEmptyTemplate">当前没有任何已注销的委托关系</span></EmptyDataTemplate>
            <AlternatingRowStyle CssClass="GVAlertRow" />
            <RowStyle CssClass="GVRow" HorizontalAlign="Center" />
            <HeaderStyle CssClass="GVHeader1" />
            <Columns>
                <asp:BoundField DataField="OID" HeaderText="记录编号" Visible="False" />
                <asp:TemplateField HeaderText="委托岗位">
                    <ItemTemplate><asp:Label ID="Label1" runat="server" ToolTip='<%# Eval("CNUserPostName") %>' Text='<%# CutString(Eval("CNUserPostName").ToString(), 16) %>'></asp:Label></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="受托人">
                    <ItemTemplate><asp:Label ID="Label2" runat="server" Text='<%# Eval("CNReplaceName") %>'></asp:Label></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="委托事由">
                    <ItemTemplate><asp:Label ID="Label5" runat="server" ToolTip='<%# Eval("REASON") %>' Text='<%# CutString(Eval("REASON").ToString(), 20) %>'></asp:Label></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="委托申请日期">
                    <ItemTemplate><asp:Label ID="Label3" runat="server" ToolTip='<%# Eval("CREATEDATE") %>' Text='<%# Eval("CREATEDATE", "{0:yy-MM-dd HH:mm}") %>'></asp:Label></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="委托注销日期">
                    <ItemTemplate><asp:Label ID="Label6" runat="server" ToolTip='<%# Eval("LOGOUTDATE") %>' Text='<%# Eval("LOGOUTDATE", "{0:yy-MM-dd HH:mm}") %>'></asp:Label></ItemTemplate>
                </asp:TemplateField>
            </Columns>
        </asp:GridView>
        <div id="CustomPager" runat="server" align="right">
            <asp:Label ID="lblPageNavigate" runat="server" Text="当前第0页 / 总共0页" Width="240px"></asp:Label>
            <asp:ImageButton ID="btnFirstPage" runat="server" ImageUrl="~/Images/pager/frist.gif" OnClick="btnPageButton_Click" />
            <asp:ImageButton ID="btnPriorPage" runat="server" ImageUrl="~/Images/pager/pageup.gif" OnClick="btnPageButton_Click" />
            <asp:ImageButton ID="btnNextPage" runat="server" ImageUrl="~/Images/pager/pagedown.gif" OnClick="btnPageButton_Click" />
            <asp:ImageButton ID="btnLastPage" runat="server" ImageUrl="~/Images/pager/end.gif" OnClick="btnPageButton_Click" />
            跳转到第<input id="txtGoToPage" runat="server" class="TEXT" style="width: 40px" type="text" />页
            <asp:ImageButton ID="btnGotoPage" runat="server" ImageUrl="~/Images/pager/submit.gif" OnClick="btnPageButton_Click" />
        </div>
    </asp:Panel>
    <cc1:CollapsiblePanelExtender ID="CollapsiblePanelExtender1" runat="server" TargetControlID="Panel4" ExpandControlID="Panel3" CollapseControlID="Panel3" Collapsed="True">
    </cc1:CollapsiblePanelExtender>
    <script language="javascript" type="text/javascript">
        LoadCss("../", "Main.css");
    </script>
    </form>
</body>
</html>

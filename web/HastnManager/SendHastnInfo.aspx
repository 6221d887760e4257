<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SendHastnInfo.aspx.cs" Inherits="HastnManager_SendHastnInfo" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="cc1" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>发送督办页</title>
    <script src="../Js/Common.js" type="text/javascript"></script>
    <base target="_self" />
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server">
        </asp:ScriptManager>
        <asp:Panel ID="Panel1" runat="server" CssClass="SearchPanel" Width="100%" Height="30px">
        </asp:Panel>
        <asp:Panel ID="Panel2" runat="server" Width="100%">
            <table width="100%">
                <tr><td>工作主题：</td><td><asp:Label ID="Lab_Title" runat="server"></asp:Label></td></tr>
                <tr><td>督办人：</td><td><asp:Label ID="Lab_UserCNName" runat="server"></asp:Label></td></tr>
                <tr><td>被督办人：</td><td><asp:Label ID="Lab_AcceptUserName" runat="server"></asp:Label></td></tr>
                <tr><td>督办内容：</td><td><asp:TextBox ID="Txt_Content" runat="server" TextMode="MultiLine" Width="347px" Height="72px"></asp:TextBox></td></tr>
                <tr><td>督办时间：</td><td><asp:Label ID="Lab_SendDate" runat="server"></asp:Label></td></tr>
                <tr><td></td><td><asp:CheckBox ID="IsSendPhone" runat="server" Text="发送短信" />
                    <asp:CheckBox ID="chkSendEmail" runat="server" Text="发送邮件" /></td></tr>
                <tr><td></td><td><asp:Label ID="Lab_ErrMsg" runat="server" ForeColor="Red"></asp:Label></td></tr>
                <tr><td></td><td><asp:Button ID="Btn_Send" runat="server" CssClass="ButtonCss" Text="发送督办" OnClick="Btn_Send_Click" /></td></tr>
            </table>
        </asp:Panel>
        <cc1:CollapsiblePanelExtender ID="CollapsiblePanelExtender1" runat="server" TargetControlID="Panel2"
            ExpandControlID="Panel1" CollapseControlID="Panel1">
        </cc1:CollapsiblePanelExtender>
        <asp:Panel ID="Panel3" runat="server" CssClass="SearchPanel" Width="100%" Height="30px">
            <asp:Label ID="Lab_HastnTip" runat="server"></asp:Label>
        </asp:Panel>
        <asp:Panel ID="Panel4" runat="server" Width="100%">
            <asp:GridView ID="HastnDetialInfo" runat="server" Width="100%" CssClass="GVBody" CellSpacing="1" CellPadding="3"
                BorderWidth="0px" AutoGenerateColumns="False" OnRowDataBound="HastnDetialInfo_RowDataBound">
                <EmptyDataTemplate><span class="GVEmptyTemplate">没有历史督办信息</span></EmptyDataTemplate>
                <AlternatingRowStyle CssClass="GVAlertRow" />
                <RowStyle CssClass="GVRow" HorizontalAlign="Center" />
                <HeaderStyle CssClass="GVHeader1" />
                <Columns>
                    <asp:BoundField HeaderText="序号" />
                    <asp:BoundField DataField="SenderUserName" HeaderText="督办人" />
                    <asp:TemplateField HeaderText="督办内容">
                        <ItemTemplate><asp:Label ID="lbDBNR" runat="server" Text='<%# Eval("CONTENT") %>'></asp:Label></ItemTemplate>
                    </asp:TemplateField>
                    <asp:BoundField DataField="SENDDATE" HeaderText="督办时间" DataFormatString="{0:yy-MM-dd HH:mm}" />
                    <asp:TemplateField HeaderText="状态">
                        <ItemTemplate><%# GetStateInfo(Eval("STATE")) %></ItemTemplate>
                    </asp:TemplateField>
                </Columns>
            </asp:GridView>
        </asp:Panel>
        <cc1:CollapsiblePanelExtender ID="CollapsiblePanelExtender2" runat="server" TargetControlID="Panel4"
            ExpandControlID="Panel3" CollapseControlID="Panel3">
        </cc1:CollapsiblePanelExtender>
        <asp:Label ID="Lab_UserOID" runat="server" Visible="False"></asp:Label>
        <asp:Label ID="Lab_ProcessOID" runat="server" Visible="False"></asp:Label>
        <asp:Label ID="Lab_AcceptOID" runat="server" Visible="False"></asp:Label>
        <asp:Label ID="Lab_AssignmentOID" runat="server" Visible="False"></asp:Label>
        <script language="javascript" type="text/javascript">
            LoadCss("../", "Main.css");
        </script>
    </form>
</body>
</html>

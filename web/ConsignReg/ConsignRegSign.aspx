<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ConsignRegSign.aspx.cs" Inherits="ConsignReg_ConsignRegSign" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="cc1" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>委托登记页</title>
    <script src="../Js/Common.js" type="text/javascript"></script>
    <script src="../Js/ModalDialog.js" type="text/javascript"></script>
    <script type="text/javascript">
        // Opens the user picker (users of the root department's tree); it answers "OID,ID【NAME】", handed to the
        // server as "NAME:OID" by the link's postback.
        var picked = false;
        function OpenUserModelDialogs() {
            if (picked) { picked = false; return true; }
            var dlg = createMDIWindow("选择受托人", 600, 480);
            dlg.setURL("../Common/UserControl/SelectUser/Index.aspx?DEPOID=<%= norviNia.Web.Common.SysBizInfo.SysBizString.Instance.DepRoot %>");
            dlg.setMask(true);
            dlg.setCloseHandler(function (d, ret) {
                if (!ret) return;
                var parts = ret.split(",");
                var name = parts[1].replace(/^.*【/, "").replace(/】$/, "");
                document.getElementById("hidSelcetText").value = name + ":" + parts[0];
                picked = true;
                document.getElementById("LinkBtn_SelectConsignUser").click();
            });
            dlg.show();
            return false;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server">
    </asp:ScriptManager>
    <asp:Panel ID="Panel1" runat="server" CssClass="SearchPanel" Width="100%" Height="30px" ToolTip="单击显示/隐藏...">
        <div class="SearchDiv" onclick="ExpandTable(this)">委托登记：</div>
    </asp:Panel>
    <asp:Panel ID="Panel2" runat="server" Width="100%">
        <table width="100%">
            <tr><td>委托人：</td><td><asp:Label ID="Lab_UserCNName" runat="server" Width="128px"></asp:Label></td></tr>
            <tr><td>委托岗位：</td><td><asp:DropDownList ID="Dlist_Post" runat="server" CssClass="TEXT"></asp:DropDownList></td></tr>
            <tr><td>受托人：</td><td><asp:TextBox ID="Txt_ShowUserName" runat="server" Width="120px" CssClass="TEXT" Enabled="false"></asp:TextBox>
                <asp:LinkButton ID="LinkBtn_SelectConsignUser" runat="server" Width="96px" CssClass="selectLink" OnClientClick="return OpenUserModelDialogs()" OnClick="LinkBtn_SelectConsignUser_Click">选择受托人</asp:LinkButton></td></tr>
            <tr><td>委托事由：</td><td><asp:TextBox ID="Txt_Reason" runat="server" Height="48px" CssClass="TEXT" TextMode="MultiLine" Width="437px"></asp:TextBox></td></tr>
            <tr><td></td><td><asp:CheckBoxList ID="CBoxList_Engine" runat="server" RepeatDirection="Horizontal">
                <asp:ListItem Value="1">立即更新当前所有待签收工作</asp:ListItem>
                <asp:ListItem Value="2">立即更新当前所有在办工作</asp:ListItem>
            </asp:CheckBoxList></td></tr>
            <tr><td></td><td><asp:Label ID="Lab_ErrMsg" runat="server" ForeColor="Red" Visible="false"></asp:Label></td></tr>
            <tr><td></td><td><asp:Button ID="Btn_Submit" runat="server" CssClass="ButtonCss" Text="提  交" OnClick="Btn_Submit_Click" /></td></tr>
        </table>
    </asp:Panel>
    <cc1:CollapsiblePanelExtender ID="CollapsiblePanelExtender1" runat="server" TargetControlID="Panel2" ExpandControlID="Panel1" CollapseControlID="Panel1" Collapsed="false">
    </cc1:CollapsiblePanelExtender>
    <asp:Panel ID="Panel3" runat="server" CssClass="SearchPanel" Width="100%" Height="30px" ToolTip="单击显示/隐藏...">
        <div class="SearchDiv" onclick="ExpandTable(this)">我的委托申请：</div>
    </asp:Panel>
    <asp:Panel ID="Panel4" runat="server" Width="100%" Height="230px">
        <div>
            <asp:GridView ID="GvRefuse" runat="server" CssClass="GVBody" Width="100%" AllowSorting="True" DataKeyNames="OID,STATE,replaceuseroid"
                CellSpacing="1" CellPadding="3" BorderWidth="0px" AutoGenerateColumns="False" PageSize="5" AllowPaging="True"
                OnPageIndexChanging="GvRefuse_PageIndexChanging" OnRowDataBound="GvRefuse_RowDataBound">
                <EmptyDataTemplate><span class="GVEmptyTemplate">当前没有任何委托申请</span></EmptyDataTemplate>
                <AlternatingRowStyle CssClass="GVAlertRow" />
                <RowStyle CssClass="GVRow" HorizontalAlign="Center" />
                <HeaderStyle CssClass="GVHeader1" />
                <EmptyDataRowStyle HorizontalAlign="Center" VerticalAlign="Middle" CssClass="GVEmptyRow" />
                <Columns>
                    <asp:BoundField DataField="OID" HeaderText="记录编号" Visible="False" />
                    <asp:TemplateField HeaderText='<input name="chkAll" type="checkbox" id="chkAll" onclick="CheckAll()" value="checkbox">'>
                        <ItemTemplate><asp:CheckBox ID="CBox_Select" runat="server" /></ItemTemplate>
                        <ItemStyle Width="5%" />
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="委托岗位">
                        <ItemTemplate><asp:Label ID="Label1" runat="server" ToolTip='<%# Eval("CNUserPostName") %>' Text='<%# CutString(Eval("CNUserPostName").ToString(), 20) %>'></asp:Label></ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="申请日期">
                        <ItemTemplate><asp:Label ID="Label2" runat="server" ToolTip='<%# Eval("CREATEDATE") %>' Text='<%# Eval("CREATEDATE", "{0:yy-MM-dd HH:mm}") %>'></asp:Label></ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="委托事由">
                        <ItemTemplate><asp:Label ID="Label3" runat="server" ToolTip='<%# Eval("REASON") %>' Text='<%# CutString(Eval("REASON").ToString(), 36) %>'></asp:Label></ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="当前状态">
                        <ItemTemplate><asp:Label ID="Label4" runat="server" Text='<%# TurnState(Eval("STATE")) %>'></asp:Label></ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="受托人">
                        <ItemTemplate><asp:Label ID="Label5" runat="server" Text='<%# Eval("CNReplaceName") %>'></asp:Label></ItemTemplate>
                    </asp:TemplateField>
                </Columns>
                <PagerSettings FirstPageText="第一页" LastPageText="最后一页" Mode="NextPreviousFirstLast" NextPageText="下一页" PreviousPageText="上一页" />
            </asp:GridView>
        </div>
        <div style="float:left;width:100%;margin-top:5px;margin-left:10px;" align="right">
            <asp:Button ID="Btn_Cancle" runat="server" CssClass="ButtonCss" Text="删  除" OnClientClick="return CheckSelected('删除')" OnClick="Btn_Cancle_Click" />
        </div>
    </asp:Panel>
    <cc1:CollapsiblePanelExtender ID="CollapsiblePanelExtender2" runat="server" TargetControlID="Panel4" ExpandControlID="Panel3" CollapseControlID="Panel3" Collapsed="true">
    </cc1:CollapsiblePanelExtender>
    <asp:HiddenField ID="hidSelectValue" runat="server" />
    <asp:HiddenField ID="hidSelcetText" runat="server" />
    <asp:HiddenField ID="hidDepOID" runat="server" />
    <asp:HiddenField ID="hidErrorUserOID" runat="server" />
    <script language="javascript" type="text/javascript">
        LoadCss("../", "Main.css");
    </script>
    </form>
</body>
</html>

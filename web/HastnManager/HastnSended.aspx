<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="HastnSended.aspx.cs" Inherits="HastnManager_HastnSended" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="cc1" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>已发督办查询页</title>
    <script src="../Js/Common.js" type="text/javascript"></script>
    <script type="text/javascript">
        function OpenHastnModelDialogs(oid) { window.open("ShowSended.aspx?RecordOID=" + oid, "", "width=520,height=360,resizable=yes"); }
        function OpenHastnBackModelDialogs(oid) { window.open("ShowSendedBacked.aspx?RecordOID=" + oid, "", "width=520,height=420,resizable=yes"); }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server">
        </asp:ScriptManager>
        <div>
            <asp:RadioButtonList ID="RadioList_Flag" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
                <asp:ListItem Value="1" Selected="True">督办发送日期</asp:ListItem>
                <asp:ListItem Value="2">督办回执日期</asp:ListItem>
            </asp:RadioButtonList>
            从 <asp:TextBox ID="Txt_StartDate" CssClass="TEXT" runat="server" Width="106px"></asp:TextBox>
            到 <asp:TextBox ID="Txt_EndDate" CssClass="TEXT" runat="server" Width="106px"></asp:TextBox>
            <asp:Button ID="BtnQuery" CssClass="ButtonCss" runat="server" Text="查  询" OnClick="BtnQuery_Click" />
        </div>
        <asp:Panel ID="Panel1" runat="server" CssClass="SearchPanel" Width="100%" Height="30px">
            <div class="SearchDiv" onclick="ExpandTable(this)">以下是已发督办（未回执）：</div>
        </asp:Panel>
        <asp:Panel ID="Panel2" runat="server" Width="100%" Height="242px">
            <asp:UpdatePanel ID="UpdatePanel2" runat="server">
                <ContentTemplate>
                    <asp:GridView Width="100%" ID="HastnAcceptedInfo" runat="server" CellSpacing="1" CssClass="GVBody" CellPadding="3"
                        AutoGenerateColumns="False" BorderWidth="0px" DataKeyNames="OID" PageSize="8"
                        OnRowDataBound="HastnAcceptedInfo_RowDataBound" OnRowCommand="HastnAcceptedInfo_RowCommand">
                        <EmptyDataTemplate><span class="GVEmptyTemplate">当前没有任何已发督办信息</span></EmptyDataTemplate>
                        <AlternatingRowStyle CssClass="GVAlertRow" />
                        <RowStyle CssClass="GVRow" HorizontalAlign="Center" />
                        <HeaderStyle CssClass="GVHeader1" />
                        <Columns>
                            <asp:BoundField DataField="OID" HeaderText="督办编号" Visible="false" />
                            <asp:TemplateField HeaderText="被督办人">
                                <ItemTemplate><asp:Label ID="Label1" runat="server" Text='<%# Eval("AccepterUserName") %>'></asp:Label></ItemTemplate>
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="工作主题">
                                <ItemTemplate><asp:Label ID="lbGZZT" runat="server" ToolTip='<%# Eval("TITLE") %>' Text='<%# CutString(Eval("TITLE").ToString(), sublen + 12) %>'></asp:Label></ItemTemplate>
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="督办内容">
                                <ItemTemplate><asp:Label ID="lbDBNR" runat="server" ToolTip='<%# Eval("CONTENT") %>' Text='<%# CutString(Eval("CONTENT").ToString(), 40) %>'></asp:Label></ItemTemplate>
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="督办时间">
                                <ItemTemplate><asp:Label ID="Label2" runat="server" ToolTip='<%# Eval("SENDDATE") %>' Text='<%# Eval("SENDDATE", "{0:yy-MM-dd HH:mm}") %>'></asp:Label></ItemTemplate>
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="操  作">
                                <ItemTemplate><a href="#" onclick='OpenHastnModelDialogs(<%# Eval("OID") %>)' target="_self">查 看</a></ItemTemplate>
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
                </ContentTemplate>
            </asp:UpdatePanel>
        </asp:Panel>
        <cc1:CollapsiblePanelExtender ID="CollapsiblePanelExtender1" runat="server" BehaviorID="FirstExtender" Collapsed="True"
            TargetControlID="Panel2" ExpandControlID="Panel1">
        </cc1:CollapsiblePanelExtender>
        <asp:Panel ID="Panel3" runat="server" CssClass="SearchPanel" Width="100%" Height="30px">
            <div class="SearchDiv" onclick="ExpandTable(this)">已发督办已回执：</div>
        </asp:Panel>
        <asp:Panel ID="Panel4" runat="server" Width="100%" Height="242px">
            <asp:UpdatePanel ID="UpdatePanel1" runat="server">
                <ContentTemplate>
                    <asp:GridView Width="100%" ID="HastnAcceptedBackedInfo" runat="server" CellSpacing="1" CssClass="GVBody" CellPadding="3"
                        AutoGenerateColumns="False" BorderWidth="0px" DataKeyNames="OID" PageSize="8"
                        OnRowDataBound="HastnAcceptedBackedInfo_RowDataBound">
                        <EmptyDataTemplate><span class="GVEmptyTemplate">当前没有任何已回执的督办信息</span></EmptyDataTemplate>
                        <AlternatingRowStyle CssClass="GVAlertRow" />
                        <RowStyle CssClass="GVRow" HorizontalAlign="Center" />
                        <HeaderStyle CssClass="GVHeader1" />
                        <Columns>
                            <asp:BoundField DataField="OID" HeaderText="督办编号" Visible="false" />
                            <asp:TemplateField HeaderText="被督办人">
                                <ItemTemplate><asp:Label ID="Label1" runat="server" Text='<%# Eval("AccepterUserName") %>'></asp:Label></ItemTemplate>
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="工作主题">
                                <ItemTemplate><asp:Label ID="lbGZZT" runat="server" ToolTip='<%# Eval("TITLE") %>' Text='<%# CutString(Eval("TITLE").ToString(), sublen) %>'></asp:Label></ItemTemplate>
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="督办回执内容">
                                <ItemTemplate><asp:Label ID="lbHZNR" runat="server" ToolTip='<%# Eval("LASTREASON") %>' Text='<%# CutString(Eval("LASTREASON").ToString(), 30) %>'></asp:Label></ItemTemplate>
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="督办时间">
                                <ItemTemplate><asp:Label ID="Label2" runat="server" ToolTip='<%# Eval("SENDDATE") %>' Text='<%# Eval("SENDDATE", "{0:yy-MM-dd HH:mm}") %>'></asp:Label></ItemTemplate>
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="回执时间">
                                <ItemTemplate><asp:Label ID="Label3" runat="server" ToolTip='<%# Eval("ACCEPTDATE") %>' Text='<%# Eval("ACCEPTDATE", "{0:yy-MM-dd HH:mm}") %>'></asp:Label></ItemTemplate>
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="操  作">
                                <ItemTemplate><a href="#" onclick='OpenHastnBackModelDialogs(<%# Eval("OID") %>)' target="_self">查 看</a></ItemTemplate>
                            </asp:TemplateField>
                        </Columns>
                    </asp:GridView>
                    <div id="Div9" runat="server" align="right">
                        <asp:Label ID="lblPageNavigate1" runat="server" Text="当前第0页 / 总共0页" Width="240px"></asp:Label>
                        <asp:ImageButton ID="btnFirstPage1" runat="server" ImageUrl="~/Images/pager/frist.gif" OnClick="btnPageButton1_Click" />
                        <asp:ImageButton ID="btnPriorPage1" runat="server" ImageUrl="~/Images/pager/pageup.gif" OnClick="btnPageButton1_Click" />
                        <asp:ImageButton ID="btnNextPage1" runat="server" ImageUrl="~/Images/pager/pagedown.gif" OnClick="btnPageButton1_Click" />
                        <asp:ImageButton ID="btnLastPage1" runat="server" ImageUrl="~/Images/pager/end.gif" OnClick="btnPageButton1_Click" />
                        跳转到第<input id="txtGoToPage1" runat="server" class="TEXT" style="width: 40px" type="text" />页
                        <asp:ImageButton ID="btnGotoPage1" runat="server" ImageUrl="~/Images/pager/submit.gif" OnClick="btnPageButton1_Click" />
                    </div>
                </ContentTemplate>
            </asp:UpdatePanel>
        </asp:Panel>
        <cc1:CollapsiblePanelExtender ID="CollapsiblePanelExtender2" runat="server" BehaviorID="SecondExtender"
            TargetControlID="Panel4" ExpandControlID="Panel3" CollapseControlID="Panel3">
        </cc1:CollapsiblePanelExtender>
        <script language="javascript" type="text/javascript">
            LoadCss("../", "Main.css");
        </script>
    </form>
</body>
</html>

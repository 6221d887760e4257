<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="WaitAffirmConsignReg.aspx.cs" Inherits="ConsignReg_WaitAffirmConsignReg" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="cc1" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>待确认委托页</title>
    
    <script src="../Js/Common.js" type="text/javascript"></script>
</head>
<body scroll="auto">
    <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server">
    </asp:ScriptManager>
    <asp:Panel ID="Panel1" runat="server" CssClass="SearchPanel" Width="100%" Height="30px" ToolTip="单击显示/隐藏...">
    </asp:Panel>
    <asp:Panel ID="Panel2" runat="server" Width="100%" Height="242px">
                <div>
                    <asp:GridView ID="GViewInfo" runat="server" CssClass="GVBody" Width="100%" AllowSorting="True"
                        DataKeyNames="OID" CellSpacing="1" CellPadding="3" BorderWidth="0px" AutoGenerateColumns="False"
                        PageSize="8" AllowPaging="True" OnPageIndexChanging="GViewInfo_PageIndexChanging"
                        OnRowDataBound="GViewInfo_RowDataBound">
                        <EmptyDataTemplate>
                            <span class="GVEmptyTemplate">当前没有任何待确认委托关系</span>
                        </EmptyDataTemplate>
                        <AlternatingRowStyle CssClass="GVAlertRow" Wrap="True" />
                        <FooterStyle BackColor="#99CCCC" Font-Bold="False" ForeColor="#003399" />
                        <RowStyle CssClass="GVRow" ForeColor="#003399" HorizontalAlign="Center" />
                        <HeaderStyle CssClass="GVHeader1" />
                        <EmptyDataRowStyle HorizontalAlign="Center" VerticalAlign="Middle" CssClass="GVEmptyRow" />
                        <Columns>
                            <asp:BoundField DataField="OID" HeaderText="记录编号" Visible="False" />
                            <asp:TemplateField HeaderText='<input name="chkAll" type="checkbox" id="chkAll" onclick="CheckAll()" value="checkbox">'>
                                <ItemTemplate>
                                    <asp:CheckBox ID="CBox_Select" runat="server" />
                                </ItemTemplate>
                                <ItemStyle Width="5%" />
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="委托申请人">
                                <ItemTemplate>
                                    <asp:Label ID="Label1" runat="server" Text='<%# Server.HtmlEncode(Convert.ToString(Eval("CNUserName"))) %>'></asp:Label>
                                </ItemTemplate>
                                <ItemStyle Width="16%" />
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="委托岗位">
                                <ItemTemplate>
                                    <asp:Label ID="Label5" runat="server" Text='<%# Server.HtmlEncode(GetUserPostInfo(Eval("userpostoid"))) %>'></asp:Label>
                                </ItemTemplate>
                                <ItemStyle Width="16%" />
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="委托事由">
                                <ItemTemplate>
                                    <asp:Label ID="Label2" runat="server" ToolTip='<%# Eval("REASON") %>' Text='<%# Server.HtmlEncode(CutString(Eval("REASON").ToString(), 54)) %>'></asp:Label>
                                </ItemTemplate>
                                <ItemStyle Width="48%" />
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="委托申请时间">
                                <ItemTemplate>
                                    <asp:Label ID="Label3" runat="server" ToolTip='<%# Eval("CREATEDATE") %>' Text='<%# Eval("CREATEDATE", "{0:yy-MM-dd HH:mm}") %>'></asp:Label>
                                </ItemTemplate>
                                <ItemStyle Width="15%" />
                            </asp:TemplateField>
                        </Columns>
                        <PagerSettings FirstPageText="第一页" LastPageText="最后一页" Mode="NextPreviousFirstLast"
                            NextPageText="下一页" PreviousPageText="上一页" />
                    </asp:GridView>
                </div>
                
                <div style="float:left;width:100%;height:auto;margin-top:2px;margin-left:10px;" align="right">
                    <asp:Button ID="Btn_Accept" runat="server" CssClass="ButtonCss" Text="接受委托" OnClientClick="return CheckSelected('')" OnClick="Btn_Accept_Click" />
                    <asp:Button ID="Btn_Refuse" runat="server" CssClass="ButtonCss" Text="拒绝委托" OnClientClick="return CheckSelected('拒绝')" OnClick="Btn_Refuse_Click" />
                </div>
    </asp:Panel>
        <cc1:CollapsiblePanelExtender ID="CollapsiblePanelExtender2" runat="server" TargetControlID="Panel2"
            ExpandControlID="Panel1" CollapseControlID="Panel1">
        </cc1:CollapsiblePanelExtender>
    <asp:Panel ID="Panel3" runat="server" CssClass="SearchPanel" Width="100%" Height="30px" ToolTip="单击显示/隐藏...">
    </asp:Panel>
    <asp:Panel ID="Panel4" runat="server" Width="100%" Height="242px">
                <div>
                    <asp:GridView ID="AffirmedConsignReg" runat="server" CssClass="GVBody" Width="100%" AllowSorting="True"
                        CellSpacing="1" CellPadding="3" BorderWidth="0px" AutoGenerateColumns="False"
                        PageSize="7" AllowPaging="True" OnPageIndexChanging="AffirmedConsignReg_PageIndexChanging"
                        OnRowDataBound="AffirmedConsignReg_RowDataBound">
                        <EmptyDataTemplate>
                            <span class="GVEmptyTemplate">当前没有任何已建立委托关系</span>
                        </EmptyDataTemplate>
                        <AlternatingRowStyle CssClass="GVAlertRow" Wrap="True" />
                        <FooterStyle BackColor="#99CCCC" Font-Bold="False" ForeColor="#003399" />
                        <RowStyle CssClass="GVRow" ForeColor="#003399" HorizontalAlign="Center" />
                        <HeaderStyle CssClass="GVHeader1" />
                        <EmptyDataRowStyle HorizontalAlign="Center" VerticalAlign="Middle" CssClass="GVEmptyRow" />
                        <Columns>
                            <asp:BoundField DataField="OID" HeaderText="记录编号" Visible="False" />
                            <asp:TemplateField HeaderText="委托申请人">
                                    <ItemTemplate>
                                        <asp:Label ID="Label1" runat="server" ToolTip='<%# Eval("CNUserName") %>' Text='<%# Server.HtmlEncode(Convert.ToString(Eval("CNUserName"))) %>'></asp:Label>
                                    </ItemTemplate>
                                    <ItemStyle Width="16%" />
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="委托岗位">
                                    <ItemTemplate>
                                        <asp:Label ID="Label6" runat="server" Text='<%# Server.HtmlEncode(GetUserPostInfo(Eval("userpostoid"))) %>'></asp:Label>
                                    </ItemTemplate>
                                    <ItemStyle Width="16%" />
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="委托事由">
                                    <ItemTemplate>
                                        <asp:Label ID="Label2" runat="server" ToolTip='<%# Eval("REASON") %>' Text='<%# Server.HtmlEncode(CutString(Eval("REASON").ToString(), 42)) %>'></asp:Label>
                                    </ItemTemplate>
                                    <ItemStyle Width="38%" />
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="委托申请时间">
                                    <ItemTemplate>
                                        <asp:Label ID="Label5" runat="server" ToolTip='<%# Eval("CREATEDATE") %>' Text='<%# Eval("CREATEDATE", "{0:yy-MM-dd HH:mm}") %>'></asp:Label>
                                    </ItemTemplate>
                                    <ItemStyle Width="15%" />
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="委托建立时间">
                                    <ItemTemplate>
                                        <asp:Label ID="Label3" runat="server" ToolTip='<%# Eval("Confirmdate") %>' Text='<%# Eval("Confirmdate", "{0:yy-MM-dd HH:mm}") %>'></asp:Label>
                                    </ItemTemplate>
                                    <ItemStyle Width="15%" />
                            </asp:TemplateField>
                        </Columns>
                        <PagerSettings FirstPageText="第一页" LastPageText="最后一页" Mode="NextPreviousFirstLast"
                            NextPageText="下一页" PreviousPageText="上一页" />
                    </asp:GridView>
                </div>
    </asp:Panel>
        <cc1:CollapsiblePanelExtender ID="CollapsiblePanelExtender1" runat="server" TargetControlID="Panel4"
            ExpandControlID="Panel3" CollapseControlID="Panel3" Collapsed="True">
        </cc1:CollapsiblePanelExtender>
        <script language="javascript" type="text/javascript">
            LoadCss("../","Main.css");
        </script>
    </form>
</body>
</html>

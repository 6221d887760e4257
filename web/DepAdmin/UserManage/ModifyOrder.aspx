<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ModifyOrder.aspx.cs" Inherits="UserManage_ModifyOrder" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>调整用户顺序</title>
    <link href="../../Css/Main.css" rel="stylesheet" type="text/css" />
</head>
<body scroll="yes" style="overflow: auto;">
    <form id="form1" runat="server">
        <table style="width: 100%" border="0" cellpadding="0" cellspacing="0">
            <tr class="SecondTitleRow">
                <td>
                    <asp:Label ID="lblNavigate" runat="server" Text="用户管理" Width="90%"></asp:Label></td>
                <td align="right">
                   
                    <asp:Button ID="btnReturn" CssClass="ButtonCssTop" runat="server" Text="返 　回" OnClick="btnReturn_Click" />
                </td>
            </tr>
            <tr>
                <td valign="top" colspan="2">
                    <asp:GridView ID="CtrlGrid" runat="server" AutoGenerateColumns="False"
                        BackColor="#C5C5C5" BorderWidth="0px" CellPadding="3" CellSpacing="1" Width="96%"
                        CssClass="margin-5" DataKeyNames="OID" AllowSorting="True" 
                        onrowcommand="CtrlGrid_RowCommand" onrowcreated="CtrlGrid_RowCreated">
                        <RowStyle BackColor="White" HorizontalAlign="Center" />
                        <Columns>
                            <asp:TemplateField HeaderText="登录ID">
                                <ItemTemplate>
                                        <%# Eval("ID") %>
                                </ItemTemplate>
                                <ControlStyle Font-Bold="True" ForeColor="Blue" />
                            </asp:TemplateField>
                            <asp:BoundField DataField="CODE" HeaderText="用户编号" />
                            <asp:BoundField DataField="NAME" HeaderText="用户名称" />
                            <asp:BoundField DataField="SHORTNAME" HeaderText="所在部门" />
                            <asp:BoundField DataField="ORDERID" HeaderText="排列顺序" />
                            <asp:TemplateField HeaderText="调整顺序">
                                <ItemTemplate>
                                    <asp:ImageButton ID="btnUp" runat="server" 
                                        CommandName="UP" ImageUrl="~/Images/arrowup.gif" />&nbsp;
                                    <asp:ImageButton ID="btnDown" runat="server" 
                                        CommandName="DOWN" ImageUrl="~/Images/arrowdown.gif" />
                                </ItemTemplate>
                                <HeaderTemplate>
                                    <asp:LinkButton ID="btnSortAll" runat="server" Font-Overline="False" 
                                        Font-Strikeout="False" Font-Underline="True" onclick="btnSortAll_Click">初始化排序</asp:LinkButton>
                                </HeaderTemplate>
                            </asp:TemplateField>
                        </Columns>
                        <SelectedRowStyle BackColor="#D3CECE" />
                        <PagerStyle BackColor="#E7E7E7" BorderColor="White" />
                        <HeaderStyle BackColor="#E8F4FF" CssClass="GVHeader" Font-Bold="True" />
                        <FooterStyle BackColor="#E7E7E7" Font-Bold="False" />
                        <AlternatingRowStyle BackColor="#F7F7F7" Wrap="True" />
                    </asp:GridView>
                </td>
            </tr>
        </table>
    </form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ModifyOrder.aspx.cs" Inherits="DepAdmin_FixWFManage_ModifyOrder" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>调整顺序</title>
    <link href="../../Css/Main.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" border="0" cellpadding="0" cellspacing="0">
            <tr>
                <td>
                    </td>
                <td align="right">
                   
                    <asp:Button ID="btnReturn" runat="server" CssClass="ButtonCssTop" Text="返 　回" OnClick="btnReturn_Click" />
                </td>
            </tr>
        </table>
        <table width="100%" border="0" cellpadding="0" cellspacing="0">
            <tr>
                <td align="center">
                    <asp:GridView ID="CtrlGrid" runat="server" AllowSorting="True" AutoGenerateColumns="False"
                        BackColor="#C5C5C5" BorderWidth="0px" CellPadding="3" CellSpacing="1" CssClass="margin-5"
                        DataKeyNames="OID" Width="96%" OnRowCommand="CtrlGrid_RowCommand" OnRowCreated="CtrlGrid_RowCreated">
                        <AlternatingRowStyle BackColor="#F7F7F7" Wrap="True" />
                        <FooterStyle BackColor="#E7E7E7" Font-Bold="False" />
                        <RowStyle BackColor="White" HorizontalAlign="Center" />
                        <PagerStyle BackColor="#E7E7E7" BorderColor="White" />
                        <HeaderStyle BackColor="#E8F4FF" Font-Bold="True" CssClass="GVHeader" />
                        <Columns>
                            <asp:BoundField DataField="CODE" HeaderText="编码" />
                            <asp:BoundField DataField="NAME" HeaderText="名称" />
                            <asp:BoundField DataField="ORDERID" HeaderText="排列顺序" />
                            <asp:TemplateField HeaderText="调整顺序">
                                <ItemTemplate>
                                    <asp:ImageButton ID="btnUp" runat="server" CommandName="UP" ImageUrl="~/Images/arrowup.gif" />&nbsp;
                                    <asp:ImageButton ID="btnDown" runat="server" CommandName="DOWN" ImageUrl="~/Images/arrowdown.gif" />
                                </ItemTemplate>
                                <HeaderTemplate>
                                    <asp:LinkButton ID="btnSortAll" runat="server" Font-Overline="False" Font-Strikeout="False"
                                        Font-Underline="True" OnClick="btnSortAll_Click">初始化排序</asp:LinkButton>
                                </HeaderTemplate>
                            </asp:TemplateField>
                        </Columns>
                        <SelectedRowStyle BackColor="#D3CECE" />
                    </asp:GridView>
                </td>
            </tr>
        </table>
    </form>
</body>
</html>

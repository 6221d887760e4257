<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="BasicPostMain.aspx.cs" Inherits="BasicPost_BasicPostMain" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>基础岗位管理</title>
    <link href="../../CSS/Main.css" type="text/css" rel="stylesheet" />
    <script language="javascript" type="text/javascript" src="../../JS/GridControl.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <table border="0" cellpadding="0" cellspacing="0" width="100%">
            <tr>
                <td>
                    <asp:Label ID="lblNavigate" runat="server" Text="基础岗位管理"></asp:Label></td>
                <td align="right">
                    <asp:Button ID="btnAdd" runat="server" Text="添加基础岗位" CssClass="ButtonCssTop" OnClick="btnAdd_Click" />
                    <asp:Button ID="btnDelete" runat="server" Text="删除基础岗位" CssClass="ButtonCssTop" OnClick="btnDelete_Click" /></td>
            </tr>
            <tr>
                <td colspan="2">
                    岗位名称:<asp:TextBox ID="txtName" runat="server" CssClass="TEXT"></asp:TextBox>
                    岗位级别:<asp:DropDownList ID="drpPostLevel" runat="server"></asp:DropDownList>
                    <asp:Button ID="btnSearch" runat="server" CssClass="ButtonCss" Text="搜　索" OnClick="btnSearch_Click" /></td>
            </tr>
            <tr>
                <td colspan="2" align="center">
                    <asp:GridView ID="CtrlGrid" runat="server" Width="98%" AllowPaging="True" AutoGenerateColumns="False"
                        BackColor="#C5C5C5" BorderWidth="0px" CellPadding="3" CellSpacing="1" PageSize="15" DataKeyNames="OID"
                        OnPageIndexChanging="CtrlGrid_PageIndexChanging" OnRowDataBound="CtrlGrid_RowDataBound">
                        <EmptyDataTemplate><span style="color: #ff3333">暂无基础岗位</span></EmptyDataTemplate>
                        <AlternatingRowStyle BackColor="#F7F7F7" />
                        <RowStyle BackColor="White" HorizontalAlign="Center" />
                        <PagerStyle BackColor="#E7E7E7" />
                        <HeaderStyle BackColor="#E8F4FF" Font-Bold="True" CssClass="GVHeader" />
                        <Columns>
                            <asp:TemplateField HeaderText="基础岗位">
                                <ItemTemplate>
                                    <a href='BasicPostEdit.aspx?OID=<%# Eval("OID") %>&amp;BasicPostName=<%# Server.UrlEncode(Convert.ToString(Eval("NAME"))) %>&amp;retUrl=<%# Server.UrlEncode("BasicPostMain.aspx?pageIndex=" + CtrlGrid.PageIndex) %>'><%# Server.HtmlEncode(Convert.ToString(Eval("NAME"))) %></a>
                                </ItemTemplate>
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="选择">
                                <ItemTemplate>
                                    <asp:CheckBox ID="chkBasicPost" runat="server" />
                                </ItemTemplate>
                            </asp:TemplateField>
                            <asp:BoundField DataField="LEVELNAME" HeaderText="岗位级别" />
                            <asp:TemplateField HeaderText="互斥岗位">
                                <ItemTemplate>
                                    <a href='ExcPostMain.aspx?OID=<%# Eval("OID") %>&amp;BasicPostName=<%# Server.UrlEncode(Convert.ToString(Eval("NAME"))) %>&amp;retUrl=<%# Server.UrlEncode("BasicPostMain.aspx?pageIndex=" + CtrlGrid.PageIndex) %>'>查看</a>
                                    <a href='ExcPostAdd.aspx?OID=<%# Eval("OID") %>&amp;btype=add&amp;BasicPostName=<%# Server.UrlEncode(Convert.ToString(Eval("NAME"))) %>&amp;retUrl=<%# Server.UrlEncode("BasicPostMain.aspx?pageIndex=" + CtrlGrid.PageIndex) %>'>添加</a>
                                </ItemTemplate>
                            </asp:TemplateField>
                            <asp:BoundField DataField="MEMO" HeaderText="描述" />
                        </Columns>
                        <PagerSettings FirstPageText="第一页" LastPageText="最后页" Mode="NextPreviousFirstLast"
                            NextPageText="下一页" PreviousPageText="上一页" />
                    </asp:GridView>
                </td>
            </tr>
        </table>
    </form>
</body>
</html>

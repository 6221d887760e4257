<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ShowPost.aspx.cs" Inherits="DepManage_ShowPost" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>岗位</title>
    <link href="../../CSS/Main.css" type="text/css" rel="stylesheet" />
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%" border="0" cellpadding="0" cellspacing="0">
            <tr>
                <td>
                    <asp:Label ID="lblNavigate" runat="server" Text="机构管理" Width="90%"></asp:Label></td>
                <td align="right">
                    <asp:Button ID="btnReturn" runat="server" CssClass="ButtonCssTopMuch" Text="返 　回" OnClick="btnReturn_Click" /></td>
            </tr>
            <tr>
                <td colspan="2" align="center">
                    <asp:GridView ID="CtrlGrid" runat="server" AllowSorting="True" AutoGenerateColumns="False"
                        BackColor="#C5C5C5" BorderWidth="0px" CellPadding="3" CellSpacing="1" CssClass="margin-5"
                        DataKeyNames="OID" Width="96%" AllowPaging="True" PageSize="20"
                        OnPageIndexChanging="CtrlGrid_PageIndexChanging" OnRowDataBound="CtrlGrid_RowDataBound">
                        <EmptyDataTemplate>
                            <span style="color: #ff3333">该机构下暂无岗位</span>
                        </EmptyDataTemplate>
                        <AlternatingRowStyle BackColor="#F7F7F7" Wrap="True" />
                        <RowStyle BackColor="White" HorizontalAlign="Center" />
                        <PagerStyle BackColor="#E7E7E7" BorderColor="White" />
                        <HeaderStyle BackColor="#E8F4FF" Font-Bold="True" />
                        <Columns>
                            <asp:BoundField DataField="Name" HeaderText="岗位名称" />
                            <asp:BoundField DataField="BasicName" HeaderText="基础岗位" />
                            <asp:BoundField DataField="LevelName" HeaderText="岗位级别" />
                            <asp:BoundField DataField="SuperPostName" HeaderText="直属上级" />
                            <asp:TemplateField HeaderText="所属部门">
                                <ItemTemplate><%# GetFullDepName(long.Parse(Eval("DepartmentOid").ToString())) %></ItemTemplate>
                            </asp:TemplateField>
                            <asp:BoundField DataField="UserNamecn" HeaderText="创建人" />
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

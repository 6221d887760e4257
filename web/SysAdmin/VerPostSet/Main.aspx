<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Main.aspx.cs" Inherits="SysAdmin_VerPostSet_Main" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>复核岗位</title>
    <link href="../../CSS/Main.css" type="text/css" rel="stylesheet" />
</head>
<body>
    <form id="form1" runat="server">
    <table width="98%" border="0" align="center" cellpadding="0" cellspacing="0" bgcolor="#FFFFFF">
        <tr>
            <td align="left" valign="top">
                <br />
                <table width="100%" border="0" cellpadding="2" cellspacing="2" bgcolor="#797979">
                    <tr bgcolor="#FFFFFF">
                        <td class="space-2">
                            <asp:GridView ID="CtrlGrid" runat="server" Width="98%" AllowPaging="True"
                                AutoGenerateColumns="False" BackColor="#C5C5C5" BorderWidth="0px" CellPadding="3" CellSpacing="1" PageSize="20" BorderStyle=None
                                AllowSorting="true" OnPageIndexChanging="CtrlGrid_PageIndexChanging" 
                                OnRowDataBound="CtrlGrid_RowDataBound" CssClass="space-6">
                                <EmptyDataTemplate>
                                    <span style="color: #ff3333">无复核岗位设定信息</span>
                                </EmptyDataTemplate>
                                <Columns>
                                    <asp:TemplateField HeaderText="部门名称">
                                        <ItemTemplate>
                                            <%# Eval("shortname")%>
                                        </ItemTemplate>
                                        <ItemStyle Width="25%" />
                                    </asp:TemplateField>
                                    <asp:TemplateField HeaderText="复核岗位">
                                        <ItemTemplate>
                                            <%# Eval("POSTNAME").ToString() == "" ? "暂未设定" : Eval("POSTNAME").ToString()%>
                                        </ItemTemplate>
                                        <ItemStyle Width="13%" />
                                    </asp:TemplateField>
                                    <asp:TemplateField HeaderText="设定">
                                        <ItemTemplate>
                                            <a href="VerPostSet.aspx?Depoid=<%# Eval("oid")%>&DepName=<%# Eval("shortname")%>&PostOId=<%# Eval("PostOId")%>&PostName=<%# Eval("PostName")%>">设定</a>
                                        </ItemTemplate>
                                        <ItemStyle Width="13%" />
                                    </asp:TemplateField>
                                </Columns>
                                <HeaderStyle BackColor="#E8F4FF" Font-Bold="True" CssClass="GVHeader" />
                                <FooterStyle BackColor="#E7E7E7" Font-Bold="False" />
                                <RowStyle BackColor="White" HorizontalAlign="Center" />
                                <PagerStyle BackColor="#E7E7E7" BorderColor="White" />
                                <PagerSettings FirstPageText="第一页" LastPageText="最后页" Mode="NextPreviousFirstLast" NextPageText="下一页" PreviousPageText="上一页" />
                                <AlternatingRowStyle BackColor="#F7F7F7" Wrap="True" />
                            </asp:GridView>
                </td>
            </tr>
        </table>
    </form>
</body>
</html>

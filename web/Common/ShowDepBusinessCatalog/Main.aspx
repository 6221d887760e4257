<%@ Page Language="C#" AutoEventWireup="true" Inherits="Common_ShowDepBusinessCatalog_Main"
    CodeBehind="Main.aspx.cs" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>无标题页</title>
    <link href="../../Css/Main.css" rel="stylesheet" type="text/css" />

    <script language="javascript" type="text/javascript">
     // the department the console's administrator manages ("" when the signed-in account is none)
     var _DEPTOB = "<%= Session["PostDep"] %>";
     if(!_DEPTOB)
    {
        window.alert("当前登录账户不是部门管理员账户,暂无业务流程！");
        parent.location.reload();
    }
    </script>

</head>
<body>
    <form id="form1" runat="server">
        <table id="UI" cellspacing="0" cellpadding="0" width="100%" border="0">
            <tr>
                <td class="GroupTitle">
                    <asp:Label ID="lblNavigate" runat="server" Text="部门业务" Width="90%" />
                </td>
            </tr>
            <tr>
                <td>
                    <asp:GridView ID="CtrlGrid" runat="server" Width="96%"
                        AllowSorting="True" CellSpacing="1" CellPadding="3" BorderWidth="0px" BackColor="#C5C5C5"
                        DataKeyNames="OID" AutoGenerateColumns="False" PageSize="14" 
                        OnRowDataBound="CtrlGrid_RowDataBound">
                        <AlternatingRowStyle BackColor="#F7F7F7" Wrap="True" />
                        <FooterStyle BackColor="#E7E7E7" Font-Bold="False" />
                        <RowStyle Wrap="False" BackColor="White" HorizontalAlign="Center" />
                        <PagerStyle BackColor="#E7E7E7" BorderColor="White" />
                        <HeaderStyle BackColor="#E8F4FF" Font-Bold="True" CssClass="GVHeader" />
                        <Columns>
                            <asp:BoundField DataField="CODE" HeaderText="部门编码" />
                            <asp:BoundField DataField="ShortNAME" HeaderText="部门名称" />
                            <asp:TemplateField HeaderText="部门固定流程">
                                <itemtemplate>
                                    <a href="javascript:ShowDepFixedWF('<%#HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(Convert.ToString(Eval("OID"))).Replace("%", "%25")) %>', '<%#HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(Convert.ToString(Eval("ShortNAME"))).Replace("%", "%25")) %>')">查看</a>
                                </itemtemplate>
                            </asp:TemplateField>
                        </Columns>
                        <PagerSettings NextPageText="下一页" PreviousPageText="上一页" LastPageText="最后页" FirstPageText="第一页"
                            Mode="NextPreviousFirstLast" />
                        <EmptyDataRowStyle HorizontalAlign="Center" />
                        <EmptyDataTemplate>
                            <span style="color: #ff3333">暂无流程 </span>
                        </EmptyDataTemplate>
                    </asp:GridView>
                </td>
            </tr>
        </table>
    </form>
</body>
</html>

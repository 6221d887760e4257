<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ShowDepFixedWF.aspx.cs" Inherits="Common_ShowDepBusinessCatalog_ShowDepFixedWF" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>部门固定流程管理</title>

    <link href="../../Css/Main.css" type="text/css" rel="stylesheet" />
    <base target="_self"></base>
</head>
<body>
    <form id="form1" runat="server">
        
         <table border="0" cellpadding="0" cellspacing="0" class="Layout">
            <tr>
                <td class="Header">
                    当前选择的流程类型：<%= CodeName%>
                </td>
            </tr>
            <tr>
                <td>
        <asp:GridView ID="CtrlGrid"  OnPageIndexChanging="CtrlGrid_PageIndexChanging" OnRowDataBound="CtrlGrid_RowDataBound"
                Width="96%" AllowPaging="True" AutoGenerateColumns="False" BackColor="#C5C5C5"
                BorderWidth="0px" CellPadding="3" CellSpacing="1" AllowSorting="True" DataKeyNames="OID,Code,Name"
                runat="server" PageSize="14" BorderStyle="None">
                <AlternatingRowStyle BackColor="#F7F7F7" Wrap="True" />
                <FooterStyle BackColor="#E7E7E7" Font-Bold="False" />
                <RowStyle BackColor="White" HorizontalAlign="Center" />
                <PagerStyle BackColor="#E7E7E7" BorderColor="White" />
                <HeaderStyle BackColor="#E8F4FF" Font-Bold="True" CssClass="GVHeader" />
                <Columns>
                    <asp:BoundField DataField="Code" HeaderText="编码">
                        <ItemStyle Width="10%" />
                    </asp:BoundField>
                    <asp:BoundField DataField="Name" HeaderText="名称">
                        <ItemStyle Width="25%" />
                    </asp:BoundField>
                    <asp:BoundField DataField="userName" HeaderText="创建人">
                        <ItemStyle Width="25%" />
                    </asp:BoundField>
                    <asp:BoundField DataField="Createtime" HeaderText="创建时间"   
                        DataFormatString="{0:yy年MM月dd日}" HtmlEncode="False"  >
                        <ItemStyle Width="20%" />
                    </asp:BoundField>
                    <asp:TemplateField HeaderText="状态">
                    <ItemStyle Width="10%" />
                    <ItemTemplate>
                                    <%#Convert.ToString(((norviNia.EConsole.Entity.BusinessState)Convert.ToInt16(Eval("state"))).ToString()) %>
                                </ItemTemplate>
                    </asp:TemplateField>
                </Columns>
                <EmptyDataTemplate>
                            <span style="color: #ff3333">暂无业务信息 </span>
                        </EmptyDataTemplate>
                <PagerSettings FirstPageText="第一页" LastPageText="最后页" Mode="NextPreviousFirstLast"
                    NextPageText="下一页" PreviousPageText="上一页" />
            </asp:GridView>
                </td>
            </tr>
        </table>
    </form>
</body>
</html>

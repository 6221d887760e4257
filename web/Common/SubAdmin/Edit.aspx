<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Edit.aspx.cs" Inherits="DepAdmin_SubAdmin_Edit" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>二级单位管理员设定</title>
    <link href="../../CSS/Main.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript" src="../../Js/ModalDialog.js"></script>
    <script type="text/javascript">
        // The user picker (over the page's department, hidDepRoot) answers "OID,ID【NAME】"; the chosen user is handed to the
        // server by the hidden submit button.
        function SelectUser(ctrlId) {
            var dlg = createMDIWindow("设置用户", 600, 480);
            dlg.setURL("../UserControl/SelectUser/Index.aspx?DEPOID=" + document.getElementById("hidDepRoot").value);
            dlg.setCloseHandler(function (d, ret) {
                if (ret) {
                    document.getElementById("hidUserOid").value = ret.split(",")[0];
                    document.getElementById("lkupdate").click();
                }
            });
            dlg.show();
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%">
            <tr>
                <td>
                    <asp:HiddenField ID="hidDepRoot" runat="server" />
                </td>
                <td align="right">
                    <asp:Button ID="btReturn" runat="server" CssClass="ButtonCssTop" Text="返回" Width="61px" OnClick="btReturn_Click" />
                </td>
            </tr>
        </table>
        <table width="96%">
            <tr class="altertdwhite">
                <td align="right" width="20%">
                </td>
                <td align="left" colspan="2">
                    <asp:Label ID="lblPostName" runat="server" Font-Bold="True"></asp:Label>&nbsp;</td>
            </tr>
            <tr class="altertdwhite">
                <td align="right" width="20%">
                    权限：</td>
                <td align="left" colspan="2">
                    <asp:DataList ID="dlRight" runat="server" RepeatColumns="4" DataKeyField="Oid" Width="96%" OnItemDataBound="dlRight_ItemDataBound">
                        <ItemTemplate>
                            <table border="0" cellpadding="4" cellspacing="4">
                                <tr>
                                    <td width="50%" align="right">
                                      <asp:CheckBox ID="chkSetRight" runat="server" AutoPostBack="True" Text='<%# Eval("Name") %>' OnCheckedChanged="chkSetRight_CheckedChanged" />  
                                    </td>
                                </tr>
                            </table>
                        </ItemTemplate>
                    </asp:DataList>
                </td>
            </tr>
            <tr class="altertdwhite">
                <td align="right" width="20%">
                </td>
                <td align="left" colspan="2">
                    <asp:Label ID="lblUserName" runat="server" Text=""></asp:Label><a href="javascript:SelectUser('selTxtParentoid')">设置用户</a><asp:Button ID="lkupdate" runat="server" ForeColor="Navy" Text="提交" Width="0px" OnClick="lkupdate_Click" /><asp:HiddenField ID="hidUserOid" runat="server" />
                </td>
            </tr>
        </table>
       
        <asp:GridView ID="CtrlGrid" runat="server" Width="80%" AllowSorting="True" CellSpacing="1" CssClass="space-6"
            CellPadding="3" BorderWidth="0px" BackColor="#C5C5C5" DataKeyNames="USEROID,POSTOID"
            AutoGenerateColumns="False" AllowPaging="True" OnRowDeleting="CtrlGrid_RowDeleting">
            <EmptyDataTemplate>
                <span style="color: #ff3333">暂无用户</span>
            </EmptyDataTemplate>
            <AlternatingRowStyle BackColor="#F7F7F7" Wrap="True" />
            <FooterStyle BackColor="#E7E7E7" Font-Bold="False" />
            <RowStyle BackColor="White" HorizontalAlign="Center" />
            <PagerStyle BackColor="#E7E7E7" BorderColor="White" />
            <HeaderStyle BackColor="#E8F4FF" Font-Bold="True" CssClass="GVHeader" />
            <Columns>
                <asp:BoundField DataField="loginId" HeaderText="用户ID" />
                <asp:BoundField DataField="Namecn" HeaderText="用户姓名" />
                <asp:TemplateField HeaderText="所属机构">
                    <ItemTemplate>
                        <asp:Label ID="Label1" runat="server" ToolTip='<%# GetFullDepOrWorkGroup(long.Parse(Eval("departmentOid").ToString())) %>' Text='<%# GetFullDepOrWorkGroup(long.Parse(Eval("departmentOid").ToString())) %>'></asp:Label>
                    </ItemTemplate>
                    <ItemStyle Width="50%" />
                </asp:TemplateField>
                <asp:TemplateField ShowHeader="False" HeaderText="删除">
                    <ItemTemplate>
                        <asp:ImageButton ID="ImageButton1" runat="server" CausesValidation="False" CommandName="Delete"
                            ImageUrl="~/Images/delet.gif" OnClientClick="javascript:return confirm('您确认要删除吗?');" />
                    </ItemTemplate>
                    <ControlStyle BorderStyle="Dotted" />
                </asp:TemplateField>
            </Columns>
            <PagerSettings FirstPageText="第一页" LastPageText="最后页" Mode="NextPreviousFirstLast"
                NextPageText="下一页" PreviousPageText="上一页" />
            <EmptyDataRowStyle HorizontalAlign="Center" />
        </asp:GridView>
    </form>
</body>
</html>

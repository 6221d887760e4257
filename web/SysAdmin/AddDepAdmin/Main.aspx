<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Main.aspx.cs" Inherits="SysAdmin_AddDepAdmin_Main" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title><%= norviNia.EConsole.Entity.ConstData.RootAdminText %>设定</title>
    <link href="../../CSS/Main.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript" src="../../Js/ModalDialog.js"></script>
    <script type="text/javascript">
        // The user picker (over the page's department, hidDepRoot) answers "OID,ID【NAME】"; the chosen user is handed to the
        // server by the hidden submit button.
        function SelectUser(ctrlId) {
            var dlg = createMDIWindow("设置用户", 600, 480);
            dlg.setURL("../../Common/UserControl/SelectUser/Index.aspx?DEPOID=" + document.getElementById("hidDepRoot").value);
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
        <asp:HiddenField ID="hidDepRoot" runat="server" />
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
                            <asp:CheckBox ID="chkSetRight" runat="server" AutoPostBack="True" Text='<%# Eval("Name") %>' OnCheckedChanged="chkSetRight_CheckedChanged" />
                        </ItemTemplate>
                    </asp:DataList>
                </td>
            </tr>
            <tr class="altertdwhite">
                <td align="right" width="20%">
                    用户：</td>
                <td align="left" colspan="2">
                    <asp:Label ID="lbfkDeptName" runat="server"></asp:Label><asp:TextBox ID="lblUserName" runat="server" ReadOnly="True" BorderWidth="0px"></asp:TextBox>
                    <a id="link1" runat="server" href="javascript:SelectUser('selTxtParentoid')">设置用户</a>
                    <asp:LinkButton ID="lkAddUser" runat="server" OnClick="lkAddUser_Click">添加用户</asp:LinkButton>
                    <asp:LinkButton ID="lkResetPwd" runat="server" Visible="False" OnClick="lkResetPwd_Click" OnClientClick="return confirm('确认重置密码吗?');">重置密码</asp:LinkButton>
                    <asp:Button ID="lkupdate" runat="server" Text="提交" Width="0px" OnClick="lkupdate_Click" />
                    <asp:HiddenField ID="hidUserOid" runat="server" />
                </td>
            </tr>
        </table>
        <table id="tbAddUser" runat="server" visible="false" width="96%">
            <tr class="altertdwhite">
                <td align="right" width="20%">
                    所属机构：</td>
                <td align="left">
                    <asp:TextBox ID="selTxtParentoid" runat="server" ReadOnly="True"></asp:TextBox>
                    <asp:HiddenField ID="selTxtParentoidValue" runat="server" />
                </td>
            </tr>
            <tr class="altertdwhite">
                <td align="right" width="20%">
                    用户ID：</td>
                <td align="left">
                    <asp:TextBox ID="txtUserId" runat="server"></asp:TextBox></td>
            </tr>
            <tr class="altertdwhite">
                <td align="right" width="20%">
                    用户姓名：</td>
                <td align="left">
                    <asp:TextBox ID="txtUserName" runat="server"></asp:TextBox></td>
            </tr>
            <tr class="altertdwhite">
                <td align="right" width="20%">
                </td>
                <td align="left">
                    <asp:Button ID="btnAdd" runat="server" CssClass="ButtonCss" Text="添加" OnClick="btnAdd_Click" />
                    <asp:Button ID="btnCancel" runat="server" CssClass="ButtonCss" Text="取消" OnClick="btnCancel_Click" />
                </td>
            </tr>
        </table>
    </form>
</body>
</html>

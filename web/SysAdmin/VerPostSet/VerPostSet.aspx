<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="VerPostSet.aspx.cs" Inherits="SysAdmin_VerPostSet_VerPostSet" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title><%= norviNia.EConsole.Entity.ConstData.RootAdminText %>设定</title>
    <link href="../../CSS/Main.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript" src="../../Js/ModalDialog.js"></script>
    <script type="text/javascript">
        // The review post, picked in a dialog among the posts of the department (hidDepRoot; the post picker answers
        // "OID,name"): it shows, and 提交 saves it.
        function SelectUser(ctrlId) {
            var dlg = createMDIWindow("设置岗位", 500, 500);
            dlg.setURL("../../Common/UserControl/SelectUpPost/Index.aspx?depOid=" + document.getElementById("hidDepRoot").value);
            dlg.setCloseHandler(function (d, ret) {
                if (ret) {
                    document.getElementById("hidPostOid").value = ret.split(",")[0];
                    document.getElementById("lblPostName").innerText = ret.split(",")[1];
                }
            });
            dlg.show();
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%">
            <tr class="altertdwhite">
                <td align="right" width="20%">
                    <asp:HiddenField ID="hidDepRoot" runat="server" />
                </td>
                <td align="left" colspan="2">
                    <asp:Label ID="lblDepName" runat="server" Font-Bold="True"></asp:Label>&nbsp;</td>
            </tr>
            <tr class="altertdwhite">
                <td align="right" width="20%">
                    复核岗位：</td>
                <td align="left" colspan="2">
                    <asp:Label ID="lblPostName" runat="server" Text="" Width="80px"></asp:Label>
                    <a href="javascript:SelectUser('selTxtParentoid')">设置岗位</a> 
                     <asp:Button ID="btnCancel" runat="server" CssClass="ButtonCss" Text="清除" Width="57px" OnClick="btnCancel_Click" />
                    <asp:HiddenField ID="hidPostOid" runat="server" />
                </td>
            </tr>
            <tr class="altertdwhite">
                <td align="right" width="20%">
                    </td>
                <td align="left" colspan="2">
                    <asp:Button ID="btnConfirm" runat="server" CssClass="ButtonCss" Text="提交" Width="57px" OnClick="btnConfirm_Click" />
                    &nbsp;
                    <asp:Button ID="btnReturn" runat="server" CssClass="ButtonCss" Text="返回" Width="57px" OnClick="btnReturn_Click" /></td>
            </tr>
        </table>
    </form>
</body>
</html>

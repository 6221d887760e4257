<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ActualPost_Edit.aspx.cs" Inherits="ActualPost_Edit" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>修改实体岗位</title>
    <link href="../../Css/Main.css" type="text/css" rel="stylesheet" />
    <script language="javascript" type="text/javascript" src="../../Js/ModalDialog.js"></script>
    <script language="javascript" type="text/javascript">
        var dc = document.getElementById.bind(document);
        // Pickers in a dialog: the post's department (UserControl/DepSelect.aspx: "name:oid") or work group
        // (SelectOptions/SelectDepAndGroup.aspx: "name$oid"), its superior post and its basic post ("oid,name").
        function pick(title, url, width, onvalue) {
            var dlg = createMDIWindow(title, width, 500);
            dlg.setURL(url);
            dlg.setCloseHandler(function (d, s) { if (s) onvalue(s); });
            dlg.show();
        }
        function SelDep(Parentoid) { pick("选择机构", "../../Common/UserControl/DepSelect.aspx", 300, function (s) { dc(Parentoid).value = s.split(":")[0]; dc(Parentoid + "Value").value = s.split(":")[1]; }); }
        function SelWorkGroup(Parentoid) { pick("选择工作组", "../../SelectOptions/SelectDepAndGroup.aspx", 300, function (s) { dc(Parentoid).value = s.split("$")[0]; dc(Parentoid + "Value").value = s.split("$")[1]; }); }
        function SelUpPost() { pick("选择上级岗位", "../../Common/UserControl/SelectUpPost/Index.aspx?depOid=" + dc('selTxtParentoidValue').value, 500, function (s) { var a = s.split(','); dc('hidSuperior').value = a[0]; dc('txtSuperior').value = a[1]; }); }
        function SelBasicPost() { pick("选择基础岗位", "../../Common/UserControl/SelUnderlyingPost.aspx?depOId=" + dc('selTxtParentoidValue').value, 300, function (s) { var a = s.split(','); dc('hidUnderlyingPost').value = a[0]; dc('txtUnderlyingPost').value = a[1]; }); }
        function CheckData() {
            if (dc('txtName').value.replace(/\s/g, '') == '') { alert('请输入岗位名称'); return false; }
            if (dc('selTxtParentoidValue').value == '') { alert('请选择所属机构'); return false; }
            if (dc('hidUnderlyingPost').value == '') { alert('请选择基础岗位'); return false; }
            return true;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <table width="100%">
            <tr>
                <td>修改实体岗位</td>
                <td align="right"><asp:Button ID="btnReturn" runat="server" Text="返回" CssClass="ButtonCssTop" Width="60px" OnClick="btnReturn_Click" /></td>
            </tr>
        </table>
        <table width="100%" class="tableborder">
            <tr class="altertd"><td align="right" style="width: 20%">岗位编码：</td>
                <td align="left" width="80%"><asp:TextBox ID="txtCode" runat="server" CssClass="TEXT2" Width="100px" MaxLength="60"></asp:TextBox></td></tr>
            <tr class="altertdwhite"><td align="right">岗位名称：</td>
                <td align="left"><asp:TextBox ID="txtName" runat="server" CssClass="TEXT2" Width="200px" MaxLength="60"></asp:TextBox><font color="red">*</font></td></tr>
            <tr class="altertd"><td align="right">岗位职责：</td>
                <td align="left"><asp:TextBox ID="txtRes" runat="server" CssClass="textarea" Width="400px" MaxLength="60" TextMode="MultiLine"></asp:TextBox></td></tr>
            <tr class="altertdwhite"><td align="right"><a id="link1" runat="server" href="javascript:SelDep('selTxtParentoid')"><span style="color: blue"><%= ParentCation %></span></a>：</td>
                <td align="left"><asp:TextBox ID="selTxtParentoid" runat="server" CssClass="TEXT2" Width="200px" BackColor="#E0E0E0" ReadOnly="true"></asp:TextBox>
                    <asp:HiddenField ID="selTxtParentoidValue" runat="server" /><font color="red">*</font></td></tr>
            <tr class="altertd"><td align="right"><a href="javascript:SelUpPost()"><span style="color: blue">上级岗位</span></a>：</td>
                <td align="left"><asp:TextBox ID="txtSuperior" runat="server" CssClass="TEXT2" Width="200px" MaxLength="60" BackColor="#E0E0E0"></asp:TextBox>
                    <asp:LinkButton ID="lkResetSup" runat="server" OnClick="lkResetSup_Click">清除上级岗位</asp:LinkButton>
                    <asp:HiddenField ID="hidSuperior" runat="server" /></td></tr>
            <tr class="altertdwhite"><td align="right"><a href="javascript:SelBasicPost()"><span style="color: blue">基础岗位</span></a>：</td>
                <td align="left"><asp:TextBox ID="txtUnderlyingPost" runat="server" CssClass="TEXT2" Width="200px" MaxLength="60" BackColor="#E0E0E0"></asp:TextBox>
                    <asp:HiddenField ID="hidUnderlyingPost" runat="server" /><font color="red">*</font>&nbsp;
                    <asp:CheckBox ID="chkAssignFirstUser" runat="server" Text="在岗用户优先" /></td></tr>
            <tr class="altertd"><td align="right">备注：</td>
                <td align="left"><asp:TextBox ID="txtMemo" runat="server" CssClass="textarea" Width="400px" MaxLength="200" TextMode="MultiLine"></asp:TextBox></td></tr>
            <tr class="altertdwhite"><td align="right">&nbsp;</td>
                <td align="left"><asp:Button ID="btnUpdate" runat="server" Text="更新" CssClass="ButtonCss" Width="60px" OnClientClick="javascript:return CheckData()" OnClick="btnUpdate_Click" />&nbsp;<asp:Label ID="TipInfo" runat="server" ForeColor="Red" Width="80%"></asp:Label></td></tr>
        </table>
    </form>
</body>
</html>

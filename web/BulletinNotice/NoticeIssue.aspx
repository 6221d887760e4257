<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="NoticeIssue.aspx.cs" Inherits="BulletinNotice_NoticeIssue" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>发布通知公告</title>
    <script type="text/javascript" src="../Js/ModalDialog.js"></script>
    <script language="javascript" type="text/javascript">
        // Opens a picker in a dialog; what it answers goes into the hidden field hid, and the link lnk posts it.
        var picked = false;
        function OpenPicker(title, url, w, h, hid, lnk) {
            if (picked) { picked = false; return true; }
            var dlg = createMDIWindow(title, w, h);
            dlg.setURL(url);
            dlg.setMask(true);
            dlg.setCloseHandler(function (d, result) {
                if (typeof (result) == "undefined" || result == "") return;
                document.getElementById(hid).value = result;
                picked = true;
                document.getElementById(lnk).click();
            });
            dlg.show();
            return false;
        }
        // 选择阅读单位：返回“单位名:单位OID|...”
        function OpenDepModelDialogs() {
            return OpenPicker('选择单位', '../SelectOptions/SelectBulletinNotice/SelectMultipyDep.aspx?depOid=' + document.getElementById('txtDeptOID').value
                + '&SelectDepoids=' + document.getElementById('txtSelDep').value, 400, 500, 'hidSelcetText', 'LinkBtn_SelectDep');
        }
        // 选择阅读人员：返回“岗位OID:用户OID:姓名|...”
        function OpenUserModelDialogs() {
            return OpenPicker('选择人员', '../SelectOptions/SelectBulletinNotice/selectUserIndex.aspx?depoid=' + document.getElementById('txtDeptOID').value,
                760, 560, 'hidSelcetUser', 'LinkBtn_SelectUser');
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <p>标题：<asp:Label ID="LabTitle" runat="server"></asp:Label></p>
        <p><asp:TextBox ID="TxtContent" runat="server" TextMode="MultiLine" ReadOnly="true" Width="98%" Rows="10"></asp:TextBox></p>
        <iframe id="attaches" src="../CurWork/attches.aspx?source=notice&archive=<%=archiveOID%>" width="100%" height="120px" frameborder="0"></iframe>
        <table width="100%">
            <tr>
                <td><input type="radio" id="RadioDep" name="Radio1" value="0" <%= Request["Radio1"] == "1" ? "" : "checked=\"checked\"" %> />按单位发布
                    <asp:LinkButton ID="LinkBtn_SelectDep" runat="server" OnClientClick="javascript:return OpenDepModelDialogs();" OnClick="LinkBtn_SelectConsignUser_Click">选择单位</asp:LinkButton></td>
                <td><input type="radio" id="RadioUser" name="Radio1" value="1" <%= Request["Radio1"] == "1" ? "checked=\"checked\"" : "" %> />按人员发布
                    <asp:LinkButton ID="LinkBtn_SelectUser" runat="server" OnClientClick="javascript:return OpenUserModelDialogs();" OnClick="LinkBtn_SelectUser_Click">选择人员</asp:LinkButton></td>
            </tr>
            <tr>
                <td><asp:ListBox ID="ListB_Dep" runat="server" SelectionMode="Multiple" Rows="8" Width="90%"></asp:ListBox><br />
                    <asp:CheckBox ID="ChkSendChildDep" runat="server" Text="含下级单位" />
                    <asp:Button ID="Btn_CancleDep" runat="server" CssClass="ButtonCss" Text="删 除" OnClick="Btn_CancleDep_Click" />
                    <asp:Label ID="Lab_DepError" runat="server" ForeColor="Red"></asp:Label></td>
                <td><asp:ListBox ID="ListB_User" runat="server" SelectionMode="Multiple" Rows="8" Width="90%"></asp:ListBox><br />
                    <asp:Button ID="Btn_Cancle" runat="server" CssClass="ButtonCss" Text="删 除" OnClick="Btn_Cancle_Click" /></td>
            </tr>
        </table>
        <p><asp:CheckBox ID="CheckSendMobile" runat="server" Text="短信通知" />
            <asp:Button ID="Btn_Submit" runat="server" CssClass="ButtonCss" Text="发 布" OnClick="Btn_Submit_Click" />
            <asp:Button ID="B" runat="server" CssClass="ButtonCss" Text="返 回" OnClick="B_Click" /></p>
        <asp:HiddenField ID="hidSelcetText" runat="server" />
        <asp:HiddenField ID="hidSelcetUser" runat="server" />
        <input type="hidden" id="txtSelDep" runat="server" />
        <input type="hidden" id="txtDeptOID" runat="server" />
    </form>
</body>
</html>

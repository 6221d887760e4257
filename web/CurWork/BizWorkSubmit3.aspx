<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="BizWorkSubmit3.aspx.cs" Inherits="CurWork_BizWorkSubmit3" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>工作项提交</title>
    <link href="../css/grid.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript" src="../Js/CurWork/Include_Script0.js"></script>
    <script type="text/javascript">
    var multisel = <%= multisel %>, insbfrm = "<%= insbfrm %>";
    // Chooses the next handler(s) from a department in the people picker; the choice is kept as
    // "userOID:userName:postOID:postName:deptOID:deptPath" items joined by '|'.
    function seluserfromdept(deptOID) {
        var url = "../Common/seluser/seldeptpostuser.aspx?rootdept=" + deptOID + "&multi=" + multisel;
        var w = window.open(url, "seluser", "width=640,height=460,resizable=yes");
        var t = window.setInterval(function () {
            if (w.closed) {
                window.clearInterval(t);
                if (w.returnValue) {
                    document.getElementById("hdselectedusers").value = w.returnValue;
                    document.getElementById("lnkUsers").innerText = w.returnValue.split("|").length + " 人";
                }
            }
        }, 300);
    }
    function showdeptmenu() {
        var m = document.getElementById("deptmenu");
        m.style.display = m.style.display == "none" ? "block" : "none";
    }
    function viewselusers() {
        alert(document.getElementById("lnkUsers").title || document.getElementById("lnkUsers").innerText);
    }
    // Shown after the work was submitted: closes the dialog with a result.
    function ShowMessage(msg) {
        alert(msg.replace(/\\n/g, "\n"));
        window.returnValue = 1;
        window.close();
    }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <table width="100%" cellpadding="4" cellspacing="1" class="inputTB">
        <tr class="inputRow">
            <td class="inputTDLabel" style="width: 25%">下一环节：</td>
            <td class="inputTDCtrl"><asp:HyperLink ID="hlActivityName" runat="server" /></td>
        </tr>
        <tr class="inputRowAlt">
            <td class="inputTDLabel">下一步处理人：</td>
            <td class="inputTDCtrl">
                <asp:HyperLink ID="lnkUsers" runat="server" />
                <asp:HiddenField ID="hdselectedusers" runat="server" />
                <div id="deptmenu" style="display: none;"><%= deptmenuitems %></div>
            </td>
        </tr>
        <tr class="inputRow">
            <td class="inputTDLabel">办理时限：</td>
            <td class="inputTDCtrl">
                <asp:TextBox ID="txtLimitDate" runat="server" Width="90px" />
                <asp:TextBox ID="txtLimitHour" runat="server" Width="24px" /><asp:Label ID="lbLimitHour" runat="server" Text="时" />
                <asp:TextBox ID="txtLimitMinute" runat="server" Width="24px" /><asp:Label ID="lbLimitMinute" runat="server" Text="分" />
            </td>
        </tr>
        <tr class="inputRowAlt">
            <td class="inputTDLabel"></td>
            <td class="inputTDCtrl">
                <asp:CheckBox ID="cbSMC" runat="server" Text="发送手机短信提醒" />
                <asp:CheckBox ID="chkSendEmail" runat="server" Text="发送Email提醒" />
            </td>
        </tr>
        <tr class="inputRow">
            <td colspan="2" align="center">
                <asp:Button ID="btnSave" runat="server" Text="提  交" CssClass="imgbtn" OnClick="btnSave_Click" />&nbsp;
                <input type="button" class="imgbtn" value="取  消" onclick="window.close();" /><br />
                <asp:Label ID="TipInfo" runat="server" ForeColor="Red" />
            </td>
        </tr>
    </table>
    </form>
</body>
</html>

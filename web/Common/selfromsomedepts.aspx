<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="selfromsomedepts.aspx.cs" Inherits="common_selfromsomedepts" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>从部门中选择人员</title>
    <base target="_self" />
    <link type="text/css" rel="stylesheet" href="../css/grid.css" />
    <script type="text/javascript">
    // A department's people picker; the user chosen there ("post:user:name") is posted back as "post,user".
    function seluserfromdept(dept) {
        var a = document.querySelector("a[href='javascript:seluserfromdept(" + dept + ");']");
        var url = "../SelectOptions/SelectDepPostUserSingleMain.aspx?OID=" + dept + "&ShortName=" + encodeURIComponent(a ? a.innerText : dept);
        var w = window.open(url, "seldeptuser", "width=500,height=400,resizable=yes,scrollbars=yes");
        var t = window.setInterval(function () {
            if (w && w.closed) {
                window.clearInterval(t);
                if (w.returnValue) {
                    var v = String(w.returnValue).split(":");
                    document.getElementById("fieldArg").value = v[0] + "," + v[1];
                    document.forms[0].submit();
                }
            }
        }, 300);
    }
    function retandclose(val) {
        window.returnValue = val;
        window.close();
    }
    </script>
</head>
<body style="padding: 5px;">
    <form id="form1" runat="server">
    <input id="fieldArg" name="fieldArg" type="hidden" />
    <table width="100%">
        <tr>
            <td id="deptsTD" runat="server" style="font-size: 12px;"></td>
        </tr>
        <tr>
            <td>
                <asp:ListBox ID="listUsers" runat="server" Width="500px" Rows="4" />
            </td>
        </tr>
        <tr>
            <td style="height: 30px;" align="center">
                <asp:Button CssClass="imgbtn" ID="btnOK" runat="server" Width="50" Text="确  定" OnClick="btnOK_Click" />&nbsp;&nbsp;
                <input type="button" class="imgbtn" id="btnCancel" value="取  消" style="width: 50px;" onclick="retandclose(null)" />
            </td>
        </tr>
    </table>
    </form>
</body>
</html>

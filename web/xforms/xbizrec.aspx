<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="xbizrec.aspx.cs" Inherits="xforms_xbizrec" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head>
    <title>业务数据</title>
    <link href="../css/grid.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript">
    // A number box lets only digits be typed, a minus sign when neg, and one point when it has decimals.
    function IsNumeric(neg, intLen, decLen) {
        var e = window.event, k = e ? (e.keyCode || e.which) : 0;
        if (k && (k < 48 || k > 57) && !(decLen > 0 && k == 46) && !(neg && k == 45)) e.returnValue = false;
    }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <table id="tbCard" runat="server" class="inputTable2" border="0" cellpadding="4" cellspacing="0"></table>
    <div style="padding: 5px; text-align: center;">
        <asp:Button ID="btnOK" runat="server" CssClass="btn" OnClientClick="return confirm(cfmmsg)" OnClick="btnOK_Click" />
        <asp:Button ID="btnCancel" runat="server" CssClass="btn" Text="取 消" OnClientClick="try { window.parent.onreccancel(); } catch (e) { } return false;" />
    </div>
    <script type="text/javascript">var cfmmsg = "<%= cfmmsg %>";</script>
    </form>
</body>
</html>

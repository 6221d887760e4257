<%@ Page Language="C#" AutoEventWireup="true" Inherits="common_chgmain" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>设为首页</title>
</head>
<body style="margin: 0; font-size: 12px;">
    <form id="form1" runat="server">
        <input type="hidden" id="parentpageurl" name="parentpageurl" value="" />
        <input type="hidden" id="chksetted" name="chksetted" value="<%= chksetted == null ? "0" : chksetted %>" />
        <asp:CheckBox ID="chkShowToHome" runat="server" Text="设为首页" AutoPostBack="true" OnCheckedChanged="chkShowToHome_CheckedChanged" />
        <script type="text/javascript">
            try { document.getElementById("parentpageurl").value = parent.location.href; } catch (e) { }
            if (<%= hided %> == 0 && document.getElementById("chksetted").value == "0") { document.forms[0].submit(); }
        </script>
    </form>
</body>
</html>

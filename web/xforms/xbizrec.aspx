<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="xbizrec.aspx.cs" Inherits="xforms_xbizrec" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head>
    <title>业务数据</title>
    <link href="../css/grid.css" type="text/css" rel="stylesheet" />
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

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="procattches.aspx.cs" Inherits="docxs_procattches" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>附件</title>
    <script type="text/javascript" src="procattches.js"></script>
    <script type="text/javascript">
    var windefw = parseInt("<%=windefw %>", 10), windefh = parseInt("<%=windefh %>", 10), arcsave = "<%=arcsave %>";
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <input type="hidden" name="dloid" id="dloid" value="" />
        <input type="hidden" name="dlname" id="dlname" value="" />
        <input type="hidden" name="dltimes" id="dltimes" value="" />
        <input type="hidden" name="dltimee" id="dltimee" value="" />
        <%=attachesHtml %>
    </form>
</body>
</html>

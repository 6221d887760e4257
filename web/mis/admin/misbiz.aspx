<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="mis_admin_misbiz.aspx.cs" Inherits="mis_admin_misbiz" %>

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>采集源</title>
    <base target="_self" />
    <link href="../../Css/grid.css" type="text/css" rel="stylesheet" />
    <link href="../mis.css" type="text/css" rel="stylesheet" />
    <script src="../../Js/ModalDialog.js" type="text/javascript"></script>
    <script src="../mis.js" type="text/javascript"></script>
    <script type="text/javascript">
        var currentClassName;
        // a source of the table's data (bizsrctb.aspx answers the source table when it saved it); none given adds one
        function onedit(biztb) {
            misdlg(biztb == '' ? '添加采集源' : '修改采集源', 'bizsrctb.aspx?tb=<%= HttpUtility.UrlEncode(MisTBName) %>&tbcn=<%= HttpUtility.UrlEncode(MisTBCNName) %>&biztb=' + encodeURIComponent(biztb), 600, 420, function (v) {
                if (v) postCmd('', '');
            });
        }
        function ondel(biztb, cn) {
            if (!confirm('确定要删除采集源【' + cn + '】吗？')) return;
            document.getElementById('fieldVal1').value = cn;
            postCmd('del', biztb);
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <input type="hidden" id="fieldArg" name="fieldArg" />
        <input type="hidden" id="fieldCmd" name="fieldCmd" />
        <input type="hidden" id="fieldVal1" name="fieldVal1" />
        <div style="padding: 5px; font-size: 10pt;">
            <%= HttpUtility.HtmlEncode(MisTBCNName) %>(<%= HttpUtility.HtmlEncode(MisTBName) %>)
            <input type="button" class="imgbtn" value="添加采集源" onclick="onedit('');" />
        </div>
        <div style="padding: 5px;">
            <%= dsHtmlString %>
        </div>
    </form>
</body>
</html>

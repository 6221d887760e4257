<%@ Page Language="C#" CodeBehind="submitbkfrm.aspx.cs" Inherits="CurWork_submitbkfrm" %>



<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>加载中，请稍等...</title>
    <script type="text/javascript">
        function getObj(id) {
            return document.getElementById(id);
        }
        // The dialog page in the frame closes this window: a returnValue it sets, or its close(), closes it and
        // hands the value on.
        function takeclose() {
            var w = getObj("cntfrm").contentWindow;
            try {
                if (w && w.returnValue !== undefined && w.returnValue !== null && w.returnValue !== "") {
                    window.returnValue = w.returnValue;
                    window.close();
                    return;
                }
                if (w && !w.bkfrmCloseTaken) {
                    w.bkfrmCloseTaken = true;
                    w.close = function () { window.returnValue = w.returnValue; window.close(); };
                }
            } catch (e) { }
            window.setTimeout(takeclose, 100);
        }
        function getcnttitle(retry) {
            var cntfrmwin = getObj("cntfrm").contentWindow;
            if (cntfrmwin.document) {
                var cnttitle = cntfrmwin.document.getElementById("hdfcnttitle");
                if (cnttitle) {
                    var cvalue = decodeURIComponent(cnttitle.value);
                    if (cvalue != "") {
                        document.title = cvalue;
                    }
                    else {
                        document.title = "<%=deftitle %>";
                    }
                }
            }
            if (retry)
                window.setTimeout(getcnttitle, 100);
    window.setTimeout(takeclose, 100);
        }
    </script>
</head>
<body scroll="no" style="margin: 0px; padding: 0px;">
    <form id="form1" runat="server">
    <table cellpadding="0" cellspacing="0" border="0" style="width: 100%; height: 100%;">
        <tr style="display: <%=hdfrmdisplay%>;">
            <td style="height: 20px;">
                <iframe id="utilfrm" name="utilfrm" src="HidEditWorkTop.aspx?AssignOID=<%=assignOID%>&removekeys=<%=removekeys%>&nowkedit=<%=HttpUtility.UrlEncode(Request.QueryString["nowkedit"])%>"
                    frameborder="0" width="100%" height="100%" marginheight="0" marginwidth="0" scrolling="no"></iframe>
            </td>
        </tr>
        <tr>
            <td>
                <iframe id="cntfrm" name="cntfrm" src="<%=cnturl%>" frameborder="0" width="100%"
                    height="100%" marginheight="0" marginwidth="0" scrolling="auto"></iframe>
            </td>
        </tr>
    </table>
    </form>

    <script type="text/javascript">
    window.setTimeout(getcnttitle, 100);
    window.setTimeout(takeclose, 100);
    </script>
</body>
</html>

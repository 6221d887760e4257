<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ShowOFramer.aspx.cs" Inherits="OFramer_ShowOFramer" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>文档显示</title>
    
    <script type="text/javascript">

    // 以下脚本供本页面自己使用

    var nTimer;
    var nInterval = 300;
    var nWaitms = parseInt("<%=nWaitms%>", 10); // 初始化时总共等候毫秒数
    var nCount = 0;

    var nRVTimer = -1;
    var nRVInterval = 200;
    var nRVWaitms = parseInt("<%=nRVWaitms%>", 10);
    var nRVCount = 0;

    var oldUserName = null;
    var oldUserInitials = null; 
    var oldUserAddress = null; 
    var isDocLoaded = false;
    var isInPreview = false;
    var restoreNoPrint = false;
    
    var rootUrl = "<%=HttpUtility.JavaScriptStringEncode(rootUrl)%>";
    var getUrl = "<%=HttpUtility.JavaScriptStringEncode(getUrl)%>";
    var ofDocType = "<%=HttpUtility.JavaScriptStringEncode(ofDocType)%>";
    var fileExt = "<%=HttpUtility.JavaScriptStringEncode(fileExt)%>";
    if (fileExt == "")
        fileExt = null;
    var progID = "<%=HttpUtility.JavaScriptStringEncode(progID)%>";
    if (progID == "")
        progID = null;
    var isDocReadOnly = ("<%=isDocReadOnly%>" == "true");
    var userName = "<%=HttpUtility.JavaScriptStringEncode(userName)%>";
    var wdPaperSize = "<%=HttpUtility.JavaScriptStringEncode(wdPaperSize)%>";
    var wdPaperWidth = "<%=HttpUtility.JavaScriptStringEncode(wdPaperWidth)%>";
    var wdPaperHeight = "<%=HttpUtility.JavaScriptStringEncode(wdPaperHeight)%>";
    var wdOrientation = "<%=HttpUtility.JavaScriptStringEncode(wdOrientation)%>";
    var wdCMTopMargin = "<%=HttpUtility.JavaScriptStringEncode(wdCMTopMargin)%>";
    var wdCMBottomMargin = "<%=HttpUtility.JavaScriptStringEncode(wdCMBottomMargin)%>";
    var wdCMLeftMargin = "<%=HttpUtility.JavaScriptStringEncode(wdCMLeftMargin)%>";
    var wdCMRightMargin = "<%=HttpUtility.JavaScriptStringEncode(wdCMRightMargin)%>";
    var previewExitEventFunName = "<%=HttpUtility.JavaScriptStringEncode(previewExitEventFunName)%>";
    var printOKEventFunName = "<%=HttpUtility.JavaScriptStringEncode(printOKEventFunName)%>";
    var randomPass = "<%=randomPass%>";
    var trackrv = (parseInt("<%=trackrv%>", 10) == 1);
    var showrv = (parseInt("<%=showrv%>", 10) == 1);
    var canProtect = (parseInt("<%=canProtect%>", 10) == 1);
    var checkWPSUI = (parseInt("<%=checkWPSUI%>", 10) == 1);
    var remindWPSETCellProblem = (parseInt("<%=remindWPSETCellProblem%>", 10) == 1);
    var showToolbars = "<%=showToolbars%>" ;

    // Leaving the page: the Office application gets back the user name, initials and address it had before the document was
    // opened under the user's name (kept in oldUserName ... when the document was loaded).
    function RestoreUserName(restore)
    {
        if (!restore || !isDocLoaded || oldUserName == null)
            return;
        try
        {
            var app = document.getElementById("OFramerOCX").ActiveDocument.Application;
            app.UserName = oldUserName;
            app.UserInitials = oldUserInitials;
            app.UserAddress = oldUserAddress;
        }
        catch (e)
        {
        }
    }

    </script>
    
</head>
<body onbeforeunload="RestoreUserName(true)" style="margin: 0px">
<script type="text/javascript">document.write("<%=ocxJS%>");</script>
<script type="text/javascript">
    nTimer = window.setInterval(BeginOpenDoc, nInterval);
</script>
</body>
</html>

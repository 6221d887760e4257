<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="flowimg.aspx.cs" Inherits="flow_flowimg" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title><%= pageTitle %></title>
    <link href="../css/grid.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript">
    var actlocations = new Array(), hlactids = new Array();
    var lastActIDs = "<%= lastActIDs %>", firstActID = "<%= firstActID %>";
    </script>
    <%= acthtml %>
    <script type="text/javascript">
    function download(arg) {
        document.getElementById("fieldCmd").value = "download";
        document.getElementById("fieldArg").value = arg;
        document.forms[0].submit();
    }
    function showgantt(show) {
        document.getElementById("flowdiv").style.display = show ? "none" : "block";
        document.getElementById("ganttdiv").style.display = show ? "block" : "none";
        if (show && document.getElementById("ganttimg").src.indexOf("getfile") < 0)
            document.getElementById("ganttimg").src = "<%= ganttImgSource %>";
    }
    // An activity of the image that was clicked (its location left, top, right, bottom) shows its information.
    function onimgclick(e) {
        var img = document.getElementById("flowimg"), r = img.getBoundingClientRect();
        var x = e.clientX - r.left, y = e.clientY - r.top;
        for (var i = 0; i < actlocations.length; i++) {
            var a = actlocations[i];
            if (x >= a[1] && x <= a[3] && y >= a[2] && y <= a[4]) {
                window.open("../common/getCSinfo.aspx?type=AI&bizdef=<%= bizDefOID %>&proc=<%= procOID %>&actid=" + encodeURIComponent(a[0]), "_blank", "width=420,height=300");
                return;
            }
        }
    }
    function drawhl() {
        var img = document.getElementById("flowimg"), box = document.getElementById("flowdiv");
        for (var i = 0; i < hlactids.length; i++) {
            var a = hlactids[i], d = document.createElement("div");
            d.style.cssText = "position:absolute;border:2px solid red;left:" + (img.offsetLeft + a[1]) + "px;top:" + (img.offsetTop + a[2]) + "px;width:" + a[3] + "px;height:" + a[4] + "px;";
            box.appendChild(d);
        }
    }
    </script>
</head>
<body style="margin: 5px;" onload="drawhl()">
    <form id="form1" runat="server">
    <input id="fieldCmd" name="fieldCmd" type="hidden" />
    <input id="fieldArg" name="fieldArg" type="hidden" />
    <div style="padding: 3px; font-size: 10pt;">
        <a href="javascript:showgantt(false);">流程图</a>
        <% if (enablegantt == 1 && procOID > 0) { %>&nbsp;|&nbsp;<a href="javascript:showgantt(true);">甘特图</a><% } %>
        &nbsp;|&nbsp;<a href="javascript:download('0');">下载流程图</a>
        <% if (enablegantt == 1 && procOID > 0) { %>&nbsp;|&nbsp;<a href="javascript:download('1');">下载甘特图</a><% } %>
    </div>
    <div id="flowdiv" style="position: relative;">
        <img id="flowimg" src="<%= flowImgSource %>" alt="流程图" onclick="onimgclick(event)" />
    </div>
    <div id="ganttdiv" style="display: none;">
        <img id="ganttimg" alt="甘特图" />
    </div>
    </form>
</body>
</html>

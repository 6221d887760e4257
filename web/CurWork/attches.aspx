<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="attches.aspx.cs" Inherits="CurWork_attches" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head>
    <title>附件</title>
    <link href="../css/grid.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript" src="../Js/CurWork/wkcomm.js"></script>
    <script type="text/javascript">
    var assignOID = "<%= assignOID %>", procOID = "<%= procOID %>", uisource = "<%= HttpUtility.JavaScriptStringEncode(uisource) %>";
    // A command of the pane (download, delete, switchview) posted back with its argument.
    function docmd(cmd, arg) {
        document.getElementById("fieldCmd").value = cmd;
        document.getElementById("fieldArg").value = arg;
        document.forms[0].submit();
    }
    function wkcomm_viewtitle(caption, el) {
        alert(caption + "\r\n\r\n" + el.title);
    }
    // The number of attachments is shown on the work page's tab of this pane.
    function setcountinparent(n) {
        try { var s = parent.document.getElementById("tabspan_attach"); if (s) s.innerHTML = "附件(" + n + ")"; } catch (e) { }
    }
    // Opens a dialog page and refreshes the list when it is closed.
    function opendlg(url) {
        var w = window.open(url, "attdlg" + assignOID, "width=<%= windefw %>,height=<%= windefh %>,resizable=yes,scrollbars=yes");
        var t = window.setInterval(function () {
            if (w && w.closed) { window.clearInterval(t); docmd("", ""); }
        }, 500);
        return w;
    }
    // An attachment is opened by its kind: a text in the text editor, an image in the image viewer, an Office document in the
    // document control; the other kinds are downloaded. isViewMode 'true' opens it read-only.
    function viewAttach(ownerOID, fileOID, name, ext, oldui, isViewMode) {
        var type = getAttachFileType(ext);
        if (assignOID > 0 && type == 22) {
            opendlg("ShowEditTxt.aspx?AssignOID=" + assignOID + "&FileOID=" + fileOID + "&ReadOnly=" + isViewMode + "&source=" + uisource);
        } else if (assignOID > 0 && (type == 2 || type == 4 || type == 8 || type == 10)) {
            opendlg("ShowAttachFile.aspx?AssignOID=" + assignOID + "&FileOID=" + fileOID + "&ReadOnly=" + isViewMode + "&source=" + uisource);
        } else {
            docmd("download", (assignOID > 0 ? fileOID : ownerOID) + "|" + name);
        }
    }
    function onupload() {
        opendlg("UpLoadAttach.aspx?AssignOID=" + assignOID + "&proc=" + procOID);
        return false;
    }
    // The checked attachments are deleted.
    function ondel() {
        var arg = "", els = document.getElementsByTagName("input");
        for (var i = 0; i < els.length; i++) {
            if (els[i].id.indexOf("attchk_") == 0 && els[i].checked) {
                var oid = els[i].id.substring(7);
                arg += (arg == "" ? "" : ",") + oid + "|" + document.getElementById("hdattname_" + oid).value;
            }
        }
        if (arg == "") { alert("请选择要删除的附件。"); return false; }
        if (confirm("确定删除所选的附件吗？")) docmd("delete", arg);
        return false;
    }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <input id="fieldCmd" name="fieldCmd" type="hidden" />
    <input id="fieldArg" name="fieldArg" type="hidden" />
    <div style="display: <%= bardisplay %>; padding: 3px;">
        <% if (canUpload) { %><asp:ImageButton ID="imgbtnUpLoad" runat="server" ImageUrl="~/Images/works/btn_upload.gif" ToolTip="上传" AlternateText="上传" OnClientClick="return onupload()" OnClick="imgbtnUpLoad_Click" /><% } %>
        <% if (canDelete) { %><asp:ImageButton ID="imgbtnDel" runat="server" ImageUrl="~/Images/works/btn_delete.gif" ToolTip="删除" AlternateText="删除" OnClientClick="return ondel()" OnClick="imgbtnDel_Click" /><% } %>
        <asp:ImageButton ID="imgbtnRefresh" runat="server" ImageUrl="~/Images/works/btn_refresh.gif" ToolTip="刷新" AlternateText="刷新" OnClick="imgbtnRefresh_Click" />
        <asp:ImageButton ID="imgbtnByIcon" runat="server" ImageUrl="~/Images/works/btn_byicon.gif" ToolTip="图标" AlternateText="图标" OnClientClick="docmd('switchview', 'byicon'); return false;" OnClick="imgbtnByIcon_Click" />
        <asp:ImageButton ID="imgbtnByList" runat="server" ImageUrl="~/Images/works/btn_bylist.gif" ToolTip="列表" AlternateText="列表" OnClientClick="docmd('switchview', 'bylist'); return false;" OnClick="imgbtnByList_Click" />
    </div>
    <div style="padding: 3px;">
        <%= attachesHtml %>
    </div>
    </form>
</body>
</html>

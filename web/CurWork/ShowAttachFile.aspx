<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="curwork_showattachfile_aspx.cs" Inherits="CurWork_ShowAttachFile" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head>
    <title>附件编辑【<%= attachFileTitle %>】</title>
    <script type="text/javascript">
    var docType = parseInt("<%= docType %>", 10);
    // Leaving the page ends the editing that opening it began.
    window.onunload = function () {
        if ("<%= needEndEdit %>" == "true")
            CurWork_ShowAttachFile.EndEditAttachedFile(document.getElementById("hdAssignOID").value, document.getElementById("hdFileOID").value);
    };
    </script>
</head>
<body style="margin: 0px;">
    <form id="form1" runat="server">
    <input type="hidden" id="txtsaveurl" runat="server" />
    <input type="hidden" id="txtsavename" runat="server" />
    <asp:HiddenField ID="hdAssignOID" runat="server" />
    <asp:HiddenField ID="hdFileOID" runat="server" />
    <table style="width: 100%; height: 100%;">
        <% if (secrecyLevel == "Normal") { %>
        <tr id="BtnShowTRID">
            <td style="height: 30px;" nowrap>
                <div style="float: left; font-size: 10.5pt; overflow: hidden; padding-top: 3px; padding-left: 3px;"><%= attachFileTitle %></div>
                <div style="float: right; font-size: 9pt; overflow: hidden;">
                <% if (readOnly != "true") { %>
                    <% if (editingUserName == "") { %>
                    <input id="btnSave1" type="button" value="保存到服务器" onclick="savedoc()" />
                    <% } else { %>
                    <input id="btnSave2" type="button" value="<%= editingUserName %> 正在编辑" disabled onclick="return false;" />
                    <% } %>
                    <input type="button" id="Button3" runat="server" value="显示/隐藏痕迹" onclick="trackdoc()" />
                    <input type="button" id="Button1" runat="server" value="接受所有修订" onclick="acceptall()" />
                <% } %>
                    <input id="Button4" type="button" value="页面设置" onclick="pagesetupdoc()" /><input id="Button6" type="button" value="打印" onclick="printdoc()" />
                    <input type="button" id="Button7" runat="server" value="打印预览" onclick="printpreviewdoc()" />
                    <%= tipstr %>
                </div>
            </td>
        </tr>
        <% } %>
        <tr>
            <td colspan="2">
                <iframe id="ecooffrm" runat="server" style="width: 100%; height: 100%" src="about:blank"></iframe>
            </td>
        </tr>
    </table>
    </form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="uf.aspx.cs" Inherits="scheming_uf" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>添加计划任务附件</title>
    <base target="_self" />
    <link href="../css/grid.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript" src="../Js/CurWork/Include_Script0.js"></script>
    <script type="text/javascript">
        // the file's name is the attachment's title until one is typed
        function setFileTitle() {
            var title = document.getElementById("txtTitle");
            if (title.value == "") title.value = document.getElementById("file1").value.replace(/^.*[\\\/]/, "");
            RemoveInvalidCharsInTextBox(title, "@[]()-_.");
        }
        function onadd() {
            if (document.getElementById("file1").value == "" || document.getElementById("txtTitle").value == "") {
                alert("请选择文件并填写标题！");
                return false;
            }
            return true;
        }
        function onclosewin(name) { window.returnValue = name; window.close(); }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <div style="width: 100%; padding-top: 10px; padding-left: 5px; font-size: 9pt; overflow: hidden;">
        请选择文件(大小不能超过<%= NewAssistant.CurrentMaxRequestLengthStringInMB %>)：
    </div>
    <div style="width: 100%; text-align: center; padding-top: 0px; padding-left: 5px;">
        <input id="file1" name="file" runat="server" style="width: 99%;" type="file" onkeydown="return false;" onchange="setFileTitle()" />
        <asp:TextBox ID="txtTitle" runat="server" onblur="RemoveInvalidCharsInTextBox(this, '@[]()-_.')" Width="99%"></asp:TextBox>
    </div>
    <div style="width: 100%; padding-top: 0px; padding-left: 5px;">
        <asp:CheckBox ID="chkReadOnly" runat="server" Font-Size="9pt" Text="只读" />
    </div>
    <div style="width: 100%; text-align: center; padding-top: 5px; padding-left: 5px;">
        <asp:Button ID="btnOK" runat="server" OnClientClick="return onadd()" CssClass="imgbtn" Text="添 加" OnClick="btnOK_Click" />
        <asp:Button ID="btnCancel" runat="server" CssClass="imgbtn" OnClientClick="onclosewin(null);return false;" Text="取 消" />
    </div>
    </form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="uf.aspx.cs" Inherits="pubfile_uf" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>上传文件</title>
    <base target="_self" />
    <link href="../Css/grid.css" type="text/css" rel="stylesheet" />
    <script src="../Js/util.js" type="text/javascript"></script>
    <script type="text/javascript">
        function setFileTitle() {
            var name = document.getElementById("file1").value;
            name = name.substring(Math.max(name.lastIndexOf("\\"), name.lastIndexOf("/")) + 1);
            if (name.lastIndexOf(".") > 0)
                name = name.substring(0, name.lastIndexOf("."));
            var title = document.getElementById("txtTitle");
            if (Trim(title.value) == "")
                title.value = name;
        }
        function onadd() {
            if (document.getElementById("file1").value == "") {
                alert("请选择文件。");
                return false;
            }
            if (Trim(document.getElementById("txtTitle").value) == "") {
                alert("请输入文件名称。");
                return false;
            }
            return true;
        }
        function onclosewin(ret) {
            window.returnValue = ret;
            window.close();
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <div style="width: 100%; padding-top: 10px; padding-left: 5px; font-size: 9pt; overflow: hidden;">
        请选择文件(大小不能超过<%= NewAssistant.CurrentMaxRequestLengthStringInMB %>)：
    </div>
    <div style="width: 100%; text-align: center; padding-top: 0px; padding-left: 5px;">
        <input id="file1" runat="server" name="file" style="width: 99%;" type="file" onkeydown="return false;" onchange="setFileTitle()" />
    </div>
    <div style="width: 100%; padding-top: 5px; padding-left: 5px; font-size: 9pt; overflow: hidden;">
        文件名称：
    </div>
    <div style="width: 100%; text-align: center; padding-top: 0px; padding-left: 5px;">
        <asp:TextBox ID="txtTitle" runat="server" CssClass="inputbox" onblur="this.value=Trim(this.value);" Width="99%"></asp:TextBox>
    </div>
    <div style="width: 100%; padding-top: 5px; padding-left: 5px; font-size: 9pt; overflow: hidden;">
        关键字：
    </div>
    <div style="width: 100%; text-align: center; padding-top: 0px; padding-left: 5px;">
        <asp:TextBox ID="txtKeyWords" runat="server" CssClass="inputbox" onblur="this.value=Trim(this.value);" Width="99%"></asp:TextBox>
    </div>
    <div style="width: 100%; text-align: center; padding-top: 5px; padding-left: 5px;">
        <asp:Button ID="btnOK" runat="server" OnClientClick="return onadd()" CssClass="imgbtn" Text="上  传" OnClick="btnOK_Click" />
        &nbsp;
        <asp:Button ID="btnCancel" runat="server" CssClass="imgbtn" OnClientClick="onclosewin(null);return false;" Text="取  消" />
    </div>
    </form>
</body>
</html>

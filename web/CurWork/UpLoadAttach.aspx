<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="UpLoadAttach.aspx.cs" Inherits="CurWork_UpLoadAttach" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head>
    <base target="_self" />
    <title>上传附件</title>
    <link href="../css/grid.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript">
    // The title of an attachment is its file's name without the extension, taken from each file picked (it may then be changed).
    function settitle(file, titleID) {
        var t = document.getElementById(titleID), name = file.value.replace(/^.*[\\\/]/, "");
        if (name.lastIndexOf(".") > 0) t.value = name.substring(0, name.lastIndexOf("."));
    }
    // After an upload the page that opened this one refreshes its list when it is closed.
    window.onload = function () {
        if (document.getElementById("UploadFlag").value == "true") window.returnValue = 1;
    };
    </script>
</head>
<body>
    <form id="form1" runat="server" enctype="multipart/form-data">
    <input type="hidden" id="UploadFlag" runat="server" />
    <table class="inputTable2" cellpadding="4" cellspacing="0">
        <tr><td>文件</td><td>标题</td><td></td><td></td></tr>
        <tr>
            <td><input type="file" id="File1" runat="server" style="width: 260px;" onchange="settitle(this, 'txtTitle1')" /></td>
            <td><input type="text" id="txtTitle1" runat="server" class="inputbox" style="width: 160px;" /></td>
            <td><asp:CheckBox ID="chkrd1" runat="server" Text="公开" /></td>
            <td><asp:Label ID="Label1" runat="server" ForeColor="Red" /></td>
        </tr>
        <tr>
            <td><input type="file" id="File2" runat="server" style="width: 260px;" onchange="settitle(this, 'txtTitle2')" /></td>
            <td><input type="text" id="txtTitle2" runat="server" class="inputbox" style="width: 160px;" /></td>
            <td><asp:CheckBox ID="chkrd2" runat="server" Text="公开" /></td>
            <td><asp:Label ID="Label2" runat="server" ForeColor="Red" /></td>
        </tr>
        <tr>
            <td><input type="file" id="File3" runat="server" style="width: 260px;" onchange="settitle(this, 'txtTitle3')" /></td>
            <td><input type="text" id="txtTitle3" runat="server" class="inputbox" style="width: 160px;" /></td>
            <td><asp:CheckBox ID="chkrd3" runat="server" Text="公开" /></td>
            <td><asp:Label ID="Label3" runat="server" ForeColor="Red" /></td>
        </tr>
        <tr>
            <td><input type="file" id="File4" runat="server" style="width: 260px;" onchange="settitle(this, 'txtTitle4')" /></td>
            <td><input type="text" id="txtTitle4" runat="server" class="inputbox" style="width: 160px;" /></td>
            <td><asp:CheckBox ID="chkrd4" runat="server" Text="公开" /></td>
            <td><asp:Label ID="Label4" runat="server" ForeColor="Red" /></td>
        </tr>
        <tr>
            <td><input type="file" id="File5" runat="server" style="width: 260px;" onchange="settitle(this, 'txtTitle5')" /></td>
            <td><input type="text" id="txtTitle5" runat="server" class="inputbox" style="width: 160px;" /></td>
            <td><asp:CheckBox ID="chkrd5" runat="server" Text="公开" /></td>
            <td><asp:Label ID="Label5" runat="server" ForeColor="Red" /></td>
        </tr>
    </table>
    <div style="padding: 5px;"><asp:Label ID="TipInfo" runat="server" /></div>
    <div style="padding: 5px; text-align: center;">
        <asp:Button ID="UploadButton" runat="server" Text="上 传" CssClass="btn" OnClick="UploadButton_Click" />
        <input type="button" class="btn" value="关 闭" onclick="window.close()" />
    </div>
    </form>
</body>
</html>

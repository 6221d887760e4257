<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="default.aspx.cs" Inherits="DepAdmin_scheming_default" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>计划任务管理</title>
    <link href="./sc.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript">
        var curDeptOID = 0, curDeptName = "";
        function golist(oid, name) { curDeptOID = oid; curDeptName = name; document.getElementById("frmList").src = "list.aspx?d=" + oid + "&n=" + encodeURIComponent(name); }
        // A new task of the department shown (edit.aspx without a task id).
        function newtask() { if (curDeptOID > 0) document.getElementById("frmList").src = "edit.aspx?d=" + curDeptOID + "&n=" + encodeURIComponent(curDeptName); }
        function selthislnk() { }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <table style="width: 100%; height: 100%;" border="0" cellpadding="0" cellspacing="0">
        <tr>
            <td style="width: 200px; vertical-align: top; display: <%= deptdisplay %>;">
                <asp:TreeView ID="theTreeView" runat="server" ExpandImageToolTip="展开" CollapseImageToolTip="折叠" ShowLines="true"></asp:TreeView>
                <asp:Label ID="lbTip" runat="server" Text=""></asp:Label>
            </td>
            <td style="vertical-align: top;">
                <div style="font-size: 9pt;"><a href="javascript:newtask();">新建计划任务</a></div>
                <iframe id="frmList" name="frmList" style="width: 100%; height: 600px;" frameborder="0"></iframe>
            </td>
        </tr>
    </table>
    </form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="bizrptright.aspx.cs" Inherits="DepAdmin_BusinessPlan_Catalog_bizrptright" ValidateRequest="false" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>统计模版权限设置</title>
    <base target="_self" />
    <link href="../../../Css/grid.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript" src="../../../Js/ModalDialog.js"></script>
    <script type="text/javascript">
        var picked = false;
        function onadd() {
            // the department picker answers "name:departmentOID"; btnAdd posts them in fieldVal1 (OID) and fieldVal2 (name)
            if (picked) { picked = false; return true; }
            var d = createMDIWindow("选择部门", 300, 500);
            d.setURL("../../../Common/UserControl/DepSelect.aspx");
            d.setMask(true);
            d.setCloseHandler(function (d, v) {
                if (!v) return;
                var a = v.split(":");
                document.getElementById("fieldVal1").value = a[1];
                document.getElementById("fieldVal2").value = a[0];
                picked = true;
                document.getElementById("btnAdd").click();
            });
            d.show();
            return false;
        }
    </script>
</head>
<body style="padding: 5px;">
    <form id="form1" runat="server">
    <input type="hidden" id="fieldVal1" name="fieldVal1" />
    <input type="hidden" id="fieldVal2" name="fieldVal2" />
    <table>
        <tr>
            <td>
                <asp:ListBox ID="listDepts" runat="server" Rows="25" Font-Size="9pt" Width="99%" SelectionMode="Multiple"></asp:ListBox>
            </td>
        </tr>
        <tr>
            <td style="text-align: center; padding-top: 10px;">
                <asp:Button ID="btnAdd" runat="server" CssClass="imgbtn" OnClientClick="return onadd()" Text="添加部门" OnClick="btnAdd_Click" />
                <asp:Button ID="btnAddAll" runat="server" CssClass="imgbtn" OnClientClick="return confirm('确定要添加所有部门吗？')" Text="添加所有部门" OnClick="btnAddAll_Click" />
                <asp:Button ID="btnRemove" runat="server" CssClass="imgbtn" OnClientClick="return confirm('确定移除吗？')" Text="移除所选部门" OnClick="btnRemove_Click" />
                <asp:Button ID="btnClose" runat="server" CssClass="imgbtn" OnClientClick="window.close()" Text="关 闭" />
            </td>
        </tr>
    </table>
    </form>
</body>
</html>

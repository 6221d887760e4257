<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ShowDepBusinessCatalog.aspx.cs" Inherits="SysAdmin_ShowDepBusinessCatalog" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>部门规划目录</title>
    <base target="_self" />
    <link href="../../Css/Tree.css" type="text/css" rel="stylesheet" />
</head>
<body>
    <form id="form1" runat="server">
        <div style="height: 100%;">
            <table border="0" cellspacing="0" cellpadding="0" class="Layout">
                <tr>
                    <td class="Header">
                        所选择的业务流程层次关系</td>
                </tr>
            </table>
            <asp:TreeView ID="CtrlTree" runat="server" ShowLines="True">
                <SelectedNodeStyle Font-Bold="True" CssClass="TreeSelect" />
            </asp:TreeView>
        </div>
    </form>
</body>
</html>

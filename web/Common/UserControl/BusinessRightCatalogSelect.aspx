<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="BusinessRightCatalogSelect.aspx.cs" Inherits="UserControl_BusinessRightCatalogSelect" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head2" runat="server">
    <base target="_self"></base>
    <title>业务规划目录</title>
    <link href="../../CSS/Tree.css" type="text/css" rel="stylesheet" />
</head>
<body>
    <form id="form2" runat="server">
        <table>
            <tr>
                <td>
                    <table>
                        <tr>
                            <td>
                                <div>
                                    <asp:TreeView ID="CtrlTree" runat="server" ShowLines="True" LineImagesFolder="~/Images/TreeLineImages">
                                        <SelectedNodeStyle CssClass="TreeSelect" Font-Bold="True" />
                                    </asp:TreeView>
                                </div>
                            </td>
                        </tr>
                    </table>
                </td>
            </tr>
        </table>
    </form>
</body>
</html>

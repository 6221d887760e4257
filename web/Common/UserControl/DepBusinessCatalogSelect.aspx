<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="DepBusinessCatalogSelect.aspx.cs" Inherits="Common_UserControl_DepBusinessCatalogSelect" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head2" runat="server">
    <base target="_self"></base>
    <title>部门业务分类</title>
            <link href="../../Css/Tree.css" type="text/css" rel="stylesheet" />
</head>
<body>
    <form id="form2" runat="server">
        <table class="BaseMainbgcolor" cellspacing="0" cellpadding="0" width="100%" border="0">
            <tr>
                <td style="width:150px;">
                    <table cellspacing="0" cellpadding="0" width="100%" border="0">
                        <tr>
                            
                            <td>
                                <div id="LeftFrame" class="LeftFrameStyle">
                                    <asp:TreeView ID="CtrlTree" runat="server"  ShowLines="true" >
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

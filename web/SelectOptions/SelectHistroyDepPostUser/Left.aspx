<%@ Page Language="C#" AutoEventWireup="true"  CodeBehind="Left.aspx.cs" Inherits="SelectOptions_SelectHistroyDepPostUser_Left" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title>选择部门</title>
    <link href="../../Css/Left.css" type="text/css" rel="stylesheet" />
</head>
<body class="leftMenubg">
    <form id="form1" runat="server">
 	<div class="menu_title_1">
        <div class="menu_title_1">
            <div class="menu_title_2"> 选择部门</div> 
        </div>
      </div>
       <table width="100%" border="1" cellspacing="0" cellpadding="0" bgcolor="#d3eaef">
        <tr>
          <td height="30" class="menu_title" id="newpeople">
            <br />
            <asp:TreeView ID="CtrlTree" runat="server" ShowLines="True" OnTreeNodePopulate="CtrlTree_TreeNodePopulate"
                Width="90%" ExpandDepth="0" EnableClientScript="False" PopulateNodesFromClient="False">
                <SelectedNodeStyle CssClass="TreeSelect" Font-Bold="True" />
                <NodeStyle ImageUrl="~/Images/TreeTop/Cert.gif" />
            </asp:TreeView>
            <br />
          </td>
        </tr>
       </table>
    </form>
</body>
</html>

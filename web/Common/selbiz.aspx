<%@ Page Language="C#" AutoEventWireup="true"  CodeBehind="selbiz.aspx.cs" Inherits="Common_selbiz" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>选择固定流程</title>
    <base target="_self" />
    <link href="../css/seltree.css" type="text/css" rel="stylesheet" />
<style type="text/css">
#divTop 
{
	float:left;
	width:280px;
	text-align:center;
	height:15px;
	padding: 1px 10px 5px 10px;
}
#divBottom
{
	float:left;
	width:280px;
	text-align:center;
	height:23px;	
	padding: 3px 10px 5px 10px;
}
#divTree
{
	float:left;
	width:280px;
	overflow: auto;
	text-align: left;	
}
</style>
</head>
<body>
    <form id="form1" runat="server">
    <div id="divTop">展开分类，点击要选取的流程名称</div>
    <div id="divTree">
        <asp:TreeView ID="theTree" runat="server" 
            ExpandDepth="0" ShowLines="True">
            <SelectedNodeStyle CssClass="treeSelectedNode" />
        </asp:TreeView>
    </div>
    <div id="divBottom">
        <input type="button" value="关 闭" onclick="setSelBiz(null, null, null)" />
    </div>
    </form>
</body>
<script type="text/javascript">
function setSelBiz(oid, name, path) {
    window.returnValue = oid == null ? null : [oid, name, path];
    if (window.opener && window.opener.setSelBizRet) window.opener.setSelBizRet(oid, name, path);
    window.close();
}
var h = parseInt(window.dialogHeight);
h = h - 15 - 15 - 23;
if (h < 100)
    h = 100;
document.all.divTree.style.pixelHeight = h;
</script>
</html>

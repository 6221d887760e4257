<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SelectDepIndex.aspx.cs" Inherits="SelectOptions_SelectDepIndex" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml" >
<head id="Head1" runat="server">
    <title>根据机构选择发布部门</title>
</head>
      <frameset id="thisFrame" cols="242,*" frameborder="0" framespacing="0" bordercolor="#2C73AB" >
		<frame name="LeftFrame" src="SelectDepPostUserLeft.aspx?depOid=<%=depOid%>&mainUrl=<%=mainUrl%>" scrolling="auto"  frameborder="0" bordercolor="#000000">
		<frame name="MainFrame" src="<%=mainUrl%>" scrolling="auto" frameborder="0" border="0">
	</frameset>
</html>

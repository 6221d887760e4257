<%@ Page Language="C#" AutoEventWireup="true" CodeFile="ImgDeal.aspx.cs" Inherits="CurWork_ImgDeal" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head id="Head1" runat="server">
    <title>图片附件【<%: attachFileTitle %>】</title>
    <base  target="_self"/>
    <link href="../CSS/Main.css" type="text/css" rel="stylesheet" />
</head>
<body scroll="yes">
    <form id="form1" runat="server">
    <div id="toolBar" style="width:100%; text-align:left;">
        <asp:ImageButton ID="horBt" runat="server" OnClientClick="horizontal(); return false" ImageUrl="../Images/imgOp/horizontal.gif" />
        <asp:ImageButton ID="verBt" runat="server" OnClientClick="vertical(); return false" ImageUrl="../Images/imgOp/vertical.gif" />
        <asp:ImageButton ID="leftBt" runat="server" OnClientClick="leftPlay(); return false" ImageUrl="../Images/imgOp/left.gif" />
        <asp:ImageButton ID="rightBt" runat="server" OnClientClick="rightPlay(); return false" ImageUrl="../Images/imgOp/right.gif" />
        <asp:ImageButton ID="reduceBt" runat="server" OnClientClick="reduceImg(); return false" ImageUrl="../Images/imgOp/main_big.gif" />
        <asp:ImageButton ID="enlargeBt" runat="server" OnClientClick="enlargeImg(); return false" ImageUrl="../Images/imgOp/main_small.gif" />
        <asp:ImageButton ID="resetBt" runat="server" ImageUrl="../Images/imgOp/reset.gif" />
        <a href="#" onclick="javascript:hidden();"><img src="../Images/imgOp/Print.gif" border ="0" /></a></div>
    <div>
    <img id="imgs" src="<%: fullPath %>" onload="javascript:DrawImage(this);"/></div>
    </form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="oldformprt.aspx.cs" Inherits="CurWork_oldformprt" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head>
    <title>打印表单【<%= formTitle %>】</title>
</head>
<body scroll="no" style="margin: 0px;">
    <form id="form1" runat="server">
    <iframe id="ecooffrm" runat="server" frameborder="0" style="width: 100%; height: 460px;"></iframe>
    </form>
</body>
</html>

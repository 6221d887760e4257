<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="left.aspx.cs" Inherits="PersonalAssistant_Left" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>无标题页</title>
</head>
<body scroll="no" onload="SetInfo();">
    <form id="form1" runat="server">
        <asp:HiddenField ID="hidSetClick" runat="server" Value="0" />
        <script language="javascript" type="text/javascript">
                    LoadCss("../","MainForm/Menu.css");
        </script>
    </form>
</body>
</html>

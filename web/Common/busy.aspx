<%@ Page Language="C#" AutoEventWireup="true" Inherits="common_busy" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>请稍候</title>
</head>
<body>
    <form id="form1" runat="server">
        <div>正在处理，请稍候……</div>
    </form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="inputdlg.aspx.cs" Inherits="Common_inputdlg" %>
<%@ Import Namespace="System.Data" %>
<%@ Import Namespace="norviNia.Core.Database" %>

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>输入</title>
    <base target="_self" />
    <link href="../Css/grid.css" type="text/css" rel="stylesheet" />
    <script type="text/javascript" src="../js/util.js"></script>
    <script type="text/javascript">
    function onok()
    {
        if ('<%=HttpUtility.JavaScriptStringEncode(Request.QueryString["notnull"]) %>' == '1')
        {
            form1.txtVal.value = Trim(form1.txtVal.value);
            if (form1.txtVal.value == '')
            {
                alert('值不能为空。');
                return;
            }
        }
        if ('<%=HttpUtility.JavaScriptStringEncode(Request.QueryString["quot"]) %>' == '0')
        {
            if (form1.txtVal.value.indexOf('"') >= 0 || form1.txtVal.value.indexOf("'") >= 0)
            {
                alert('不能输入引号。');
                return;
            }
        }
        var achars='<%=achars %>';
        if ('<%=HttpUtility.JavaScriptStringEncode(Request.QueryString["isdefval"]) %>' == '1')
        {
            if (form1.txtVal.value.indexOf('<存储过程名称>') >= 0)
            {
                alert('请输入存储过程名称。');
                return;
            }
        }
        if ('<%=HttpUtility.JavaScriptStringEncode(Request.QueryString["valrules"]) %>' != '' && '<%=HttpUtility.JavaScriptStringEncode(Request.QueryString["isdefval"]) %>' != '1')
        {
            var vals = '<%=HttpUtility.JavaScriptStringEncode(Request.QueryString["valrules"]) %>'.split(';');
            for (var j = 0; j < vals.length; j++)
            {
                var v = vals[j];
                if (v == '') continue;
                if (v.indexOf('{') < 0)
                {
                    v = v.toUpperCase();
                    if (v.indexOf('<') == 0)
                    {
                        if (form1.txtVal.value <= v.substring(1))
                        {
                            alert('输入的值[' + form1.txtVal.value + ']不符合验证规则(' + vals[j] + ')。');
                            return;
                        }
                    }
                    if (v.indexOf('>') == 0)
                    {
                        if (form1.txtVal.value >= v.substring(1))
                        {
                            alert('输入的值[' + form1.txtVal.value + ']不符合验证规则(' + vals[j] + ')。');
                            return;
                        }
                    }
                    
                    if (v == '!={}')
                    {
                        if (form1.txtVal.value == '')
                        {
                            alert('输入的值不符合验证规则(' + vals[j] + ')。');
                            return;
                        }
                    }
                }
                else
                {
                    var v1 = v.split('{')[0].toUpperCase();
                    var v2 = v.split('}')[1];
                    var v3 = v.split('{')[1].split('}')[0];
                    a=document.getElementById(v3);
                    if (v2 == '')
                    {
                        if (a)
                        {
                            if (a.value != '' && v1 == ">")
                            {
                                if (form1.txtVal.value <= a.value)
                                {
                                    alert('输入的值[' + form1.txtVal.value + ']不符合验证规则(' + vals[j] + ')。');
                                    return;
                                }
                            }
                            if (a.value != '' && v1 == "<")
                            {
                                if (form1.txtVal.value >= a.value)
                                {
                                    alert('输入的值[' + form1.txtVal.value + ']不符合验证规则(' + vals[j] + ')。');
                                    return;
                                }
                            }
                        }
                        else
                        {
                            alert('列[' + v3 + ']不存在。');
                            return;
                        }
                    }
                    else
                    {
                        v2 = v2.toUpperCase();
                        var tx, refB, refB_len;
                        if (a)
                        {
                            tx = a.value;
                            refB = tx + achars;
                            refB_len = refB.length;
                            if (v2 == "NOALPHA()" || v2 == "NOCHINESE()" || v2 == "NOSYMBOL()")
                            {
                                if (v1 == "=")
                                {
                                    for (var i1 = 0; i1 < form1.txtVal.value.length; i1++)
                                    {
                                        for (var j1 = 0; j1 < refB_len; j1++)
                                        {
                                            if (v2 == "NOALPHA()")
                                            {
                                                if (form1.txtVal.value.charAt(i1) == refB.charAt(j1) || form1.txtVal.value.charAt(i1) == form1.txtVal.value.charAt(i1))
                                                {
                                                    break;
                                                }
                                            }
                                            if (v2 == "NOCHINESE()")
                                            {
                                                if (CnByte(form1.txtVal.value.charAt(i1)) == 2 && (form1.txtVal.value.charAt(i1) == refB.charAt(j1) || form1.txtVal.value.charAt(i1) == form1.txtVal.value.charAt(i1)))
                                                {
                                                    break;
                                                }
                                            }
                                            if (v2 == "NOSYMBOL()")
                                            {
                                                if (CnByte(form1.txtVal.value.charAt(i1)) == 1 && (form1.txtVal.value.charAt(i1) - refB.charAt(j1)) == 0)
                                                {
                                                    break;
                                                }
                                            }
                                            if (j1 == refB_len - 1)
                                            {
                                                alert('输入的值[' + form1.txtVal.value + ']不符合验证规则(' + vals[j] + ')。');
                                                return;
                                            }
                                        }
                                    }
                                }
                                else if (v1 == "!=")
                                {
                                    for (var i1 = 0; i1 < form1.txtVal.value.length; i1++)
                                    {
                                        for (var j1 = 0; j1 < refB_len; j1++)
                                        {
                                            if (v2 == "NOALPHA()")
                                            {
                                                if (form1.txtVal.value.charAt(i1) == refB.charAt(j1) || form1.txtVal.value.charAt(i1) == form1.txtVal.value.charAt(i1))
                                                {
                                                    alert('输入的值[' + form1.txtVal.value + ']不符合验证规则(' + vals[j] + ')。');
                                                    return;
                                                }
                                            }
                                            if (v2 == "NOCHINESE()")
                                            {
                                                if (CnByte(form1.txtVal.value.charAt(i1)) == 2 && (form1.txtVal.value.charAt(i1) == refB.charAt(j1) || form1.txtVal.value.charAt(i1) == form1.txtVal.value.charAt(i1)))
                                                {
                                                    alert('输入的值[' + form1.txtVal.value + ']不符合验证规则(' + vals[j] + ')。');
                                                    return;
                                                }
                                            }
                                            if (v2 == "NOSYMBOL()")
                                            {
                                                if (CnByte(form1.txtVal.value.charAt(i1)) == 1 && (form1.txtVal.value.charAt(i1) - refB.charAt(j1)) == 0)
                                                {
                                                    alert('输入的值[' + form1.txtVal.value + ']不符合验证规则(' + vals[j] + ')。');
                                                    return;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else if (v2 == "ALPHAONLY()") 
                            {
                                if (form1.txtVal.value != '')
                                {
                                    if (v1 == "=")
                                    {
                                        for (var i1 = 0; i1 < form1.txtVal.value.length; i1++)
                                        {
                                            var g = new RegExp('^[a-z]+$', 'i');
                                            if (!g.test(form1.txtVal.value))
                                            {
                                                alert('输入的值[' + form1.txtVal.value + ']不符合验证规则(' + vals[j] + ')。');
                                                return;
                                            }
                                        }
                                    }
                                    else if (v1 == "!=")
                                    {
                                        for (var i1 = 0; i1 < form1.txtVal.value.length; i1++)
                                        {
                                            var g = new RegExp('[a-z]', 'i');
                                            if (g.test(form1.txtVal.value))
                                            {
                                                alert('输入的值[' + form1.txtVal.value + ']不符合验证规则(' + vals[j] + ')。');
                                                return;
                                            }
                                        }
                                    }
                                }
                            }
                            else if (v2 == "CHARATOB()")
                            {
                                var cs = v3.split(',');
                                if (cs.length == 2 && v1 == "=")
                                {
                                    var mn = cs[0], mx = cs[1];
                                    if (mn == "0-9" || mn == "a-z" || mn == "A-Z")
                                    {
                                        for (var i1 = 0; i1 < form1.txtVal.value.length; i1++)
                                        {
                                            var t = 0, st = 0;
                                            for (var j1 = 0; j1 < refB_len; j1++)
                                            {
                                                if (((form1.txtVal.value.charAt(i1) - refB.charAt(j1)) == 0 || (form1.txtVal.value.charAt(i1)).toLowerCase() == (form1.txtVal.value.charAt(i1)).toLowerCase()) && form1.txtVal.value %1 == 0)
                                                {
                                                    var t = t + 1;
                                                    if (form1.txtVal.value.charAt(i1) == mn)
                                                    {
                                                        st = j1;
                                                        break;
                                                    }
                                                    else if (form1.txtVal.value.charAt(i1) == mx)
                                                    {
                                                        var st = j1 + 1;
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                        if (st < t)
                                        {
                                            alert('输入的值[' + form1.txtVal.value + ']不符合验证规则(' + vals[j] + ')。');
                                            return;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            alert('列[' + v3 + ']不存在。');
                            return;
                        }
                    }
                }
            }
        }
        if (form1.txtVal.value != '')
        {
            if (form1.chkSelValOnly.checked)
            {
                parent.parent.setdefstktab(true, form1.txtVal.value);
            }
            else
            {
                parent.parent.setdefstktab(false, '');
            }
        }
        else
        {
            parent.parent.setdefstktab(form1.chkSelValOnly.checked, '');
        }
        window.close();
        window.returnValue = form1.txtVal.value+"";
    }
    </script>
</head>
<body scroll="no" style="padding: 10px;">
    <form id="form1" runat="server">
    <table border="0" cellpadding="0" cellspacing="0" style="width: 100%;">
        <tr>
            <td style="font-size: 10pt;">
                <div style="float: left; font-size: 10pt; overflow: hidden;">
                    <%=colheadPre %>&nbsp;<%=colhead %>：
                </div>
                <div style="float: right; overflow: hidden; display: <%=defvals %>; width: 20em; display: <%=filtervals %>; display: <%=bizdatafmts %>; display: <%=tbcols %>">
                    <asp:DropDownList runat="server" ID="sel_tbcols">
                    </asp:DropDownList>
                </div>
            </td>
        </tr>
        <tr style="display: <%=inputtxt %>">
            <td>
                <input id="txtVal" type="text" value="<%=colvalen %>" onkeypress="ontxtkeypress()" style="width: 99%; border: 1px solid #ACACAC" />
            </td>
        </tr>
        <tr style="display: <%=inputddl %>">
            <td>
                <asp:DropDownList runat="server" ID="ddlVals" Width="100%">
                </asp:DropDownList>
            </td>
        </tr>
        <tr style="display: <%=valrules %>">
            <td style="font-size: 9pt;">
                示例: 大于零:>0; 必须输入值:!={}; 大于另一字段值:>{字段名称}<br />字段名称要用大括号{}括起来，多项设置间请用分号隔开。
            </td>
        </tr>
        <tr style="display: <%=defvals %>">
            <td>
                <asp:CheckBox runat="server" ID="chkSelValOnly" CssClass="chkorrdbox" Text="录入时，不允许自行输入数据">
                </asp:CheckBox>
            </td>
        </tr>
    </table>
    </form>
</body>
</html>

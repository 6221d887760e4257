<%@ Page Language="C#" AutoEventWireup="true" Inherits="Biz_xbizfilter" CodeBehind="xbizfilter.aspx.cs" %>
<%@ Import namespace="norviNia.Core" %>
<%@ Import Namespace="System.Collections.Generic" %>


<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>筛选数据</title>
    <link href="../css/grid.css" type="text/css" rel="stylesheet"/>
    <base target="_self"/>
    <script type="text/javascript" src="../Js/ModalDialog.js"></script>
    <script type='text/javascript'>
        function setretclose(val)
		{
            window.close();
            window.document.returnValue=val;
		}
	var tbName='<%=tbName %>';
	function onlyInput(ele,regEx){
		if(event.shiftKey)
				  event.returnValue = false;
		   
	  //解决 on paste不能判断的问题，
	  //刚粘贴的内容保存到这里，处理后还原
	  var tempValue=''
	  switch(ele.tagName.toLowerCase()){
	   case 'textarea':
	   case 'input':
		  if(ele.type=='text')
		   switch(event.type){
		   case 'paste':
			 tempValue = ele.value;
			 ele.onkeydown = function(){onlyInput(this);};
			 ele.onkeyup = function(){onlyInput(tempValue,this);};
			 ele.onfocus = function(){tempValue = this.value;};
			 break;
		   case 'keydown':
			 keyCode = (event.keyCode);
			 if((keyCode >= 48 && keyCode <= 57)||(keyCode >=97&&keyCode<=105)||keyCode==8)
			   tempValue=ele.value;
			 break;
		   case 'keyup':
			 if(!/^(?:\d+(?:\.\d*)?|\.\d+)$/.test(ele.value))
			   ele.value = tempValue ? tempValue:'';
			 break;
		   case 'blur':
			 if(!/^(?:\d+(?:\.\d*)?|\.\d+)$/.test(ele.value))
			   ele.value = tempValue ? tempValue:'';
			 ele.onkeydown = null;
			 ele.onkeyup = null;
			 ele.onfocus = null;
			 break;
		   }
		  break;
	   }
	}

    // A column of user names (or of department names, nameOnly 1, or paths, 0): the double-clicked box takes the
    // user or department picked in a dialog (Biz/seldeptuser.aspx: "oid,name,deptOID,deptPath"; Biz/seldept.aspx:
    // [oid, path, name]); 不选 and 清除选择 empty it.
    function onselusername() {
        var box = window.event.srcElement;
        var dlg = createMDIWindow("选择用户", 420, 480);
        dlg.setURL("seldeptuser.aspx?rootoid=5000");
        dlg.setMask(true);
        dlg.setCloseHandler(function (d, v) {
            if (v == null || v === undefined) return;
            box.value = v == "" ? "" : String(v).split(",")[1];
            box.style.color = "black";
        });
        dlg.show();
    }
    function onseldeptname(group, nameOnly) {
        var box = window.event.srcElement;
        var dlg = createMDIWindow("选择部门", 420, 480);
        dlg.setURL("seldept.aspx?rootoid=5000&group=" + group);
        dlg.setMask(true);
        dlg.setCloseHandler(function (d, v) {
            if (v == null || v === undefined || v[0] == null) return;
            box.value = nameOnly == 1 ? v[2] : v[1];
            box.style.color = "black";
        });
        dlg.show();
    }

    function focuslastctrl(){
        var lastFocusCrtlID=document.getElementById('hdLastCtrl').value;
        if(lastFocusCrtlID!=''){
            try{
            document.getElementById(lastFocusCrtlID).focus(); 
            }
            catch(ex){
            }
        }
       }
    </script>
</head>
<body style="padding: 5px" >
    <form id="form1" runat="server">
    <input  id="hdLastCtrl" name='hdLastCtrl' type="hidden" value='<%=lastFocusCtrlID %>'/>
    <table width="100%">
        <tr>
            <td class="wktdContent" width="10px">
                <asp:DropDownList ID="ddlLB1" runat="server">
                    <asp:ListItem Selected="True" Value=""></asp:ListItem>
                    <asp:ListItem Value="(">(</asp:ListItem>
                </asp:DropDownList>
            </td>
            <td class="wktdContent">
                <asp:DropDownList ID="ddlCol1" runat="server" OnSelectedIndexChanged="ddlCol_SelectedIndexChanged"
                    AutoPostBack="True">
                </asp:DropDownList>
            </td>
            <td class="wktdContent">
                <asp:DropDownList ID="ddlOP1" runat="server">
                    <asp:ListItem Selected="True" Value="=">等于</asp:ListItem>
                    <asp:ListItem Value=">">大于</asp:ListItem>
                    <asp:ListItem Value="<">小于</asp:ListItem>
                    <asp:ListItem Value=">=">大于等于</asp:ListItem>
                    <asp:ListItem Value="<=">小于等于</asp:ListItem>
                    <asp:ListItem Value="<>">不等于</asp:ListItem>
                    <asp:ListItem Value="like">包含</asp:ListItem>
                    <asp:ListItem Value="not like">不包含</asp:ListItem>
                    <asp:ListItem Value="is null">为空</asp:ListItem>
                    <asp:ListItem Value="is not null">不为空</asp:ListItem>
                </asp:DropDownList>
            </td>
            <td class="wktdContent">
                <asp:TextBox ID="txtVal1" runat="server" CssClass="inputbox" Width="99%"></asp:TextBox>
            </td>
            <td class="wktdContent" width="10px">
                <asp:DropDownList ID="ddlRB1" runat="server">
                    <asp:ListItem Selected="True" Value=""></asp:ListItem>
                    <asp:ListItem Value=")">)</asp:ListItem>
                </asp:DropDownList>
            </td>
            <td class="wktdContentRight">
                <asp:DropDownList ID="ddlLogic1" runat="server">
                    <asp:ListItem Selected="True" Value=""></asp:ListItem>
                    <asp:ListItem Value="and">并且</asp:ListItem>
                    <asp:ListItem Value="or">或者</asp:ListItem>
                </asp:DropDownList>
            </td>
        </tr>
        <tr>
            <td class="wktdContent">
                <asp:DropDownList ID="ddlLB2" runat="server">
                    <asp:ListItem Selected="True" Value=""></asp:ListItem>
                    <asp:ListItem Value="(">(</asp:ListItem>
                </asp:DropDownList>
            </td>
            <td class="wktdContent">
                <asp:DropDownList ID="ddlCol2" runat="server" OnSelectedIndexChanged="ddlCol_SelectedIndexChanged"
                    AutoPostBack="True">
                </asp:DropDownList>
            </td>
            <td class="wktdContent">
                <asp:DropDownList ID="ddlOP2" runat="server">
                    <asp:ListItem Selected="True" Value="=">等于</asp:ListItem>
                    <asp:ListItem Value=">">大于</asp:ListItem>
                    <asp:ListItem Value="<">小于</asp:ListItem>
                    <asp:ListItem Value=">=">大于等于</asp:ListItem>
                    <asp:ListItem Value="<=">小于等于</asp:ListItem>
                    <asp:ListItem Value="<>">不等于</asp:ListItem>
                    <asp:ListItem Value="like">包含</asp:ListItem>
                    <asp:ListItem Value="not like">不包含</asp:ListItem>
                    <asp:ListItem Value="is null">为空</asp:ListItem>
                    <asp:ListItem Value="is not null">不为空</asp:ListItem>
                </asp:DropDownList>
            </td>
            <td class="wktdContent">
                <asp:TextBox ID="txtVal2" runat="server" CssClass="inputbox" Width="99%"></asp:TextBox>
            </td>
            <td class="wktdContent">
                <asp:DropDownList ID="ddlRB2" runat="server">
                    <asp:ListItem Selected="True" Value=""></asp:ListItem>
                    <asp:ListItem Value=")">)</asp:ListItem>
                </asp:DropDownList>
            </td>
            <td class="wktdContentRight">
                <asp:DropDownList ID="ddlLogic2" runat="server">
                    <asp:ListItem Selected="True" Value=""></asp:ListItem>
                    <asp:ListItem Value="and">并且</asp:ListItem>
                    <asp:ListItem Value="or">或者</asp:ListItem>
                </asp:DropDownList>
            </td>
        </tr>
        <tr>
            <td class="wktdContent">
                <asp:DropDownList ID="ddlLB3" runat="server">
                    <asp:ListItem Selected="True" Value=""></asp:ListItem>
                    <asp:ListItem Value="(">(</asp:ListItem>
                </asp:DropDownList>
            </td>
            <td class="wktdContent">
                <asp:DropDownList ID="ddlCol3" runat="server" OnSelectedIndexChanged="ddlCol_SelectedIndexChanged"
                    AutoPostBack="True">
                </asp:DropDownList>
            </td>
            <td class="wktdContent">
                <asp:DropDownList ID="ddlOP3" runat="server">
                    <asp:ListItem Selected="True" Value="=">等于</asp:ListItem>
                    <asp:ListItem Value=">">大于</asp:ListItem>
                    <asp:ListItem Value="<">小于</asp:ListItem>
                    <asp:ListItem Value=">=">大于等于</asp:ListItem>
                    <asp:ListItem Value="<=">小于等于</asp:ListItem>
                    <asp:ListItem Value="<>">不等于</asp:ListItem>
                    <asp:ListItem Value="like">包含</asp:ListItem>
                    <asp:ListItem Value="not like">不包含</asp:ListItem>
                    <asp:ListItem Value="is null">为空</asp:ListItem>
                    <asp:ListItem Value="is not null">不为空</asp:ListItem>
                </asp:DropDownList>
            </td>
            <td class="wktdContent">
                <asp:TextBox ID="txtVal3" runat="server" CssClass="inputbox" Width="99%"></asp:TextBox>
            </td>
            <td class="wktdContent">
                <asp:DropDownList ID="ddlRB3" runat="server">
                    <asp:ListItem Selected="True" Value=""></asp:ListItem>
                    <asp:ListItem Value=")">)</asp:ListItem>
                </asp:DropDownList>
            </td>
            <td class="wktdContentRight">
                <asp:DropDownList ID="ddlLogic3" runat="server">
                    <asp:ListItem Selected="True" Value=""></asp:ListItem>
                    <asp:ListItem Value="and">并且</asp:ListItem>
                    <asp:ListItem Value="or">或者</asp:ListItem>
                </asp:DropDownList>
            </td>
        </tr>
        <tr>
            <td class="wktdContent">
                <asp:DropDownList ID="ddlLB4" runat="server">
                    <asp:ListItem Selected="True" Value=""></asp:ListItem>
                    <asp:ListItem Value="(">(</asp:ListItem>
                </asp:DropDownList>
            </td>
            <td class="wktdContent">
                <asp:DropDownList ID="ddlCol4" runat="server" OnSelectedIndexChanged="ddlCol_SelectedIndexChanged"
                    AutoPostBack="True">
                </asp:DropDownList>
            </td>
            <td class="wktdContent">
                <asp:DropDownList ID="ddlOP4" runat="server">
                    <asp:ListItem Selected="True" Value="=">等于</asp:ListItem>
                    <asp:ListItem Value=">">大于</asp:ListItem>
                    <asp:ListItem Value="<">小于</asp:ListItem>
                    <asp:ListItem Value=">=">大于等于</asp:ListItem>
                    <asp:ListItem Value="<=">小于等于</asp:ListItem>
                    <asp:ListItem Value="<>">不等于</asp:ListItem>
                    <asp:ListItem Value="like">包含</asp:ListItem>
                    <asp:ListItem Value="not like">不包含</asp:ListItem>
                    <asp:ListItem Value="is null">为空</asp:ListItem>
                    <asp:ListItem Value="is not null">不为空</asp:ListItem>
                </asp:DropDownList>
            </td>
            <td class="wktdContent">
                <asp:TextBox ID="txtVal4" runat="server" CssClass="inputbox" Width="99%"></asp:TextBox>
            </td>
            <td class="wktdContent">
                <asp:DropDownList ID="ddlRB4" runat="server">
                    <asp:ListItem Selected="True" Value=""></asp:ListItem>
                    <asp:ListItem Value=")">)</asp:ListItem>
                </asp:DropDownList>
            </td>
            <td class="wktdContentRight">
                <asp:DropDownList ID="ddlLogic4" runat="server">
                    <asp:ListItem Selected="True" Value=""></asp:ListItem>
                    <asp:ListItem Value="and">并且</asp:ListItem>
                    <asp:ListItem Value="or">或者</asp:ListItem>
                </asp:DropDownList>
            </td>
        </tr>
        <tr>
            <td class="wktdContent">
                <asp:DropDownList ID="ddlLB5" runat="server">
                    <asp:ListItem Selected="True" Value=""></asp:ListItem>
                    <asp:ListItem Value="(">(</asp:ListItem>
                </asp:DropDownList>
            </td>
            <td class="wktdContent">
                <asp:DropDownList ID="ddlCol5" runat="server" OnSelectedIndexChanged="ddlCol_SelectedIndexChanged"
                    AutoPostBack="True">
                </asp:DropDownList>
            </td>
            <td class="wktdContent">
                <asp:DropDownList ID="ddlOP5" runat="server">
                    <asp:ListItem Selected="True" Value="=">等于</asp:ListItem>
                    <asp:ListItem Value=">">大于</asp:ListItem>
                    <asp:ListItem Value="<">小于</asp:ListItem>
                    <asp:ListItem Value=">=">大于等于</asp:ListItem>
                    <asp:ListItem Value="<=">小于等于</asp:ListItem>
                    <asp:ListItem Value="<>">不等于</asp:ListItem>
                    <asp:ListItem Value="like">包含</asp:ListItem>
                    <asp:ListItem Value="not like">不包含</asp:ListItem>
                    <asp:ListItem Value="is null">为空</asp:ListItem>
                    <asp:ListItem Value="is not null">不为空</asp:ListItem>
                </asp:DropDownList>
            </td>
            <td class="wktdContent">
                <asp:TextBox ID="txtVal5" runat="server" CssClass="inputbox" Width="99%"></asp:TextBox>
            </td>
            <td class="wktdContent">
                <asp:DropDownList ID="ddlRB5" runat="server">
                    <asp:ListItem Selected="True" Value=""></asp:ListItem>
                    <asp:ListItem Value=")">)</asp:ListItem>
                </asp:DropDownList>
            </td>
            <td class="wktdContentRight">
                <asp:DropDownList ID="ddlLogic5" runat="server">
                    <asp:ListItem Selected="True" Value=""></asp:ListItem>
                    <asp:ListItem Value="and">并且</asp:ListItem>
                    <asp:ListItem Value="or">或者</asp:ListItem>
                </asp:DropDownList>
            </td>
        </tr>
        <tr>
            <td class="wktdContent">
                <asp:DropDownList ID="ddlLB6" runat="server">
                    <asp:ListItem Selected="True" Value=""></asp:ListItem>
                    <asp:ListItem Value="(">(</asp:ListItem>
                </asp:DropDownList>
            </td>
            <td class="wktdContent">
                <asp:DropDownList ID="ddlCol6" runat="server" OnSelectedIndexChanged="ddlCol_SelectedIndexChanged"
                    AutoPostBack="True">
                </asp:DropDownList>
            </td>
            <td class="wktdContent">
                <asp:DropDownList ID="ddlOP6" runat="server">
                    <asp:ListItem Selected="True" Value="=">等于</asp:ListItem>
                    <asp:ListItem Value=">">大于</asp:ListItem>
                    <asp:ListItem Value="<">小于</asp:ListItem>
                    <asp:ListItem Value=">=">大于等于</asp:ListItem>
                    <asp:ListItem Value="<=">小于等于</asp:ListItem>
                    <asp:ListItem Value="<>">不等于</asp:ListItem>
                    <asp:ListItem Value="like">包含</asp:ListItem>
                    <asp:ListItem Value="not like">不包含</asp:ListItem>
                    <asp:ListItem Value="is null">为空</asp:ListItem>
                    <asp:ListItem Value="is not null">不为空</asp:ListItem>
                </asp:DropDownList>
            </td>
            <td class="wktdContent">
                <asp:TextBox ID="txtVal6" runat="server" CssClass="inputbox" Width="99%"></asp:TextBox>
            </td>
            <td class="wktdContent">
                <asp:DropDownList ID="ddlRB6" runat="server">
                    <asp:ListItem Selected="True" Value=""></asp:ListItem>
                    <asp:ListItem Value=")">)</asp:ListItem>
                </asp:DropDownList>
            </td>
            <td class="wktdContent">
            </td>
        </tr>
        <tr>
            <td class="wktdContent" colspan="7">
                <br />
                <asp:Button ID="btnOK" runat="server" CssClass="imgbtn" Text="确 定" OnClick="btnOK_Click" />&nbsp;<asp:Button
                    ID="btnClear" runat="server" CssClass="imgbtn" Text="清 除" OnClick="btnClear_Click" />&nbsp;<asp:Button
                        ID="btnCancel" runat="server" CssClass="imgbtn" OnClientClick="setretclose(null);return false;"
                        Text="取 消" />
                <br />
                <asp:Label ID="lbError" runat="server" Font-Size="10pt" ForeColor="Red"></asp:Label>
            </td>
        </tr>
    </table>
    </form>
</body>
<script type="text/javascript">
focuslastctrl();
</script>
</html>

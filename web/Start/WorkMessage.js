// Messages of the pending-work list (CurWork/WorkWait.aspx).

// 批量签收: asks before the ticked work is accepted; false when none is ticked.
function onacceptmultis() {
    var n = 0, inputs = document.getElementsByTagName("input");
    for (var i = 0; i < inputs.length; i++)
        if (inputs[i].type == "checkbox" && inputs[i].id.indexOf("ckbs") >= 0 && inputs[i].checked) n++;
    if (n == 0) {
        alert("请选择要签收的工作。");
        return false;
    }
    return confirm("确定要签收选中的" + n + "项工作吗？");
}

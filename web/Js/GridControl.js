// Lists with check boxes: CheckNo(flag) asks before acting on the rows that are ticked (no flag or
// 0: delete, 1: force the users off), CheckAll inverts the boxes of a grid, ckeckclick sets every
// box of the list to the header box (chkAll).
function CheckNo(flag)
{
    var inputs = document.getElementsByTagName("input");
    for (var i = 0; i < inputs.length; i++)
    {
        if (inputs[i].type == "checkbox" && inputs[i].id != "chkAll" && inputs[i].checked)
        {
            return confirm(flag == 1 ? "确认要强制选中的用户退出吗?" : "您确认要删除吗?");
        }
    }
    alert("请选择要删除的记录");
    return false;
}

function CheckAll(grid)
{
    var obj = typeof grid == "string" ? document.getElementById(grid) : grid;
    var inputs = obj.getElementsByTagName("input");
    for (var i = 0; i < inputs.length; i++)
    {
        if (inputs[i].type == "checkbox" && inputs[i].id != "chkAll") inputs[i].checked = !inputs[i].checked;
    }
}

function ckeckclick()
{
    var all = document.getElementById("chkAll");
    var inputs = document.getElementsByTagName("input");
    for (var i = 0; i < inputs.length; i++)
    {
        if (inputs[i].type == "checkbox" && inputs[i] != all && !inputs[i].disabled) inputs[i].checked = all.checked;
    }
}

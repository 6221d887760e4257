// Helpers of the pending-work list (CurWork/WorkWait.aspx).

// The box in the list's heading ticks or clears the rows' boxes.
function CheckAll() {
    var all = document.getElementById("chkAll").checked;
    var inputs = document.getElementsByTagName("input");
    for (var i = 0; i < inputs.length; i++)
        if (inputs[i].type == "checkbox" && inputs[i].id.indexOf("ckbs") >= 0) inputs[i].checked = all;
}

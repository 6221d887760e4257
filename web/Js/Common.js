// Page helpers of the delegation (ConsignReg) and supervision (HastnManager) pages.

// Adds the style sheet <root>CSS/<name> to the page.
function LoadCss(root, name) {
    var link = document.createElement("link");
    link.rel = "stylesheet";
    link.type = "text/css";
    link.href = root + "CSS/" + name;
    document.getElementsByTagName("head")[0].appendChild(link);
}

// Ticks or clears every row checkbox like the header's chkAll.
function CheckAll() {
    var all = document.getElementById("chkAll");
    var inputs = document.getElementsByTagName("input");
    for (var i = 0; i < inputs.length; i++) {
        if (inputs[i].type == "checkbox" && inputs[i].id.indexOf("CBox_Select") >= 0) inputs[i].checked = all.checked;
    }
}

// Asks before the action on the ticked rows; false when no row is ticked.
function CheckSelected(action) {
    var inputs = document.getElementsByTagName("input");
    for (var i = 0; i < inputs.length; i++) {
        if (inputs[i].type == "checkbox" && inputs[i].id.indexOf("CBox_Select") >= 0 && inputs[i].checked) {
            return confirm("确定要" + (action == "" ? "接受" : action) + "选中的记录吗？");
        }
    }
    alert("请先选择记录！");
    return false;
}

// Shows or hides the panel that follows a panel header.
function ExpandTable(div) {
    var panel = div.parentNode.nextSibling;
    while (panel && panel.nodeType != 1) panel = panel.nextSibling;
    if (panel) panel.style.display = panel.style.display == "none" ? "block" : "none";
}

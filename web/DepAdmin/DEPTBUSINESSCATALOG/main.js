// 业务分类页（main.aspx）的脚本：检查输入、隐藏编辑区、选择部门后查看其固定流程

function CheckData() {
    if (document.getElementById("txtName").value.replace(/^\s+|\s+$/g, "") == "") {
        alert("名称不能为空");
        return false;
    }
    return true;
}

// 没有选择分类时（根节点），不显示分类的编辑区
function hidden() {
    var tables = document.forms[0].getElementsByTagName("table");
    tables[1].style.display = "none";
}

// 显示部门菜单（miDept<部门OID>），点选部门后提交 fieldCmd=viewflows 与所选部门
function getdept() {
    var form = document.forms[0];
    var divs = form.getElementsByTagName("div");
    for (var i = 0; i < divs.length; i++) {
        if (divs[i].id.indexOf("miDept") != 0) continue;
        divs[i].style.display = "block";
        divs[i].onclick = function () {
            var values = { fieldCmd: "viewflows", seldeptoid: this.id.substring(6), seldeptname: this.innerText || this.textContent };
            for (var name in values) {
                var input = document.createElement("input");
                input.type = "hidden";
                input.name = name;
                input.value = values[name];
                form.appendChild(input);
            }
            form.submit();
        };
    }
    return false;
}

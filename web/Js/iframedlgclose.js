// Script of the notice publishing page (notice/s.aspx), which is shown as a dialog.

// Closes the dialog this page is shown in and hands the value back to the page that opened it.
function closeWin(value) {
    window.returnValue = value;
    window.close();
}

// Adds people to the receivers: they are chosen by department and post in the people picker (in a dialog of
// Js/ModalDialog.js), which answers "postOID:userOID:name|..."; the page adds them on btnAddUser with fieldArg.
function addExtRight() {
    var popupwin = createMDIWindow("选择接收人", 760, 460);
    popupwin.setURL("../SelectOptions/SelectDepPostUserIndex.aspx?depOid=5000");
    popupwin.setMask(true);
    popupwin.setCloseHandler(function (dlg, value) {
        if (!value) return;
        var form = document.forms[0], arg = form.elements["fieldArg"];
        if (!arg) {
            arg = document.createElement("input");
            arg.type = "hidden";
            arg.name = "fieldArg";
            form.appendChild(arg);
        }
        arg.value = value;
        document.getElementById("btnAddUser").click();
    });
    popupwin.show();
}

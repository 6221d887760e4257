// Archive search (Main.aspx): the archive's page, the approval sheet, the date boxes.

// Opens an archived business with its forms and attachments.
function OpenNewWindow(arcOID) {
    openwindow("ShowDepArcDocAndAttach.aspx?ArcID=" + arcOID + "&BizOprType=0", "", 900, 650);
}

// Opens the approval sheet of a business for printing or download.
function ShowPrint(ProcessOID, subject, bizOID) {
    openwindow("DsoPrint.aspx?ProcessOID=" + ProcessOID + "&Title=" + encodeURIComponent(subject) + "&bizoid=" + bizOID, "", 800, 600);
}

// The date boxes use the browser's date picker (yyyy-MM-dd).
function ShowDateControl(obj) {
    try { if (obj.type != "date") obj.type = "date"; } catch (e) { }
}

function CheckDateByText(obj) {
    if (obj.value != "" && !/^\d{4}-\d{1,2}-\d{1,2}$/.test(obj.value)) {
        alert("日期格式应为 yyyy-MM-dd");
        obj.value = "";
    }
}

// Archive search (Main.aspx): the archive's page and the approval sheet (the date boxes are Include_Script0.js's).

// Opens an archived business with its forms and attachments.
function OpenNewWindow(arcOID) {
    openwindow("ShowDepArcDocAndAttach.aspx?ArcID=" + arcOID + "&BizOprType=0", "", 900, 650);
}

// Opens the approval sheet of a business for printing or download.
function ShowPrint(ProcessOID, subject, bizOID) {
    openwindow("DsoPrint.aspx?ProcessOID=" + ProcessOID + "&Title=" + encodeURIComponent(subject) + "&bizoid=" + bizOID, "", 800, 600);
}

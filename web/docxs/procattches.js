// Attachment list of a process (procattches.aspx): download by posting the file back, view by its kind.

// Posts the page back with the attachment to download.
function downAttach(procOID, name, procStart, procEnd) {
    document.getElementById("dloid").value = procOID;
    document.getElementById("dlname").value = name;
    document.getElementById("dltimes").value = procStart;
    document.getElementById("dltimee").value = procEnd;
    document.forms[0].submit();
}

// Opens the viewer of the attachment's kind (AttachedFileType: 22 text, 32 image, 2/4/8 Office).
function viewAttach(procOID, name, fileType, ext, print, inarc) {
    var page = fileType == 22 ? "viewtext.aspx" : fileType == 32 ? "viewimg.aspx" : (fileType == 2 || fileType == 4 || fileType == 8) ? "viewms.aspx" : "viewstream.aspx";
    var url = page + "?proc=" + procOID + "&name=" + encodeURIComponent(name) + "&print=" + print + "&inarc=" + inarc + "&arcsave=" + arcsave;
    window.open(url, "", "width=" + windefw + ",height=" + windefh + ",resizable=yes,scrollbars=yes");
}

// Tells the page holding this list how many attachments it has.
function setcountinparent(count) {
    try { if (parent != window && parent.setattachcount) parent.setattachcount(count); } catch (e) { }
}

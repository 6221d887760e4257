// Page helpers shared by the portal pages (included by BasePage).

// Opens a page in a new window of the given size.
function openwindow(url, name, width, height) {
    var w = parseInt(width, 10) || 600, h = parseInt(height, 10) || 400;
    var left = (screen.availWidth - w) / 2, top = (screen.availHeight - h) / 2;
    return window.open(url, name || '', 'width=' + w + ',height=' + h + ',left=' + left + ',top=' + top + ',resizable=yes,scrollbars=yes,status=no,toolbar=no,menubar=no');
}

// Opens a dialog page (lock screen, password change); the page closes it with CloseModalWin().
function openWin(url, title, size, flag) {
    var win = openwindow(url, '', 420, 260);
    if (win) { try { win.focus(); } catch (e) { } }
    return win;
}

// Closes the dialog window opened by openWin.
function CloseModalWin() {
    window.close();
}

// Shared script of the dialog pages (the working-time dialog calls nothing from it).

// the text without leading and trailing white space
function Trim(s) {
    return (s == null ? "" : String(s)).replace(/^\s+|\s+$/g, "");
}

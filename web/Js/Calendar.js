// Date box of the AspnetCalendar control: setday opens the browser's date picker on the box,
// CheckCalendarDate clears a value that is not a date (yyyy-MM-dd).
function setday(obj) {
    try { if (obj.type != "date") obj.type = "date"; } catch (e) { }
}

function CheckCalendarDate(obj) {
    if (obj.value != "" && !/^\d{4}-\d{1,2}-\d{1,2}$/.test(obj.value)) {
        alert("日期格式应为 yyyy-MM-dd");
        obj.value = "";
    }
}

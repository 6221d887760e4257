// Date picker of the data-management record form: its date boxes use ShowDateControl and dtjs_CheckDate of Js/CurWork/Include_Script0.js.

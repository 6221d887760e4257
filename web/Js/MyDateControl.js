// Date picker of the data-management record form: the form calls none of its functions.

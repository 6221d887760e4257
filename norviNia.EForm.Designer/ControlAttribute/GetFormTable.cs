/*
 * Maps an HTML table, found from an element nested inside it, onto a DataTable grid with one
 * DataRow per table row and one column per slot, so each slot records which cell fills it.
 * GetTable builds the empty grid through GetInitaTable, then SetTable walks the cells, and
 * SetDataValue puts each cell in the leftmost slot of its row that still holds "-1". The span
 * helpers then mark covered slots "0", and with a nonzero DoType they mark the last row of a tall
 * cell with "2,…". Rows are handled top to bottom, so slots taken by rowspans from above are
 * marked before later rows are placed.
 */
using System;
using System.Data;
using mshtml;

namespace norviNia.EForm.Designer.ControlAttribute
{
    public class GetFormTable
    {
        /// <summary>
        /// Grid width: the sum of colSpan over the first row's cells, reset on each GetInitaTable
        /// call.
        /// </summary>
        private int TableColumns;
        /// <summary>
        /// Returns null when ele is null or its third ancestor is not a table element. DoType only
        /// decides whether tall cells get an end marker (see SetRowSpan).
        /// </summary>
        public DataTable GetTable(IHTMLElement ele, int DoType)
        {
            DataTable dt = null;
            if (ele != null)
            {
                // Three steps up from an element placed directly in a cell pass the cell and the
                // row; if the row's parent is not a table, nothing is built.
                IHTMLElement table = ele.parentElement.parentElement.parentElement;
                if (table != null && table.tagName.ToLower() == "table")
                {
                    IHTMLTable table1 = (IHTMLTable)table;
                    dt = GetInitaTable(table1);
                    dt = SetTable(table1, dt, DoType);
                }
            }
            return dt;
        }

        /// <summary>
        /// Width comes from the first row only: cells with colspan 2, 1 and 3 give six columns, A0
        /// to A5. A later row that needs more slots than that leaves its extra cells unplaced.
        /// </summary>
        private DataTable GetInitaTable(IHTMLTable table)
        {
            DataTable dt = new DataTable("FormTable");
            TableColumns = 0;
            if (table != null)
            {
                IHTMLTableRow tr;
                IHTMLTableCell td;
                DataRow dr = null;
                // Only row 0 is read; the break ends the loop after it.
                for (int i = 0; i < table.rows.length; i++)
                {
                    if (i == 0)
                    {
                        tr = (IHTMLTableRow)table.rows.item(i, i);
                        for (int j = 0; j < tr.cells.length; j++)
                        {
                            td = (IHTMLTableCell)tr.cells.item(j, j);
                            TableColumns = TableColumns + td.colSpan;
                        }
                        break;
                    }
                }
                dt.Columns.Clear();
                for (int k = 0; k < TableColumns; k++)
                {
                    dt.Columns.Add(new DataColumn("A" + k.ToString()));
                }
                for (int i = 0; i < table.rows.length; i++)
                {
                    tr = (IHTMLTableRow)table.rows.item(i, i);
                    if (tr != null)
                    {
                        dr = dt.NewRow();
                        for (int j = 0; j < TableColumns; j++)
                        {
                            // "-1" marks a free slot, which is what SetDataValue searches for.
                            dr[j] = "-1";
                        }
                        dt.Rows.Add(dr);
                    }
                }
            }
            return dt;
        }

        /// <summary>
        /// Order matters here: a rowspan placed from an upper row must already hold its slots in
        /// lower rows before the cells of those rows look for free slots.
        /// </summary>
        private DataTable SetTable(IHTMLTable table, DataTable datatable, int DoType)
        {
            string TdInfo = string.Empty;
            {
                IHTMLTableRow tr;
                IHTMLTableCell td;
                for (int i = 0; i < table.rows.length; i++)
                {
                    tr = (IHTMLTableRow)table.rows.item(i, i);
                    if (tr != null)
                    {
                        for (int j = 0; j < tr.cells.length; j++)
                        {
                            td = (IHTMLTableCell)tr.cells.item(j, j);
                            // Origin marker "1,row,cellIndex,colSpan,rowSpan", where j is the
                            // cell's position in its HTML row, not its grid column. The second
                            // cell of row 0 with colspan 2 gives "1,0,1,2,1".
                            TdInfo = "1," + i.ToString() + "," + j.ToString() + "," + td.colSpan.ToString() + "," + td.rowSpan.ToString();
                            if (td != null)
                            {
                                SetDataValue(ref datatable, td, i, TdInfo, DoType);
                            }
                        }
                    }
                }
            }

            return datatable;
        }

        /// <summary>
        /// At most one of the three span helpers acts for a given cell, chosen by which spans
        /// exceed 1, and a 1x1 cell claims no more slots. If its row has no free slot, the cell is
        /// not recorded.
        /// </summary>
        private void SetDataValue(ref DataTable datatable, IHTMLTableCell td, int Row, string TdInfo, int DoType)
        {
            if (datatable != null)
            {
                for (int i = 0; i < datatable.Rows.Count; i++)
                {
                    if (i == Row)
                    {
                        for (int j = 0; j < datatable.Columns.Count; j++)
                        {
                            if (datatable.Rows[i]["A" + j.ToString()].ToString() == "-1")
                            {
                                datatable.Rows[i]["A" + j.ToString()] = TdInfo;
                                SetColSpan(ref datatable, td, i, j);
                                SetRowSpan(ref datatable, td, i, j, DoType);
                                SetRowColSpan(ref datatable, td, i, j, DoType);
                                break;
                            }
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Only for cells wider than one slot and one row high: the next colSpan-1 slots to the
        /// right become "0", skipping any past the last column. For example, colspan 3 at column 2
        /// marks columns 3 and 4.
        /// </summary>
        private void SetColSpan(ref DataTable datatable, IHTMLTableCell td, int Row, int Columns)
        {
            if (datatable != null && td!=null)
            {
                int TableColumns = datatable.Columns.Count;
                if (td.colSpan > 1 && td.rowSpan == 1)
                {
                    for (int i = 0; i < (td.colSpan - 1); i++)
                    {
                        Columns++;
                        if (Columns < TableColumns)
                        {
                            datatable.Rows[Row]["A" + Columns.ToString()] = "0";
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For cells one column wide but taller than one row: the same column in rows Row+1 to
        /// Row+rowSpan-1 becomes "0". With a nonzero DoType the last of those rows gets
        /// "2,Row,cellIndex" instead, so rowspan 3 at row 1 marks row 2 "0" and row 3
        /// "2,1,cellIndex".
        /// </summary>
        private void SetRowSpan(ref DataTable datatable, IHTMLTableCell td, int Row, int Columns,int DoType)
        {
            if (datatable != null && td != null)
            {
                if (td.rowSpan > 1 && td.colSpan == 1)
                {
                    int TableColumns = datatable.Columns.Count; ;
                    string td_Info = string.Empty;
                    for (int i = 0; i < datatable.Rows.Count; i++)
                    {
                        if (i > Row && i < (Row + td.rowSpan))
                        {
                            if (DoType != 0 && i == (Row + td.rowSpan - 1))
                            {
                                td_Info = "2," + Row.ToString() + "," + td.cellIndex.ToString();
                                if (Columns < TableColumns)
                                {
                                    datatable.Rows[i]["A" + Columns.ToString()] = td_Info;
                                }
                            }
                            else
                            {
                                if (Columns < TableColumns)
                                {
                                    datatable.Rows[i]["A" + Columns.ToString()] = "0";
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Combines the other two rules for cells that span both ways. A 2x2 cell at row 0, column
        /// 1 with DoType 1 sets (0,2) to "0", (1,1) to "2,0,cellIndex" and (1,2) to "0".
        /// </summary>
        private void SetRowColSpan(ref DataTable datatable, IHTMLTableCell td, int Row, int Columns, int DoType)
        {
            if (datatable != null && td != null)
            {
                int Cols = Columns;
                int TableColumns = datatable.Columns.Count;
                if (td.rowSpan > 1 && td.colSpan > 1)
                {
                    for (int i = 0; i < (td.colSpan - 1); i++)
                    {
                        Cols++;
                        if (Cols < TableColumns)
                        {
                            datatable.Rows[Row]["A" + Cols.ToString()] = "0";
                        }
                    }
                    string td_Info = string.Empty;
                    for (int i = 0; i < datatable.Rows.Count; i++)
                    {
                        if (i > Row && i < (Row + td.rowSpan))
                        {
                            if (DoType != 0 && i == (Row + td.rowSpan - 1))
                            {
                                td_Info = "2," + Row.ToString() + "," + td.cellIndex.ToString();
                                if (Columns < TableColumns)
                                {
                                    datatable.Rows[i]["A" + Columns.ToString()] = td_Info;
                                }
                            }
                            else
                            {
                                if (Columns < TableColumns)
                                {
                                    datatable.Rows[i]["A" + Columns.ToString()] = "0";
                                }
                            }
                        }
                    }
                    for (int i = 0; i < datatable.Rows.Count; i++)
                    {
                        // Cols restarts at the start column for each row, so every covered row
                        // gets the same width marked.
                        Cols = Columns;
                        if (i > Row && i < (Row + td.rowSpan))
                        {
                            for (int j = 0; j < (td.colSpan - 1); j++)
                            {
                                Cols++;
                                if (Cols < TableColumns)
                                {
                                    datatable.Rows[i]["A" + Cols.ToString()] = "0";
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}

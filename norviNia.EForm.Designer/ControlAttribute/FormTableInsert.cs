/*
 * A dialog that builds HTML table markup from its controls, hands it to an HTMLEditor through
 * InsertHTML, then closes itself. The two-argument constructor keeps only one of its two tab
 * pages, and btnConfirm_Click checks which page is left to pick one of two InsertTable overloads.
 * The plain-table overload fills the "Table" config template and appends align, border, spacing
 * and padding attributes plus rows of cells. The data-list overload fills the "AccountTable" or
 * "AccountTableNoDiv" template with head, body and tail rows, GetCycle cells and GetBorderStryle.
 * The TdWidth and TdHeight settings give every cell size and also drive the read-only size boxes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using norviNia.EForm.HTMLControl;
using norviNia.EForm.Designer.Controls;
using norviNia.EForm.Comm;
using System.Data;

namespace norviNia.EForm.Designer.ControlAttribute
{
	/// <summary>
	/// FormTableInsert 的摘要说明。
	/// </summary>
	public class FormTableInsert : System.Windows.Forms.Form
	{
		/// <summary>
		/// Editor that receives the generated markup. Only the two-argument constructor sets it,
		/// and both InsertTable overloads call it just before the form closes.
		/// </summary>
		private HTMLEditor _htmledit=null; //做参数传递来源于插入表格传递进来的HTMLEdit

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
        private NumericUpDown UpDownCols;
        private NumericUpDown UpDownRows;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.LinkLabel lblRowAndCol;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnConfirm;
        private NumericUpDown numCellspacing;
        private NumericUpDown numCellpadding;
		private System.Windows.Forms.Label label40;
		private System.Windows.Forms.Label label39;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.ComboBox combApeak;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label1;
        private NumericUpDown numBorder;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.RadioButton radOnlyMid;
		private System.Windows.Forms.RadioButton radHeadAndMid;
		private System.Windows.Forms.RadioButton radHeadAndTail;
		private System.Windows.Forms.GroupBox groupBox5;
        private NumericUpDown numRows;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label8;
        private NumericUpDown numCols;
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.GroupBox groupBox7;
		private System.Windows.Forms.CheckBox radioNoTop;
		private System.Windows.Forms.CheckBox radioNoBotton;
		private System.Windows.Forms.CheckBox radioNoRight;
		private System.Windows.Forms.CheckBox radioNoLeft;
		private System.Windows.Forms.CheckBox radioAll;
        private NumericUpDown numericUpFix;
		private System.Windows.Forms.CheckBox chkFixRow;
        private NumericUpDown numericUpAddRow;
		private System.Windows.Forms.CheckBox chkAddRow;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox txtHeight1;
		private System.Windows.Forms.TextBox txtWidth1;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label5;
        private NumericUpDown numTail;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.CheckBox chkNoDiv;
		public FormTableInsert()
		{
			InitializeComponent();
		}
        /// <summary>
        /// nType 0 removes the plain-table page so only the data-list page remains; any other value
        /// keeps only the plain-table page. btnConfirm_Click relies on this by reading the name of
        /// TabPages[0].
        /// </summary>
        public FormTableInsert(HTMLEditor htmledit1, int nType)
		{
			InitializeComponent();
			this._htmledit = htmledit1;
			if (nType == 0)
			{
				tabControl1.Controls.Remove(tabPage1); //普通表格
			}
			else
			{
				tabControl1.Controls.Remove(tabPage2); //数据表格
			}
		}
		/// <summary>
		/// Places a TablePicker 70 pixels down and 35 across from the form's client origin. It then
		/// waits for the picker to hide, so the call blocks like a modal dialog while the picker
		/// itself stays modeless.
		/// </summary>
		private void lblRowAndCol_Click(object sender, System.EventArgs e)//拉行和列的方法
		{
			TablePicker picker = new TablePicker();
            picker.Location = this.PointToScreen(new Point(0, 0));
			picker.Top+=70;
			picker.Left+=35;
            picker.Show();
			while (picker.Visible) 
			{
				// DoEvents keeps the picker and this form responsive, and Sleep(0) yields the rest
				// of the time slice on each spin.
				Application.DoEvents();
				System.Threading.Thread.Sleep(0);
			}
			if (!picker.Cancel)
			{
				// Setting these values raises the ValueChanged handlers, which rewrite the width
				// and height boxes. NumericUpDown throws ArgumentOutOfRangeException for a value
				// outside its Minimum and Maximum.
				UpDownCols.Value = decimal.Parse(picker.SelectedColumns.ToString());		//切记不能漏掉
				UpDownRows.Value = decimal.Parse(picker.SelectedRows.ToString());
			}
		}

		#region 插入表格模块
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void btnConfirm_Click(object sender, System.EventArgs e)
		{
			try
			{
				// After the two-argument constructor only one page is left, so the first page's
				// name tells which kind of table to build. A parse or template failure anywhere
				// below is caught and shown as message plus source, and the form stays open.
				if (tabControl1.TabPages[0].Name.ToLower() == "tabpage1") //插入表格
				{ 
					string WidthUnit = "px";
					string HeightUnit = "px";
					string Align = string.Empty;
					if (combApeak.SelectedItem !=null)
					{
						// SelectedValue is the AlignValue column bound in combApeakLoad. The
						// default entry yields an empty string, and InsertTable then leaves out
						// the align attribute.
						Align = combApeak.SelectedValue.ToString();
					}
					// Both units are fixed to px, so InsertTable always takes its first formatting
					// branch. The width and height text come from the read-only boxes that the
					// ValueChanged handlers keep in step.
					InsertTable(int.Parse(this.UpDownRows.Value.ToString()),int.Parse(this.UpDownCols.Value.ToString()), int.Parse(txtWidth1.Text), int.Parse(txtHeight1.Text), WidthUnit, HeightUnit, int.Parse(numCellspacing.Value.ToString()), int.Parse(numCellpadding.Value.ToString()), Align,numBorder.Value.ToString());

				}
				else //插入数据列表
				{
					// Layout code passed on: 0 for head, body and tail; 1 for head and body; 2 for
					// body only. If no radio button is checked, nothing is inserted and the form
					// stays open.
					if (radHeadAndTail.Checked)
					{
						InsertTable(0);
					}
					else if (radHeadAndMid.Checked)
					{
						InsertTable(1);
					}
					else if (radOnlyMid.Checked)
					{
						InsertTable(2);
					}
				}
			}
			catch(Exception exc)
			{
				Common.MessageShow(exc.Message + exc.Source);
			}
		}
		/// <summary>
		///数据列表控件的生成
		private void InsertTable(int nType)
		{
			try
			{
				String cycle = string.Empty;
				String strTable = string.Empty;
				String divTail = string.Empty;
				String strHeader = string.Empty;
				String strTail = string.Empty;
				String tdHeader = string.Empty;
				String divCycle = string.Empty;
				String randTableID = string.Empty;
				String randDivID = string.Empty;
                // chkNoDiv, checked by default, picks the template without a wrapping div. The two
                // templates take their Format arguments in different orders, and each call below
                // follows its own template's order.
                if (!chkNoDiv.Checked)
                {
                    strTable = Common.Config(this.GetType()).AppSettings.Settings["AccountTable"].Value;
                }
                else
                {
                    strTable = Common.Config(this.GetType()).AppSettings.Settings["AccountTableNoDiv"].Value;
                }
                string tdWidth = Common.Config(this.GetType()).AppSettings.Settings["TdWidth"].Value;                                  //table的宽度
                string tdHeight = Common.Config(this.GetType()).AppSettings.Settings["TdHeight"].Value;                               //table的高度
				// Whole table width is one cell width times the column count; for example, a
				// TdWidth of 100 with 5 columns gives 500.
				int tableWidth = int.Parse(tdWidth);
				tableWidth = tableWidth * int.Parse(numCols.Value.ToString());												//整个表格的宽度
				for(int ii = 0;ii<int.Parse(numCols.Value.ToString());ii++)
				{
					// With more than one tail row, head cells carry the height and a separate
					// height-less tail row is built. With a single tail row, head cells are
					// height-less and the tail later becomes a copy of the head row.
					if(int.Parse(numTail.Value.ToString())>1)
					{
					tdHeader = tdHeader + "<td width='" + tdWidth + "' height='" + tdHeight + "'></td>";			//标题栏
					strTail = strTail + "<td width='" + tdWidth + "' ></td>";			//表不为空时的尾栏
					}
					else
					{
						tdHeader = tdHeader + "<td width='" + tdWidth + "' ></td>";
					}
					divCycle = divCycle + "<td width='" + tdWidth + "' height='" + tdHeight + "'></td>";				//循环层
					
				}
				tdHeader = "<tr>" + tdHeader + "</tr>";
				divCycle = "<tr>" + divCycle + "</tr>";								
				bool blnFixedRowFlag = false;										//固定行和循环行标示
				// numericUpFix has a minimum of 2. A value N appends the head row N-2 more times,
				// leaving N-1 copies; for example, N=4 gives three rows. The enlarged tdHeader
				// also feeds the tail section built below.
				if(int.Parse(this.numericUpFix.Value.ToString())>1 && this.chkFixRow.Checked)
				{
					String fixRow = tdHeader;
					blnFixedRowFlag = true;
					for (int zz = 0;zz<int.Parse(this.numericUpFix.Value.ToString())-2;zz++)
					{
						tdHeader = tdHeader + fixRow;										//固定行的生成
					}
				}
				bool addRowFlag = false;
				if(chkAddRow.Checked)
				{
					addRowFlag = true;
				}
				// Body section is numRows copies of the body row; for example, 2 gives two
				// divCycle rows.
				for (int jj = 0;jj<int.Parse(numRows.Value.ToString());jj++)
				{
					divTail = divTail + divCycle;											//循环行的生成
				}
			// numTail is enabled only while the full-table layout is chosen; when it is disabled,
			// strHeader stays empty. For T tail rows, T-1 head rows are followed by strTail; for
			// example, T=3 gives head, head, tail, and T=1 gives one copy of the head row.
			if(numTail.Enabled)//固定尾行的生成
				{
					if(int.Parse(numTail.Value.ToString())==1)
					{
						strTail = tdHeader;
					}
					for(int ll = 0;ll<int.Parse(numTail.Value.ToString());ll++)
					{
						if(ll == int.Parse(numTail.Value.ToString())-1)
						{
							strHeader = strHeader + strTail;
						}
						else
						{
							strHeader = strHeader + tdHeader;
						}
					}
				}
			if(blnFixedRowFlag || addRowFlag)
			{
				// Fixed or repeating rows strip the literal ondown='tablecl()' text from the
				// template. The match is exact, so any other spelling of it stays in.
				strTable = strTable.Trim().Replace("ondown='tablecl()'","");
			}
			// Every case takes a table id, builds the GetCycle cell row, pauses 20 ms, then takes
			// a div id. Case 0 writes numRows and numTail as Head and Tail, case 1 writes
			// Tail='0', and case 2 writes Head='0' Tail='0' and leaves out the body rows. If both
			// row flags were set, the fixed-row branch would win because it is tested first.
			switch (nType)
			{
				case 0:                                        //表格头和尾             
					randTableID= Common.RandFromTime();
					cycle = GetCycle();             //table的td
					// Pause separates the two Common.RandFromTime calls in time.
					System.Threading.Thread.Sleep(20);
					randDivID = Common.RandFromTime();
					if(blnFixedRowFlag)									//有固定行
					{
					      if (!chkNoDiv.Checked)
					     {
							 // Div template arguments are: 0 "><"; 1 and 2 the table id; 3 the
							 // attribute tail; 4 the rows with the closing table tag; 5 "<"; 6 and
							 // 7 the div id; 8 the closing div; 9 the width; 10 the border style.
							 // The no-div template takes "<", the id twice, the width, the
							 // attributes, the rows, the style and the closing table tag.
							 strTable = string.Format(strTable.Trim(),"><",randTableID,randTableID," Head='"+numRows.Value+"' Tail='"+numTail.Value+"' IniPro='fixationrow'>",divTail+"<tr>"+cycle+"</tr>"+strHeader+"</table>","<",randDivID,randDivID,"</Div>",tableWidth.ToString(),GetBorderStryle());
					      }
					     else
					     {
						     strTable = string.Format(strTable.Trim(), "<",randTableID,randTableID,tableWidth.ToString(), " Head='"+numRows.Value+"' Tail='"+numTail.Value+"' IniPro='fixationrow'>",divTail+"<tr>"+cycle+"</tr>"+strHeader,GetBorderStryle(),"</table>" );
					     }
					}
					else if(addRowFlag)											//增加行是可以的
					{
						if (!chkNoDiv.Checked)
						{
							strTable = string.Format(strTable.Trim(),"><", randTableID, randTableID, " Head='"+numRows.Value+"' Tail='"+numTail.Value+"' AddRows='"+numericUpAddRow.Value+"'>", divTail+"<tr>"+cycle+"</tr>"+strHeader+"</table>","<", randDivID, randDivID, "</Div>",tableWidth.ToString(),GetBorderStryle());
						}
						else
						{
							strTable = string.Format(strTable.Trim(), "<", randTableID, randTableID, tableWidth.ToString()," Head='"+numRows.Value+"' Tail='"+numTail.Value+"' AddRows='"+numericUpAddRow.Value+"'>" ,divTail+"<tr>"+cycle+"</tr>"+strHeader,GetBorderStryle(),"</table>");
						}
					}
					else
					{
				     	if (!chkNoDiv.Checked)
					     {
							 strTable = string.Format(strTable.Trim(),"><",randTableID, randTableID, " Head='"+numRows.Value+"' Tail='"+numTail.Value+"'>", divTail+"<tr>"+cycle+"</tr>"+strHeader+"</table>","<", randDivID, randDivID, "</Div>",tableWidth.ToString(),GetBorderStryle());
					     }
					     else
					     {
						     strTable = string.Format(strTable.Trim(), "<", randTableID, randTableID, tableWidth.ToString()," Head='"+numRows.Value+"' Tail='"+numTail.Value+"'>",divTail+"<tr>"+cycle+"</tr>"+strHeader,GetBorderStryle(),"</table>");
					     }
					}
					break;
				case 1://有头
					randTableID= Common.RandFromTime();
					cycle = GetCycle();
					System.Threading.Thread.Sleep(20);
					randDivID = Common.RandFromTime();
					if(blnFixedRowFlag)
					{
						if (!chkNoDiv.Checked)
						{
							strTable = string.Format(strTable.Trim(),"><", randTableID, randTableID, " Head='"+numRows.Value+"' Tail='0' IniPro='fixationrow'>", divTail+"<tr>"+cycle+"</tr>"+strHeader+"</table>","<", randDivID, randDivID, "</Div>",tableWidth.ToString(),GetBorderStryle());
						}
						else
						{
							strTable = string.Format(strTable.Trim(), "<", randTableID, randTableID, tableWidth.ToString()," Head='"+numRows.Value+"' Tail='0' IniPro='fixationrow'>",divTail+"<tr>"+cycle+"</tr>"+strHeader,GetBorderStryle(),"</table>");
						}
					}
					else if(addRowFlag)
					{
						if (!chkNoDiv.Checked)
						{
							// In this layout strHeader is left out, so no tail rows are written
							// even when some were built.
							strTable = string.Format(strTable.Trim(),"><",randTableID,  randTableID, " Head='"+numRows.Value+"' Tail='0' AddRows='"+numericUpAddRow.Value+"'>", divTail+"<tr>"+cycle+"</tr>"+"</table>","<", randDivID, randDivID, "</Div>",tableWidth.ToString(),GetBorderStryle());
						}
						else
						{
							strTable = string.Format(strTable.Trim(), "<", randTableID, randTableID, tableWidth.ToString(), " Head='"+numRows.Value+"' Tail='0' AddRows='"+numericUpAddRow.Value+"'>",divTail+"<tr>"+cycle+"</tr>",GetBorderStryle(),"</table>");
						}
					}
					else
					{
						if (!chkNoDiv.Checked)
						{
							strTable = string.Format(strTable.Trim(),"><", randTableID, randTableID, " Head='"+numRows.Value+"' Tail='0' >",divTail+"<tr>"+cycle+"</tr>"+"</table>","<", randDivID, randDivID, "</Div>",tableWidth.ToString(),GetBorderStryle());
						}
						else
						{
							strTable = string.Format(strTable.Trim(), "<", randTableID, randTableID, tableWidth.ToString()," Head='"+numRows.Value+"' Tail='0' >",divTail+"<tr>"+cycle+"</tr>",GetBorderStryle(),"</table>");
						}
					}	
					break;
				case 2://没有头
					randTableID= Common.RandFromTime();
					cycle = GetCycle();
					System.Threading.Thread.Sleep(20);
					randDivID = Common.RandFromTime();
					if(blnFixedRowFlag)
					{
						if (!chkNoDiv.Checked)
						{
							// Body-only layout: only the GetCycle row and any head copies go in;
							// divTail is not used.
							strTable = string.Format(strTable.Trim(),"><", randTableID, randTableID, " Head='0' Tail='0' IniPro='fixationrow'>", "<tr>"+cycle+"</tr>"+strHeader+"</table>","<",randDivID, randDivID, "</Div>",tableWidth.ToString(),GetBorderStryle());
						}
						else
						{
							strTable = string.Format(strTable.Trim(), "<", randTableID, randTableID, tableWidth.ToString()," Head='0' Tail='0' IniPro='fixationrow'>","<tr>"+cycle+"</tr>"+strHeader,GetBorderStryle(),"</table>");
						}
					}
					else if(addRowFlag)
					{
						if (!chkNoDiv.Checked)
						{
							strTable = string.Format(strTable.Trim(),"><",randTableID,randTableID, " Head='0' Tail='0' AddRows='"+numericUpAddRow.Value+"'>", "<tr>"+cycle+"</tr>"+"</table>","<",randDivID, randDivID, "</Div>",tableWidth.ToString(),GetBorderStryle());
						}
						else
						{
							strTable = string.Format(strTable.Trim(), "<", randTableID, randTableID, tableWidth.ToString()," Head='0' Tail='0' AddRows='"+numericUpAddRow.Value+"'>", "<tr>"+cycle+"</tr>",GetBorderStryle(),"</table>");
						}
					}
					else
					{
						if (!chkNoDiv.Checked)
						{
							strTable = string.Format(strTable.Trim(),"><", randTableID, randTableID, " Head='0' Tail='0' >", "<tr>"+cycle+"</tr>"+"</table>","<", randDivID, randDivID, "</Div>",tableWidth.ToString(),GetBorderStryle());
						}
						else
						{
							strTable = string.Format(strTable.Trim(), "<", randTableID, randTableID, tableWidth.ToString(), " Head='0' Tail='0' >","<tr>"+cycle+"</tr>",GetBorderStryle(),"</table>");
						}
					}
					break;
			}
			// Reached only when no exception was thrown; the dialog then closes.
			this._htmledit.InsertHTML(strTable);
			this.Close();
			}
			catch(Exception exc)
			{
				Common.MessageShow(exc.Message + exc.Source);
			}
		}
		/// <summary>
		/// 内部的单元格数据列表的控件
		/// </summary>
		/// <returns></returns>
		private string GetCycle()
		{
			// Builds one cell per numCols column from the "Text" template, each with its own
			// RandFromTime value, taken after a 20 ms pause. On an exception, the message is shown
			// and the cells built so far are returned.
			string strTd = "";
			try
			{
				String randFromTime = Common.RandFromTime();
				string strDiv = Common.Config(this.GetType()).AppSettings.Settings["AccountTable"].Value;
				String cycle = string.Empty;
				string tdWidth = Common.Config(this.GetType()).AppSettings.Settings["TdWidth"].Value;                                  //table的宽度
				string tdHeight = Common.Config(this.GetType()).AppSettings.Settings["TdHeight"].Value;                               //table的高度
				String text  ="";
				for (int k = 0; k < int.Parse(numCols.Value.ToString()); k++)
				{
					System.Threading.Thread.Sleep(20);
					cycle = Common.RandFromTime();
					text = Common.Config(this.GetType()).AppSettings.Settings["Text"].Value;
					// Template arguments are: 0 the opening td with width, height and "<"; 1 and 2
					// the id; 3 empty; 4 ">". The closing td is added after formatting.
					strTd = strTd + string.Format(text.Trim(), "<td width='"+tdWidth+"' height='"+tdHeight+"'><",cycle,cycle,"",">") + "</td>";

				}
			}
			catch(Exception e)
			{
				Common.MessageShow(e.Message + e.Source);
			}
			return strTd;
		}
		#endregion
		/// <summary>
		/// //表格控件的插入的方法
		/// </summary>
		private  void InsertTable(int Rows, int Cols, int Width, int Height, string WidthUnit, string HeightUnit, int cellSpacing, int cellPadding, string Align, string border)
		{
			try
			{
				// One RandFromTime value fills both id arguments of the "Table" template.
				String cycle = Common.RandFromTime();
				string strDiv = Common.Config(this.GetType()).AppSettings.Settings["Table"].Value;                 //表格控件的属性
				string tdWidth = Common.Config(this.GetType()).AppSettings.Settings["TdWidth"].Value;              //表格的宽
				string tdHeight = Common.Config(this.GetType()).AppSettings.Settings["TdHeight"].Value;            //表格的高
				// The four unit checks cover every empty and non-empty pair, so exactly one Format
				// runs. For example, Width 600 with px gives the argument "WIDTH :600px".
				if(WidthUnit != string.Empty && HeightUnit != string.Empty)				//宽高单位之一不能为空
				{
					strDiv = string.Format(strDiv.Trim(),"<",cycle,cycle,"","WIDTH :" + Width.ToString() + WidthUnit,"HEIGHT:" + Height.ToString() + HeightUnit);
				}
				if(WidthUnit == string.Empty && HeightUnit == string.Empty)
				{
					strDiv = string.Format(strDiv.Trim(),"<", cycle, cycle,"","","");
				}
				if(WidthUnit != string.Empty && HeightUnit == string.Empty)						
				{
					strDiv = string.Format(strDiv.Trim(), "<", cycle, cycle,"","WIDTH :" + Width.ToString() + WidthUnit,"");
				}
				if(WidthUnit == string.Empty  && HeightUnit != string.Empty)
				{
					strDiv = string.Format(strDiv.Trim(), "<", cycle, cycle,"","","HEIGHT:" + Height.ToString() + HeightUnit);
				}
				// Attributes are appended after the formatted template, and the opening tag is
				// completed with " >" below.
				if (Align != string.Empty)
				{
					strDiv += "  align='" + Align + "'";
				}

				// A decimal's text is never empty, so a border attribute is written even for 0.
				if (border!=string.Empty)
				{
					strDiv += "  border='" + border + "'";
				}
				strDiv += "  cellSpacing='" + cellSpacing.ToString() + "'";
				strDiv += "  cellPadding='" + cellPadding.ToString() + "'";
				strDiv += " >";
				string tdNotHeader="";
				string tdTemp="";

				// tdTemp is built from a copy of Cols because the next loop counts Cols itself
				// down to zero; swapping the two loops would leave one of them empty.
				for(int cols1=Cols;cols1>0;cols1--)
				{
					tdTemp+="  <TD width='"+tdWidth+"'></TD>";
				}

				for(;Cols>0;Cols--)
				{
					tdNotHeader=tdNotHeader+"  <TD height='"+tdHeight+"' width='"+tdWidth+"'></TD>";
				}

				string trTemp=string.Empty;

				// Every row except the last uses the cells with height, and the last uses
				// width-only cells. For example, Rows=3 gives two rows with height, then one plain
				// row; Rows=1 gives a single plain row.
				for(;Rows>0;Rows--)
				{	
					if(Rows>1)
					{
						trTemp=trTemp+"<TR> "+tdNotHeader+" </TR>";
					}
					else
						if(Rows==1)
					{
						trTemp=trTemp+"<TR> "+tdTemp+" </TR>";
					}
				}

				strDiv = strDiv+ trTemp + " </TABLE>";
				this._htmledit.InsertHTML(strDiv);
				this.Close();
			}
			catch(Exception exc)
			{
				Common.MessageShow(exc.Message + exc.Source);
			}

		}
		#region 表格大小方法
		private void combApeakLoad()
		{
			// Three rows feed the align drop-down: the default entry with an empty value, then
			// left and right. The binding runs from the form's Load handler.
			DataTable myTable = null;
			myTable = ComLoad();
			for (int i=0;i<3;i++)
			{
				myTable.Rows.Add(myTable.NewRow());
			}	
			myTable.Rows[0]["Display"] = "默认"; 	myTable.Rows[0]["AlignValue"] ="";
			myTable.Rows[1]["Display"] = "左对齐"; 	myTable.Rows[1]["AlignValue"] ="left";
			myTable.Rows[2]["Display"] = "右对齐"; 	myTable.Rows[2]["AlignValue"] ="right";
			combApeak.DataSource = myTable;
			combApeak.DisplayMember="Display";
			combApeak.ValueMember="AlignValue";
		}

		private void FormTableInsert_Load(object sender, System.EventArgs e)
		{
			combApeakLoad();
		}
        /// <summary>
        /// Two string columns: Display is shown in the list and AlignValue is returned as
        /// SelectedValue.
        /// </summary>
        DataTable ComLoad()
		{
			DataTable myTable = new DataTable();//数据源参数 名称和类型	
			myTable.Columns.Add(new DataColumn("Display",typeof(string)));
			myTable.Columns.Add(new DataColumn("AlignValue",typeof(string)));
			return myTable;
		}
		#endregion
		#region 列表属性对边线的样式方法
		private string GetBorderStryle()
		{
			// Returns empty while radioAll is checked, even if side boxes are also set, and also
			// when no side is checked. Otherwise the checked sides are joined with "; " in the
			// order left, right, bottom, top and wrapped in style="..."; for example, left and top
			// give style=" BORDER-LEFT-STYLE: none ; BORDER-TOP-STYLE: none ".
			string reStr=string.Empty;
			if(radioAll.Checked)
			{
				return reStr;
			}
			if(radioNoLeft.Checked)
			{
				reStr=" BORDER-LEFT-STYLE: none ";
			}
			if(radioNoRight.Checked)
			{
				if(reStr!=string.Empty)
				{
					reStr+="; BORDER-RIGHT-STYLE: none ";
				}
				else
				{
					reStr=" BORDER-RIGHT-STYLE: none ";
				}
			}
			if(radioNoBotton.Checked)
			{
				if(reStr!=string.Empty)
				{
					reStr+="; BORDER-BOTTOM-STYLE: none ";
				}
				else
				{
					reStr=" BORDER-BOTTOM-STYLE: none ";
				}
			}
			if(radioNoTop.Checked)
			{
				if(reStr!=string.Empty)
				{
					reStr+="; BORDER-TOP-STYLE: none ";
				}
				else
				{
					reStr=" BORDER-TOP-STYLE: none ";
				}
			}
			if(reStr!=string.Empty)
			{
                reStr = "style=\"" + reStr + "\"";
			}
			return reStr;
		}
		#endregion
		#region 列表属性tab对应的方法
		#region 列表的宽度与重量
		private void UpDownCols_ValueChanged(object sender, System.EventArgs e)											//列数的改变引起表格宽度的变化
		{
			string Widths = Common.Config(this.GetType()).AppSettings.Settings["TdWidth"].Value;
			// All three branches come down to TdWidth times the column count. For example, a
			// TdWidth of 150 with 6 columns gives 150*4+150*2=900, and with 2 columns gives
			// 600-300=300. A non-numeric setting throws here.
			if(Widths !=string.Empty && Widths != null)
			{
				int Hh = 0;
				int Vv = int.Parse(this.UpDownCols.Value.ToString());
				int Ww = 0;
				if(Vv>4)
				{
					Hh = Vv - 4;
					Ww = int.Parse(Widths) * 4 + int.Parse(Widths) * Hh;
					this.txtWidth1.Text = Ww.ToString();
				}
				if (Vv < 4)
				{
					Hh = 4 - Vv;
					Ww = int.Parse(Widths) * 4 - int.Parse(Widths) * Hh;
					this.txtWidth1.Text = Ww.ToString();
				}
				if(Vv == 4)
				{
					Ww = int.Parse(Widths) * 4;
					this.txtWidth1.Text = Ww.ToString();
				}
			}
		}

		private void UpDownRows_ValueChanged(object sender, System.EventArgs e)													//行数改变表格高度的变化
		{
			string Heights = Common.Config(this.GetType()).AppSettings.Settings["TdHeight"].Value;
			// Same calculation for height: TdHeight times the row count, written to txtHeight1.
			if(Heights!=string.Empty && Heights!= null)
			{
				int Hh = 0;
				int Vv = int.Parse(UpDownRows.Value.ToString());
				int Hi = 0;
				if(Vv>4)
				{
					Hh=Vv-4;
					Hi = int.Parse(Heights)*4+int.Parse(Heights)*Hh;
					txtHeight1.Text = Hi.ToString();
				}
				if(Vv<4)
				{
					Hh = 4 - Vv;
					Hi = int.Parse(Heights)*4 - int.Parse(Heights)*Hh;
					txtHeight1.Text = Hi.ToString();
				}
				if (Vv == 4)
				{
					Hi = int.Parse(Heights)*4;
					txtHeight1.Text = Hi.ToString();
				}
			}
		}
		#endregion
		#region 样式方法
		private void radioNoLeft_CheckedChanged(object sender, System.EventArgs e)
		{
			SetCheckCancel();
		}

		/// <summary>
		/// Each side box's handler fires on both checking and clearing, so any change to a side box
		/// clears radioAll. radioAll has no handler, so checking it leaves the side boxes as they
		/// are.
		/// </summary>
		private void SetCheckCancel()
		{
			if(radioAll.Checked)
			{
				radioAll.Checked = false;
			}
		}

		private void radioNoRight_CheckedChanged(object sender, System.EventArgs e)
		{
			SetCheckCancel();
		}

		private void radioNoBotton_CheckedChanged(object sender, System.EventArgs e)
		{
			SetCheckCancel();
		}

		private void radioNoTop_CheckedChanged(object sender, System.EventArgs e)
		{
			SetCheckCancel();
		}
		#endregion

		/// <summary>
		/// chkFixRow and chkAddRow disable each other, so only one can be turned on at a time, and
		/// each one enables its own count box.
		/// </summary>
		private void chkFixRow_CheckedChanged(object sender, System.EventArgs e)
		{
			if (chkFixRow.Checked)
			{
				numericUpFix.Enabled = true;
				chkAddRow.Enabled = false;
			}
			else
			{
				numericUpFix.Enabled = false;
				chkAddRow.Enabled = true;
			}
		}

		private void chkAddRow_CheckedChanged(object sender, System.EventArgs e)
		{
			if (chkAddRow.Checked)
			{
				numericUpAddRow.Enabled = true; 
				chkFixRow.Enabled = false; 
			}
			else
			{
				numericUpAddRow.Enabled = false;
				chkFixRow.Enabled = true; 
			}
		}

		/// <summary>
		/// These handlers do not test Checked, so they also run when their button is being cleared.
		/// InsertTable reads numTail.Enabled to decide whether tail rows are generated.
		/// </summary>
		private void radHeadAndMid_CheckedChanged(object sender, System.EventArgs e)
		{
			numRows.Enabled = true;
			numTail.Enabled = false;
		}

		private void radOnlyMid_CheckedChanged(object sender, System.EventArgs e)
		{
			numRows.Enabled = false;
			numTail.Enabled = false;
		}

		private void radHeadAndTail_CheckedChanged(object sender, System.EventArgs e)
		{
			numRows.Enabled = true;
			numTail.Enabled = true;
		}
		#endregion

		#region 变量回收实例释放
		protected override void Dispose( bool disposing )
		{
			// Disposes the designer's component container before the base form releases its own
			// resources.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion
		
		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.label12 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.txtHeight1 = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtWidth1 = new System.Windows.Forms.TextBox();
            this.numBorder = new System.Windows.Forms.NumericUpDown();
            this.numCellspacing = new System.Windows.Forms.NumericUpDown();
            this.numCellpadding = new System.Windows.Forms.NumericUpDown();
            this.label40 = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.combApeak = new System.Windows.Forms.ComboBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblRowAndCol = new System.Windows.Forms.LinkLabel();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.UpDownCols = new System.Windows.Forms.NumericUpDown();
            this.UpDownRows = new System.Windows.Forms.NumericUpDown();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.numTail = new System.Windows.Forms.NumericUpDown();
            this.label13 = new System.Windows.Forms.Label();
            this.numericUpAddRow = new System.Windows.Forms.NumericUpDown();
            this.chkAddRow = new System.Windows.Forms.CheckBox();
            this.numericUpFix = new System.Windows.Forms.NumericUpDown();
            this.chkFixRow = new System.Windows.Forms.CheckBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.chkNoDiv = new System.Windows.Forms.CheckBox();
            this.radioNoTop = new System.Windows.Forms.CheckBox();
            this.radioNoBotton = new System.Windows.Forms.CheckBox();
            this.radioNoRight = new System.Windows.Forms.CheckBox();
            this.radioNoLeft = new System.Windows.Forms.CheckBox();
            this.radioAll = new System.Windows.Forms.CheckBox();
            this.numRows = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.numCols = new System.Windows.Forms.NumericUpDown();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.radHeadAndTail = new System.Windows.Forms.RadioButton();
            this.radOnlyMid = new System.Windows.Forms.RadioButton();
            this.radHeadAndMid = new System.Windows.Forms.RadioButton();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnConfirm = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numBorder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCellspacing)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCellpadding)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UpDownCols)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UpDownRows)).BeginInit();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpAddRow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpFix)).BeginInit();
            this.groupBox7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numRows)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCols)).BeginInit();
            this.groupBox5.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(425, 244);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.label12);
            this.tabPage1.Controls.Add(this.label10);
            this.tabPage1.Controls.Add(this.label11);
            this.tabPage1.Controls.Add(this.txtHeight1);
            this.tabPage1.Controls.Add(this.label5);
            this.tabPage1.Controls.Add(this.label4);
            this.tabPage1.Controls.Add(this.txtWidth1);
            this.tabPage1.Controls.Add(this.numBorder);
            this.tabPage1.Controls.Add(this.numCellspacing);
            this.tabPage1.Controls.Add(this.numCellpadding);
            this.tabPage1.Controls.Add(this.label40);
            this.tabPage1.Controls.Add(this.label39);
            this.tabPage1.Controls.Add(this.label15);
            this.tabPage1.Controls.Add(this.combApeak);
            this.tabPage1.Controls.Add(this.groupBox2);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Controls.Add(this.lblRowAndCol);
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.UpDownCols);
            this.tabPage1.Controls.Add(this.UpDownRows);
            this.tabPage1.Controls.Add(this.groupBox1);
            this.tabPage1.Location = new System.Drawing.Point(4, 21);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(417, 219);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "表格属性";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(339, 182);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(29, 12);
            this.label12.TabIndex = 100;
            this.label12.Tag = "";
            this.label12.Text = "像素";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(231, 154);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(77, 12);
            this.label10.TabIndex = 99;
            this.label10.Tag = "";
            this.label10.Text = "指定行高度：";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(339, 116);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(29, 12);
            this.label11.TabIndex = 99;
            this.label11.Tag = "";
            this.label11.Text = "像素";
            // 
            // txtHeight1
            // 
            this.txtHeight1.Location = new System.Drawing.Point(288, 179);
            this.txtHeight1.Name = "txtHeight1";
            this.txtHeight1.ReadOnly = true;
            this.txtHeight1.Size = new System.Drawing.Size(45, 21);
            this.txtHeight1.TabIndex = 97;
            this.txtHeight1.Text = "120";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(231, 89);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(77, 12);
            this.label5.TabIndex = 98;
            this.label5.Tag = "";
            this.label5.Text = "指定行宽度：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Location = new System.Drawing.Point(23, 182);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 95;
            this.label4.Tag = "";
            this.label4.Text = "边框粗细：";
            // 
            // txtWidth1
            // 
            this.txtWidth1.Location = new System.Drawing.Point(288, 113);
            this.txtWidth1.Name = "txtWidth1";
            this.txtWidth1.ReadOnly = true;
            this.txtWidth1.Size = new System.Drawing.Size(45, 21);
            this.txtWidth1.TabIndex = 96;
            this.txtWidth1.Text = "600";
            // 
            // numBorder
            // 
            this.numBorder.Location = new System.Drawing.Point(97, 180);
            this.numBorder.Name = "numBorder";
            this.numBorder.Size = new System.Drawing.Size(120, 21);
            this.numBorder.TabIndex = 92;
            this.numBorder.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // numCellspacing
            // 
            this.numCellspacing.Location = new System.Drawing.Point(97, 145);
            this.numCellspacing.Name = "numCellspacing";
            this.numCellspacing.Size = new System.Drawing.Size(120, 21);
            this.numCellspacing.TabIndex = 32;
            // 
            // numCellpadding
            // 
            this.numCellpadding.Location = new System.Drawing.Point(97, 113);
            this.numCellpadding.Name = "numCellpadding";
            this.numCellpadding.Size = new System.Drawing.Size(120, 21);
            this.numCellpadding.TabIndex = 29;
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.BackColor = System.Drawing.Color.Transparent;
            this.label40.Location = new System.Drawing.Point(23, 147);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(77, 12);
            this.label40.TabIndex = 31;
            this.label40.Tag = "";
            this.label40.Text = "单元格间距：";
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(23, 113);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(77, 12);
            this.label39.TabIndex = 30;
            this.label39.Tag = "";
            this.label39.Text = "单元格衬距：";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(23, 83);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(65, 12);
            this.label15.TabIndex = 28;
            this.label15.Tag = "";
            this.label15.Text = "对齐方式：";
            // 
            // combApeak
            // 
            this.combApeak.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combApeak.FormattingEnabled = true;
            this.combApeak.Location = new System.Drawing.Point(97, 81);
            this.combApeak.Name = "combApeak";
            this.combApeak.Size = new System.Drawing.Size(120, 20);
            this.combApeak.TabIndex = 27;
            // 
            // groupBox2
            // 
            this.groupBox2.Location = new System.Drawing.Point(10, 73);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(400, 2);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 58);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 12);
            this.label1.TabIndex = 7;
            this.label1.Text = "布局:";
            // 
            // lblRowAndCol
            // 
            this.lblRowAndCol.AutoSize = true;
            this.lblRowAndCol.Location = new System.Drawing.Point(8, 3);
            this.lblRowAndCol.Name = "lblRowAndCol";
            this.lblRowAndCol.Size = new System.Drawing.Size(29, 12);
            this.lblRowAndCol.TabIndex = 6;
            this.lblRowAndCol.TabStop = true;
            this.lblRowAndCol.Text = "大小";
            this.lblRowAndCol.Click += new System.EventHandler(this.lblRowAndCol_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(231, 32);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 5;
            this.label3.Text = "列数(C):";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(28, 32);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 4;
            this.label2.Text = "行数(R):";
            // 
            // UpDownCols
            // 
            this.UpDownCols.Location = new System.Drawing.Point(290, 30);
            this.UpDownCols.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.UpDownCols.Name = "UpDownCols";
            this.UpDownCols.Size = new System.Drawing.Size(120, 21);
            this.UpDownCols.TabIndex = 3;
            this.UpDownCols.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.UpDownCols.ValueChanged += new System.EventHandler(this.UpDownCols_ValueChanged);
            // 
            // UpDownRows
            // 
            this.UpDownRows.Location = new System.Drawing.Point(97, 30);
            this.UpDownRows.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.UpDownRows.Name = "UpDownRows";
            this.UpDownRows.Size = new System.Drawing.Size(120, 21);
            this.UpDownRows.TabIndex = 2;
            this.UpDownRows.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.UpDownRows.ValueChanged += new System.EventHandler(this.UpDownRows_ValueChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new System.Drawing.Point(10, 18);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(400, 2);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.numTail);
            this.tabPage2.Controls.Add(this.label13);
            this.tabPage2.Controls.Add(this.numericUpAddRow);
            this.tabPage2.Controls.Add(this.chkAddRow);
            this.tabPage2.Controls.Add(this.numericUpFix);
            this.tabPage2.Controls.Add(this.chkFixRow);
            this.tabPage2.Controls.Add(this.groupBox7);
            this.tabPage2.Controls.Add(this.numRows);
            this.tabPage2.Controls.Add(this.label9);
            this.tabPage2.Controls.Add(this.label8);
            this.tabPage2.Controls.Add(this.numCols);
            this.tabPage2.Controls.Add(this.groupBox6);
            this.tabPage2.Controls.Add(this.label7);
            this.tabPage2.Controls.Add(this.groupBox5);
            this.tabPage2.Controls.Add(this.groupBox4);
            this.tabPage2.Controls.Add(this.label6);
            this.tabPage2.Location = new System.Drawing.Point(4, 21);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(417, 219);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "列表式数据表格属性";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // numTail
            // 
            this.numTail.Location = new System.Drawing.Point(342, 29);
            this.numTail.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numTail.Name = "numTail";
            this.numTail.Size = new System.Drawing.Size(56, 21);
            this.numTail.TabIndex = 29;
            this.numTail.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(295, 31);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(41, 12);
            this.label13.TabIndex = 28;
            this.label13.Text = "尾行数";
            // 
            // numericUpAddRow
            // 
            this.numericUpAddRow.Enabled = false;
            this.numericUpAddRow.Location = new System.Drawing.Point(215, 62);
            this.numericUpAddRow.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numericUpAddRow.Name = "numericUpAddRow";
            this.numericUpAddRow.Size = new System.Drawing.Size(56, 21);
            this.numericUpAddRow.TabIndex = 27;
            this.numericUpAddRow.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numericUpAddRow.Visible = false;
            // 
            // chkAddRow
            // 
            this.chkAddRow.AutoSize = true;
            this.chkAddRow.Location = new System.Drawing.Point(145, 67);
            this.chkAddRow.Name = "chkAddRow";
            this.chkAddRow.Size = new System.Drawing.Size(72, 16);
            this.chkAddRow.TabIndex = 26;
            this.chkAddRow.Text = "循环行数";
            this.chkAddRow.UseVisualStyleBackColor = true;
            this.chkAddRow.Visible = false;
            this.chkAddRow.CheckedChanged += new System.EventHandler(this.chkAddRow_CheckedChanged);
            // 
            // numericUpFix
            // 
            this.numericUpFix.Enabled = false;
            this.numericUpFix.Location = new System.Drawing.Point(76, 66);
            this.numericUpFix.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numericUpFix.Name = "numericUpFix";
            this.numericUpFix.Size = new System.Drawing.Size(56, 21);
            this.numericUpFix.TabIndex = 25;
            this.numericUpFix.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numericUpFix.Visible = false;
            // 
            // chkFixRow
            // 
            this.chkFixRow.AutoSize = true;
            this.chkFixRow.Location = new System.Drawing.Point(8, 67);
            this.chkFixRow.Name = "chkFixRow";
            this.chkFixRow.Size = new System.Drawing.Size(72, 16);
            this.chkFixRow.TabIndex = 24;
            this.chkFixRow.Text = "固定行数";
            this.chkFixRow.UseVisualStyleBackColor = true;
            this.chkFixRow.Visible = false;
            this.chkFixRow.CheckedChanged += new System.EventHandler(this.chkFixRow_CheckedChanged);
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.chkNoDiv);
            this.groupBox7.Controls.Add(this.radioNoTop);
            this.groupBox7.Controls.Add(this.radioNoBotton);
            this.groupBox7.Controls.Add(this.radioNoRight);
            this.groupBox7.Controls.Add(this.radioNoLeft);
            this.groupBox7.Controls.Add(this.radioAll);
            this.groupBox7.Location = new System.Drawing.Point(8, 153);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(400, 62);
            this.groupBox7.TabIndex = 17;
            this.groupBox7.TabStop = false;
            this.groupBox7.Visible = false;
            // 
            // chkNoDiv
            // 
            this.chkNoDiv.AutoSize = true;
            this.chkNoDiv.Checked = true;
            this.chkNoDiv.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkNoDiv.Location = new System.Drawing.Point(289, 42);
            this.chkNoDiv.Name = "chkNoDiv";
            this.chkNoDiv.Size = new System.Drawing.Size(66, 16);
            this.chkNoDiv.TabIndex = 25;
            this.chkNoDiv.Text = "去除DIV";
            this.chkNoDiv.UseVisualStyleBackColor = true;
            // 
            // radioNoTop
            // 
            this.radioNoTop.AutoSize = true;
            this.radioNoTop.Location = new System.Drawing.Point(125, 42);
            this.radioNoTop.Name = "radioNoTop";
            this.radioNoTop.Size = new System.Drawing.Size(84, 16);
            this.radioNoTop.TabIndex = 21;
            this.radioNoTop.Text = "没有上边框";
            this.radioNoTop.UseVisualStyleBackColor = true;
            this.radioNoTop.CheckedChanged += new System.EventHandler(this.radioNoTop_CheckedChanged);
            // 
            // radioNoBotton
            // 
            this.radioNoBotton.AutoSize = true;
            this.radioNoBotton.Location = new System.Drawing.Point(6, 42);
            this.radioNoBotton.Name = "radioNoBotton";
            this.radioNoBotton.Size = new System.Drawing.Size(84, 16);
            this.radioNoBotton.TabIndex = 20;
            this.radioNoBotton.Text = "没有下边框";
            this.radioNoBotton.UseVisualStyleBackColor = true;
            this.radioNoBotton.CheckedChanged += new System.EventHandler(this.radioNoBotton_CheckedChanged);
            // 
            // radioNoRight
            // 
            this.radioNoRight.AutoSize = true;
            this.radioNoRight.Location = new System.Drawing.Point(289, 20);
            this.radioNoRight.Name = "radioNoRight";
            this.radioNoRight.Size = new System.Drawing.Size(84, 16);
            this.radioNoRight.TabIndex = 19;
            this.radioNoRight.Text = "没有右边框";
            this.radioNoRight.UseVisualStyleBackColor = true;
            this.radioNoRight.CheckedChanged += new System.EventHandler(this.radioNoRight_CheckedChanged);
            // 
            // radioNoLeft
            // 
            this.radioNoLeft.AutoSize = true;
            this.radioNoLeft.Location = new System.Drawing.Point(125, 20);
            this.radioNoLeft.Name = "radioNoLeft";
            this.radioNoLeft.Size = new System.Drawing.Size(84, 16);
            this.radioNoLeft.TabIndex = 18;
            this.radioNoLeft.Text = "没有左边框";
            this.radioNoLeft.UseVisualStyleBackColor = true;
            this.radioNoLeft.CheckedChanged += new System.EventHandler(this.radioNoLeft_CheckedChanged);
            // 
            // radioAll
            // 
            this.radioAll.AutoSize = true;
            this.radioAll.Checked = true;
            this.radioAll.CheckState = System.Windows.Forms.CheckState.Checked;
            this.radioAll.Location = new System.Drawing.Point(6, 20);
            this.radioAll.Name = "radioAll";
            this.radioAll.Size = new System.Drawing.Size(60, 16);
            this.radioAll.TabIndex = 17;
            this.radioAll.Text = "全边框";
            this.radioAll.UseVisualStyleBackColor = true;
            // 
            // numRows
            // 
            this.numRows.Location = new System.Drawing.Point(215, 29);
            this.numRows.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numRows.Name = "numRows";
            this.numRows.Size = new System.Drawing.Size(56, 21);
            this.numRows.TabIndex = 22;
            this.numRows.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(41, 31);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(29, 12);
            this.label9.TabIndex = 21;
            this.label9.Text = "列数";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(168, 31);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(41, 12);
            this.label8.TabIndex = 20;
            this.label8.Text = "头行数";
            // 
            // numCols
            // 
            this.numCols.Location = new System.Drawing.Point(76, 29);
            this.numCols.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numCols.Name = "numCols";
            this.numCols.Size = new System.Drawing.Size(56, 21);
            this.numCols.TabIndex = 19;
            this.numCols.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // groupBox6
            // 
            this.groupBox6.Location = new System.Drawing.Point(8, 21);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(400, 2);
            this.groupBox6.TabIndex = 18;
            this.groupBox6.TabStop = false;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 6);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(35, 12);
            this.label7.TabIndex = 17;
            this.label7.Text = "大小:";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.radHeadAndTail);
            this.groupBox5.Controls.Add(this.radOnlyMid);
            this.groupBox5.Controls.Add(this.radHeadAndMid);
            this.groupBox5.Location = new System.Drawing.Point(8, 109);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(400, 43);
            this.groupBox5.TabIndex = 16;
            this.groupBox5.TabStop = false;
            this.groupBox5.Visible = false;
            // 
            // radHeadAndTail
            // 
            this.radHeadAndTail.AutoSize = true;
            this.radHeadAndTail.Checked = true;
            this.radHeadAndTail.Location = new System.Drawing.Point(6, 20);
            this.radHeadAndTail.Name = "radHeadAndTail";
            this.radHeadAndTail.Size = new System.Drawing.Size(71, 16);
            this.radHeadAndTail.TabIndex = 13;
            this.radHeadAndTail.TabStop = true;
            this.radHeadAndTail.Text = "整个表格";
            this.radHeadAndTail.UseVisualStyleBackColor = true;
            this.radHeadAndTail.CheckedChanged += new System.EventHandler(this.radHeadAndTail_CheckedChanged);
            // 
            // radOnlyMid
            // 
            this.radOnlyMid.AutoSize = true;
            this.radOnlyMid.Location = new System.Drawing.Point(289, 20);
            this.radOnlyMid.Name = "radOnlyMid";
            this.radOnlyMid.Size = new System.Drawing.Size(95, 16);
            this.radOnlyMid.TabIndex = 15;
            this.radOnlyMid.Text = "仅中间循环体";
            this.radOnlyMid.UseVisualStyleBackColor = true;
            this.radOnlyMid.CheckedChanged += new System.EventHandler(this.radOnlyMid_CheckedChanged);
            // 
            // radHeadAndMid
            // 
            this.radHeadAndMid.AutoSize = true;
            this.radHeadAndMid.Location = new System.Drawing.Point(125, 20);
            this.radHeadAndMid.Name = "radHeadAndMid";
            this.radHeadAndMid.Size = new System.Drawing.Size(131, 16);
            this.radHeadAndMid.TabIndex = 14;
            this.radHeadAndMid.Text = "表格头与中间循环体";
            this.radHeadAndMid.UseVisualStyleBackColor = true;
            this.radHeadAndMid.CheckedChanged += new System.EventHandler(this.radHeadAndMid_CheckedChanged);
            // 
            // groupBox4
            // 
            this.groupBox4.Location = new System.Drawing.Point(10, 108);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(400, 2);
            this.groupBox4.TabIndex = 8;
            this.groupBox4.TabStop = false;
            this.groupBox4.Visible = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 93);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(35, 12);
            this.label6.TabIndex = 9;
            this.label6.Text = "布局:";
            this.label6.Visible = false;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(346, 246);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(66, 21);
            this.btnCancel.TabIndex = 30;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnConfirm
            // 
            this.btnConfirm.Location = new System.Drawing.Point(274, 246);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(66, 21);
            this.btnConfirm.TabIndex = 29;
            this.btnConfirm.Text = "确认";
            this.btnConfirm.UseVisualStyleBackColor = true;
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // FormTableInsert
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(426, 269);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FormTableInsert";
            this.Text = "插入表格";
            this.Load += new System.EventHandler(this.FormTableInsert_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numBorder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCellspacing)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCellpadding)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UpDownCols)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UpDownRows)).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpAddRow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpFix)).EndInit();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numRows)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCols)).EndInit();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.ResumeLayout(false);

        }
		#endregion
	}
}

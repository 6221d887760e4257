/*
 * Turns a stored electronic-form definition into runtime HTML. The numeric overload reads the
 * definition HTML, the title and a serialized FormExtHost from the server. It hands them to the
 * string overload, which parses the HTML into an MSHTML document and walks every control binding
 * in the host. For each bound control it writes schema attributes, fills auto-increment prompts
 * and makes sure selects have a blank option. In tables marked as fixed-row or add-rows, it copies
 * the bound cell down the rows under suffixed ids, using the FormTable and isAddRow fields as
 * per-table state between calls. Last, it rewires table mouse-down markers, serializes the
 * document and appends a configured menu DIV when the document has no "menu100" element.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using mshtml;
using norviNia.EForm.Comm;
namespace norviNia.EForm.Designer.ControlAttribute
{
	public class GetInitialForm
	{
		/// <summary>
		/// Filled by SetFixationRowControl from GetFormTable.GetTable when it is called with
		/// IsSameTable true for the first bound cell of a fixed-row table. Later calls for the same
		/// table reuse it, and SetElementHtml reads its column "A0" by row index, so it must have a
		/// row for every table row being filled.
		/// </summary>
		private DataTable FormTable;
		private string[] strGetTdAttribute;
		private int nFatherControlAttributeOfTd;
		/// <summary>
		/// Per-table guard for SetAddRow. GetInitialFormData sets it false when it meets a new
		/// add-rows table id, and SetAddRow sets it true after AddTR, so the extra rows are
		/// inserted once even when several bound controls sit in that table.
		/// </summary>
		private bool isAddRow;
		private string strFatherControlAttributeOfTd = "";

		public GetInitialForm()
		{	
			
		}
		//初始化表单
		public string GetInitialFormData(Int64 FormOID)
		{
			string strRet = null;
			// Negative ids return null without calling the server; zero is passed on.
			if(FormOID<0)
				return strRet;
			
			try
			{
				//获取表单定义数据
				if(FormOID < 0) return strRet;
				// Only row 0 of the returned table is read: DEFINITION holds the HTML, DATAOBJECT
				// the serialized extension host bytes and NAME the document title.
				DataTable objFormTable = MainForm.IServer.GetFormFields(FormOID.ToString());
				if(objFormTable != null && objFormTable.Rows.Count >0)
				{  
					string strHtmlCode = string.Empty;
					// This empty host is what gets passed on when DATAOBJECT is blank, so the
					// string overload still receives a non-null host.
					norviNia.EForm.Comm.FormExtHost objFormExtHost = new norviNia.EForm.Comm.FormExtHost();
					if(objFormTable.Rows[0]["DEFINITION"].ToString() != string.Empty)
					{
						strHtmlCode = objFormTable.Rows[0]["DEFINITION"].ToString();
					}
					if(objFormTable.Rows[0]["DATAOBJECT"].ToString() != string.Empty)
					{
						// The column value is cast straight to byte[]; the whole stream length is
						// read into _rcvBuf before Deserialize replaces the default host.
						MemoryStream mStr = new MemoryStream((byte[])objFormTable.Rows[0]["DATAOBJECT"]);
						string strXml=null;
						byte[] _rcvBuf= new byte[mStr.Length];
						mStr.Read(_rcvBuf,0,(int)mStr.Length);
						objFormExtHost = objFormExtHost.Deserialize(_rcvBuf,out strXml);
						mStr.Close();
					}
					
					// When DEFINITION is empty, strHtmlCode stays empty and the string overload
					// returns null.
					strRet = this.GetInitialFormData(strHtmlCode,objFormTable.Rows[0]["NAME"].ToString(),objFormExtHost);
				}
			}
			catch(Exception e)
			{
				// Any failure here, including from the server or from deserialization, surfaces as
				// a new Exception carrying only the original message after the prefix.
				throw new Exception("初始化调用失败：" + e.Message);
				
			}
			return strRet;			
		}

		//初始化表单
		public string GetInitialFormData(string _htmlcode,string title,norviNia.EForm.Comm.FormExtHost _exthost)
		{
			// Non-print entry point; forwards with forPrintPreview set to false.
			return GetInitialFormData(_htmlcode,title,_exthost,false);//打印默认为false
		}
		
		/// <summary>
		/// Parses the HTML in design mode and applies each binding of _exthost in list order. A
		/// schema table is fetched only when an item's TableName differs from the previous one.
		/// Returns the serialized document, or null when the host is null or the HTML is empty.
		/// </summary>
		public string GetInitialFormData(string _htmlcode,string title,norviNia.EForm.Comm.FormExtHost _exthost,bool forPrintPreview)
		{
			string strRet = null;
			if(_exthost != null  && _htmlcode != string.Empty)
			{ 
				DataTable FormTable = null;
				IHTMLElement Element = null;
				String TableName = String.Empty;
				IHTMLTable table = null;
				String TabId = String.Empty;
				IHTMLElement tableElement = null;
				TableEditor editor = new TableEditor();
				
				// Writing the HTML into a new design-mode document builds the DOM that every
				// helper below navigates through doc.all.
				IHTMLDocument2 doc = new HTMLDocumentClass();
				doc.designMode = "On";
				doc.write(new object[] {_htmlcode});
				if(doc != null)
				{
					#region 编辑表单
					if(!string.IsNullOrEmpty(title))
						doc.title = title;
					// Each item ties an HTML control id to a table and a field. Items whose
					// FieldName is null are skipped entirely, and so are items whose control id is
					// not found in the document.
					foreach(norviNia.EForm.Comm.CtrlDataSourceItem item in _exthost.CtrlDataSourceList.CtrlDbSourceList)
					{ 
                         if (item.FieldName != null)
                         {
							Element = (IHTMLElement)doc.all.item(item.HtmlControlID,0);  
							if(Element != null)
							{ 
								if(item.TableName != null)
								{
									// The schema table is cached by the last table name.
									// Consecutive items for one table reuse it, while alternating
									// tables fetch it again. If no item has named a table yet,
									// FormTable is still null and SetControlAttribute returns
									// without writing anything.
									if(  TableName != item.TableName )
									{
										FormTable = editor.GetSchemaTable(item.TableName.Trim());
										TableName = item.TableName;
									}
								}	
								this.SetControlAttribute(Element,item,FormTable);
								// FieldName is already known to be non-null here, so this branch
								// is taken only for blank or whitespace names, which get an empty
								// tbcolname.
								if(item.FieldName == null || item.FieldName.Trim() == "") 
                                {
                                    Element.setAttribute("tbcolname", "", 0);
                                }
								else 
                                {
                                    Element.setAttribute("tbcolname", item.FieldName, 0);
                                }
                          
								// Only text inputs are checked for the IncreaseSelf marker; the
								// cast is reached only after the tag test confirms an input.
								if(Element.tagName.ToLower() == "input" && ((IHTMLInputElement)Element).type.ToUpper() == "TEXT")
								{
                                    this.SetIncreaseControl(Element, item);
								}
                                if(Element.tagName.ToLower() == "select")
								{
									IHTMLSelectElement objSelect = (IHTMLSelectElement)Element;
									// The current selection is saved, then value is set to empty
									// as a probe. When the list has no options, or the probe
									// leaves value null, a blank option is inserted at index 0.
									// The saved selection is put back either way.
									string strSelectValue = objSelect.value;
									objSelect.value = "";
									if(objSelect.length == 0 || objSelect.value == null)
									{
										IHTMLOptionElement option = null;
										option = (
                                            IHTMLOptionElement)doc.createElement("OPTION");
										option.text = "";
										option.value = "";
										objSelect.add((IHTMLElement)option,0);									
									} 
									objSelect.value = strSelectValue != null?strSelectValue:"";	
								}
                                // The table is found only when the control is a direct child of a
                                // td, so that its fourth ancestor (td, tr, tbody, table) is the
                                // table.
                                table = this.FromTdElementGetTable(item.HtmlControlID, doc);
                                if (table != null)
                                {
                                    // IsFixationRow gives 1 for IniPro "fixationrow", otherwise
                                    // the AddRows count, and -1 when neither attribute is set. A
                                    // count of 2 or less, other than exactly 1, matches neither
                                    // branch, so nothing is replicated.
                                    int IsFixRow = this.IsFixationRow(table);
                                    if (IsFixRow == 1)
                                    {
                                        tableElement = (IHTMLElement)table;
                                        if (tableElement != null)
                                        {
                                            //是否有表头
                                            int HeadNumber = this.GetTableHeadNumber(table);
                                            //当前的行
                                            int rowIndex = FromTdElementGetRowIdx(item.HtmlControlID, doc);
                                            //排除表头
                                            if (rowIndex >= HeadNumber &&
                                                (item.DataSourceType == CtrlDataSourceType.Text ||
                                                item.DataSourceType == CtrlDataSourceType.DateText || item.DataSourceType == CtrlDataSourceType.NumText))
                                            {
                                                // The first control seen in a table (by id) passes
                                                // IsSameTable true so that FormTable is loaded;
                                                // later controls of that table reuse it. TabId holds
                                                // only the last table id, so returning to an earlier
                                                // table loads FormTable again.
                                                if (tableElement.id != TabId)
                                                {
                                                    TabId = tableElement.id.Trim();
                                                    SetFixationRowControl(item.HtmlControlID, table, doc, true);
                                                }
                                                else
                                                {
                                                    SetFixationRowControl(item.HtmlControlID, table, doc, false);
                                                }
                                            }
                                        }
                                    }
                                    else if (IsFixRow > 2)
                                    {
                                        tableElement = (IHTMLElement)table;
                                        if (tableElement != null)
                                        {
                                            //是否有表头
                                            int HeadNumber = this.GetTableHeadNumber(table);
                                            //当前的行
                                            int rowIndex = FromTdElementGetRowIdx(item.HtmlControlID, doc);
                                            //排除表头
                                            if (rowIndex >= HeadNumber)
                                            {
                                                if (item.DataSourceType == CtrlDataSourceType.Text ||
                                                    item.DataSourceType == CtrlDataSourceType.DateText || item.DataSourceType == CtrlDataSourceType.NumText)
                                                {
                                                    if (tableElement.id != TabId)
                                                    {
                                                        TabId = tableElement.id.Trim();
                                                        // Resetting the flag makes this first SetAddRow call
                                                        // for the table insert the extra rows. Later
                                                        // controls of the same table only copy their cell
                                                        // into rows that already exist.
                                                        isAddRow = false;
                                                        this.SetAddRow(item.HtmlControlID, table, doc, IsFixRow);
                                                    }
                                                    else
                                                    {
                                                        this.SetAddRow(item.HtmlControlID, table, doc, IsFixRow);
                                                    }
                                                }
                                            }
                                        }
                                    }									
								}								                               
							} 
						}
					}
					// Runs once after all bindings and scans every table in the document; the
					// Element passed in is reassigned inside the method, so the caller's variable
					// is unchanged.
					this.SetFromSystemDay(Element,doc);
					HtmlEditor.resetImgsUrl (doc);
					// Serialization removes body contentEditable and wraps the html element's
					// content in Html tags.
					strRet= this.GetHtmlCode(doc);
					if (strRet != string.Empty)
					{
						// The menu is added only when no element with id or name "menu100" exists.
						// The DivMenu setting is a format string whose {0} receives '<' and {1}
						// receives "></DIV>", and the result is appended after the closing Html
						// tag.
						if (doc.all.item("menu100", 0) == null)
						{
							string strMenuHtml= norviNia.EForm.Comm.Common.Config(GetType()).AppSettings.Settings["DivMenu"].Value.ToString();
							strMenuHtml = string.Format(strMenuHtml.Trim(), '<', "></DIV>");
							strRet = strRet + strMenuHtml;
						}
					}
					#endregion	
				}
			}
			return strRet;
		}
		
		#region 排版方向
		/// <summary>
		/// 排版方向 (顺序从左至右)
		/// </summary>
		/// <param name="table">父表</param>
		/// <returns>1：表示横向</returns>
		private int GetTableHeadNumber(IHTMLTable table)
		{
			// Defaults to 1 when there is no table or no Head attribute; a non-numeric Head makes
			// int.Parse throw a FormatException.
			int nHeadNumber =1;
			if(table == null)
				return nHeadNumber;
			IHTMLElement tablele = (IHTMLElement)table;	//排版方向
			if(tablele.getAttribute("Head",0)!=null && tablele.getAttribute("Head",0).ToString()!=string.Empty)
			{
				nHeadNumber = int.Parse(((IHTMLElement)table).getAttribute("Head",0).ToString());
			}
			return nHeadNumber;
		}
		#endregion

		#region SetControlAttribute设置Html控件的属性
		/// <summary>
		/// Finds the schema row whose "BASETABLENAME.COLUMNNAME" equals FieldName, compared in
		/// upper case, and writes DATATYPE, ISNULL and, where they apply, FIELDWIDTH and FIELDPRE
		/// onto the control. For example, field "orders.amount" matches a row with BaseTableName
		/// "Orders" and Columnname "Amount".
		/// </summary>
		private void SetControlAttribute(IHTMLElement Element,norviNia.EForm.Comm.CtrlDataSourceItem item,DataTable dt)
		{
			if(Element == null || item == null || dt ==null)return;
			try
			{
				//设置数据类型
				String strType = "  ";//这是几个空格！！！用于设置类型改变
				// ISNULL defaults to "1" when the schema row has a blank AllowDBNull.
				String strNull = "1";
				String strWidth = "";
				String strSlen = "-1";
                // Matching starts at schema row 2, so rows 0 and 1 are never compared with the
                // field.
                for (int i = 2; i <= dt.Rows.Count - 1; i++)
                {
                    if ((dt.Rows[i]["BaseTableName"].ToString().ToUpper() + "." + dt.Rows[i]["Columnname"].ToString().ToUpper() == item.FieldName.ToUpper()) )
                    {
                        if (dt.Rows[i]["DataType"].ToString() != null && dt.Rows[i]["DataType"].ToString().Trim() != string.Empty)
                        {
                            strType = dt.Rows[i]["DataType"].ToString().Trim();
                            // All six CLR numeric types map to "number", String maps to "varchar2"
                            // and DateTime maps to "date". Any other type keeps its CLR name, for
                            // example "System.Boolean".
                            switch (strType)
                            {
                                case "System.Decimal":
                                    strType = "number";
                                    break;
                                case "System.Double":
                                    strType = "number";
                                    break;
                                case "System.Single":
                                    strType = "number";
                                    break;
                                case "System.Int32":
                                    strType = "number";
                                    break;
                                case "System.Int16":
                                    strType = "number";
                                    break;
                                case "System.Int64":
                                    strType = "number";
                                    break;
                                case "System.String":
                                    strType = "varchar2";
                                    break;
                                case "System.DateTime":
                                    strType = "date";
                                    break;
                                default://字符类型
                                    break;
                            }
                        }
                        Element.setAttribute("DATATYPE", strType, 0);
                        //是否允许空 
                        if (dt.Rows[i]["AllowDBNull"].ToString() != null && dt.Rows[i]["AllowDBNull"].ToString().Trim() != string.Empty)
                        {
                            strNull = dt.Rows[i]["AllowDBNull"].ToString().Trim().ToLower();
                            // "true" and "false" become "1" and "0"; any other text is kept in
                            // lower case.
                            if (strNull.ToLower() == "true") strNull = "1";
                            else if (strNull.ToLower() == "false") strNull = "0";
                        }
                        Element.setAttribute("ISNULL", strNull, 0);
                        // Only non-long string columns take ColumnSize as their width, while
                        // numeric columns take NumericPrecision. A decimal column of precision 10
                        // and scale 2 gets FIELDWIDTH "10" and FIELDPRE "2".
                        if (dt.Rows[i]["DataType"].ToString().Trim() == "System.String" && dt.Rows[i]["IsLong"].ToString().ToLower() == "false")
                        {
                            strWidth = dt.Rows[i]["ColumnSize"].ToString();
                            Element.setAttribute("FIELDWIDTH", strWidth, 0);
                        }
                        
                        if (dt.Rows[i]["DataType"].ToString().Trim() == "System.Decimal" ||
                            dt.Rows[i]["DataType"].ToString().Trim() == "System.Single" ||
                            dt.Rows[i]["DataType"].ToString().Trim() == "System.Double" ||
                            dt.Rows[i]["DataType"].ToString().Trim() == "System.Int32" ||
                            dt.Rows[i]["DataType"].ToString().Trim() == "System.Int64" ||
                            dt.Rows[i]["DataType"].ToString().Trim() == "System.Int16")
                        {
                            strWidth = dt.Rows[i]["NumericPrecision"].ToString();
                            Element.setAttribute("FIELDWIDTH", strWidth, 0);
                        }

                        if (dt.Rows[i]["DataType"].ToString() == "System.Decimal" ||
                            dt.Rows[i]["DataType"].ToString().Trim() == "System.Single" ||
                            dt.Rows[i]["DataType"].ToString().Trim() == "System.Double" ||
                            dt.Rows[i]["DataType"].ToString().Trim() == "System.Int32" ||
                            dt.Rows[i]["DataType"].ToString().Trim() == "System.Int64" ||
                            dt.Rows[i]["DataType"].ToString().Trim() == "System.Int16")
                        {
                            strSlen = dt.Rows[i]["NumericScale"].ToString();
                            Element.setAttribute("FIELDPRE", strSlen, 0);
                        }
                        // Only the first matching schema row is applied.
                        break;
                    }
                }
            }
            catch(Exception e)
			{
				throw e;
			}
		}
		#endregion

		#region 设置自增长控件
		/// <summary>
		/// A text input carrying IncreaseSelf "true" (case and spaces ignored) gets the server's
		/// current number for the field. It is written into value with a prompt prefix and into Alt
		/// as a hint, so the user must edit the number before use.
		/// </summary>
		private void SetIncreaseControl(IHTMLElement Element, norviNia.EForm.Comm.CtrlDataSourceItem item)
		{ 
			if(Element != null && item != null)
			{
				string strVal = string.Empty;
				object objSelf = Element.getAttribute("IncreaseSelf",0);
				if(objSelf != null && objSelf != DBNull.Value && objSelf.ToString().ToLower().Trim() == "true" && item.FieldName != string.Empty && item.TableName != string.Empty)
				{
					strVal = this.GetIncreaseSelfNumber(item.FieldName,item.TableName);
					Element.setAttribute("Value","请修改：" + strVal, 0);
				    Element.setAttribute("Alt","当前数据库该字段的最大值为" + strVal + "请用户自行修改（编号加1）", 0);	
				}
			}
		}
		#endregion
		
		/// <summary>
		/// 增加编号
		/// </summary>
		private string GetIncreaseSelfNumber(string strDataColumn,string strTableName)
		{
			string strReturn = string.Empty;
			// Empty column or table names return an empty string without a server call.
			if(strDataColumn == string.Empty || strTableName == string.Empty) return strReturn;
			try
			{
                strReturn = MainForm.IServer.GetIncreaseSelfNumber(strDataColumn, strTableName);
			}
			catch(Exception e)
			{				
				throw e;
			}
			return strReturn;
		}
		
		#region 取表对象
		////从控件中获取表对象
		public IHTMLTable FromTdElementGetTable(string ControlID, IHTMLDocument2 doc)
		{
			IHTMLTable tableelement = null;
			// Public helper; it returns null when the id is not found or the fourth ancestor is
			// not a table element.
			IHTMLElement element = (IHTMLElement)doc.all.item(ControlID, 0); 
			if(element != null)
			{
				IHTMLElement parent = element.parentElement.parentElement.parentElement.parentElement;	
				if(parent != null)
				{
				    if(parent.tagName.ToLower() =="table")
				    {
				        tableelement = (IHTMLTable)parent;
				        return tableelement;
				    }
				}
			}
			return tableelement;
		}
		#endregion

		#region 是否是固定行
		/// <summary>
		/// Returns 1 for IniPro "fixationrow", otherwise the parsed AddRows value, and -1 when
		/// neither is present. A non-numeric AddRows makes int.Parse throw.
		/// </summary>
		private int IsFixationRow(IHTMLTable table)
		{
			int nIsFixRow = -1; 
			if(table != null)
			{
				IHTMLElement ele = (IHTMLElement)table;
				if(ele != null)
				{
					object objIniPro =  ele.getAttribute("IniPro", 0);
					if(objIniPro != null && objIniPro != DBNull.Value)
					{
						string strIniPro = objIniPro.ToString();
						if(strIniPro.ToLower().Trim() =="fixationrow")
						{
							nIsFixRow = 1;
					    }
				    }
					if(nIsFixRow == -1)
					{
						//strIniPro 改变为 AddRows
						objIniPro =  ele.getAttribute("AddRows", 0);
						if(objIniPro != null && objIniPro != DBNull.Value)
						{
							string strAddRows = objIniPro.ToString();
							if(strAddRows != string.Empty)
							{
								nIsFixRow = int.Parse (strAddRows);
							}
						}						
					}
				}               
			}
			return nIsFixRow;
		}
		#endregion

		#region 固定行的控件设置
		/// <summary>
		/// 设定固定行
		/// </summary>
		private void SetFixationRowControl(string ControlID, IHTMLTable table,IHTMLDocument2 doc,bool IsSameTable)
		{   
			if(table != null)
			{ 
				int nCellIdx = FromTdElementGetCellIdx(ControlID,doc);
				int rowIndex = FromTdElementGetRowIdx(ControlID,doc);
				bool IsTail = false;
				int tailRows = 1;
				// With a Tail attribute, that many bottom rows are left untouched; without it,
				// copying runs to the last row.
				if(((IHTMLElement)(table)).getAttribute("Tail",0)!=null && ((IHTMLElement)(table)).getAttribute("Tail",0).ToString() != string.Empty)//排版方向
				{
					IsTail = true;
					tailRows = int.Parse(((IHTMLElement)(table)).getAttribute("Tail",0).ToString());
				}
				// The Tail attribute is parsed before this check, so an unparsable Tail throws
				// even when the control is not in a table cell.
				if (nCellIdx <0 || rowIndex < 0) return;
				string strSourceHtml = string.Empty; 
				string strReplacedHtml = string.Empty;
				string strNewControlID = string.Empty;
				IHTMLTableRow tr = null;
				IHTMLTableCell td = null;
				IHTMLElement ele = null;
				int j = 0;
				for(int i = 0; i < table.rows.length; i ++)
				{ 
					if(i == rowIndex)
					{
						strSourceHtml = this.GetElementHtml(table,i,nCellIdx);
						if(IsSameTable)
						{
							tr = (IHTMLTableRow)table.rows.item(i,i);
							if(tr != null)
							{
								td = (IHTMLTableCell)tr.cells.item(nCellIdx,nCellIdx);
								if(td != null)
								{
									ele = (IHTMLElement)td;
									if(ele != null)
									{
										// The table built from the source cell is kept in the
										// FormTable field so that later calls with IsSameTable
										// false can pass it to SetElementHtml.
										GetFormTable gft = new GetFormTable();
										this.FormTable = gft.GetTable(ele,0);            
									}
								}
							}                            
						}
					}
					else if(i > rowIndex && !IsTail)
					{
						j = j + 1;
						strNewControlID = ControlID + "_" + j.ToString();
						// Replace is a plain text substitution over the whole cell HTML, so every
						// occurrence of the id string is renamed, including one inside a longer id
						// or inside an expression.
						strReplacedHtml = strSourceHtml.Replace(ControlID,strNewControlID);//字符串替换
						this.SetElementHtml(table,i,nCellIdx,strReplacedHtml,doc,strNewControlID,this.FormTable);
					}
					else if(i > rowIndex)
					{
						if(IsTail == true)
						{ 
							// With Tail 2 in a six-row table, the method returns when i reaches 4,
							// leaving rows 4 and 5 as they are.
							if(i == table.rows.length - tailRows)	return;
								j = j + 1;
								strNewControlID = ControlID + "_" + j.ToString();
								strReplacedHtml = strSourceHtml.Replace(ControlID,strNewControlID);//字符串替换
								this.SetElementHtml(table,i,nCellIdx,strReplacedHtml,doc,strNewControlID,this.FormTable);
						}
					}					
				}
			}
		}
		#endregion
		
		#region FromTdElementGetCellIdx
		////从控件中获列索引
		private int FromTdElementGetCellIdx(string ControlID,IHTMLDocument2 doc)
		{
			// Returns -1 unless the control's immediate parent is a td.
			int cellIndex = -1; 
			IHTMLElement element = (IHTMLElement)doc.all.item(ControlID, 0); 
			if(element != null)
			{
				IHTMLElement parent = element.parentElement;	
				if(parent != null)
				{
				    if(parent.tagName.ToLower() =="td")
				    {
				        IHTMLTableCell tableCellElement = (IHTMLTableCell)parent;
				        if(tableCellElement != null)
				        {
				            cellIndex = tableCellElement.cellIndex;
				        }
				    }
				}
			}
			return cellIndex;
		}
		#endregion

		#region FromTdElementGetRowIdx
		////从控件中获行索引
		private int FromTdElementGetRowIdx(string ControlID,IHTMLDocument2 doc)
		{
			// Returns -1 unless the control's grandparent is a tr, meaning the control sits
			// directly in a cell.
			int nRowIdx = -1; 
			IHTMLTableRow r = null;
			IHTMLElement element = (IHTMLElement)doc.all.item(ControlID, 0); 
			if(element != null)
			{
				IHTMLElement parent = element.parentElement.parentElement;
				if(parent != null)
				{
				    if(parent.tagName.ToLower() =="tr")
				    { 
					    r = (IHTMLTableRow)parent;
						if(r != null)
						{
							nRowIdx = r.rowIndex;
						}
				    }
				}
			}
			return nRowIdx;
		}
		#endregion
        
		#region TdGetHtml取Td对象的Html
        ////获取Td对象的Html
		private string GetElementHtml(IHTMLTable table,int i,int nCellIdx)
		{
			IHTMLTableRow tr = null;
			IHTMLTableCell td = null;
			IHTMLElement ele = null;
			string html = string.Empty;

			tr = (IHTMLTableRow)table.rows.item(i,i);
			if(tr != null)
			{
				td = (IHTMLTableCell)tr.cells.item(nCellIdx,nCellIdx);
				if(td != null)
				{
					ele = (IHTMLElement)td;
					if(ele != null)
					{		
						html = ele.innerHTML;						
					}
				}
			}
			return html;
		}
		#endregion

		#region 设置Td对象的html 和 控件的id ,会从表中取数据
        ////设置Td对象的html
		private void SetElementHtml(IHTMLTable table,int i,int nCellIdx,string ReplacedHtml,IHTMLDocument2 doc ,string NewControlID,DataTable dt)
		{   
			if(dt ==null || table == null)return ;
			IHTMLTableRow tr = null;
			IHTMLTableCell td =null;
			IHTMLElement ele = null;
			string strCtrlID = string.Empty; 
			string SourceCtrlID =string.Empty;
			
			#region 替换
			tr = (IHTMLTableRow)table.rows.item(i,i);
			if(tr != null)
			{   
			    // dt must have a row for index i; the row index of the HTML table is used directly
			    // as the DataTable row index.
			    string A0 = dt.Rows[i]["A0"].ToString();
				if(A0 == "0")	nCellIdx = nCellIdx - 1;
				td = (IHTMLTableCell)tr.cells.item(nCellIdx,nCellIdx);
				if(td != null)
				{
					ele = (IHTMLElement)td;
					if(ele != null)
					{						
						if(ele.innerHTML != null)
						{ 
							int n = ele.innerHTML.ToLower().IndexOf("id=");
							// A position of 0 counts as not found, so a cell whose HTML begins
							// with "id=" goes to the replacement branch.
							if(n > 0)
							{	
								int c = ele.innerHTML.ToLower().IndexOf("id=\"");
							    if(c > 0)//id="..." 是两个字符
							    {
									// The existing id is taken as the 11 characters after the
									// opening quote, or after "id=" when there is no quote, in
									// lower case. At least 11 characters must follow the marker,
									// or Substring throws.
									strCtrlID = ele.innerHTML.ToLower().Substring(c+4,11);	
							    }
							    else//id= 三个字符
							    {
									strCtrlID = ele.innerHTML.ToLower().Substring(n+3,11);
							    }
                                
								if(strCtrlID != string.Empty) 
								{
									IHTMLElement sourceEle =this.GetElement(doc,strCtrlID);
									if(sourceEle != null)
									{ 
										sourceEle.setAttribute("id",NewControlID,0);
										sourceEle.setAttribute("name",NewControlID,0) ;
									}
								}
							}else
							{
								this.RepCtrlAndValue(ele,NewControlID,ReplacedHtml);
							}
						} else {
							this.RepCtrlAndValue(ele,NewControlID,ReplacedHtml);
						}
					}
				}
			}
			#endregion
		}
		#endregion

		#region 替换控件ID,替换控件默认值 ，替换表达式  
		/// <summary>
		/// 替换控件ID,替换控件默认值 ，替换表达式  
		/// </summary>
		private void RepCtrlAndValue(IHTMLElement ele,string ControlID,string ReplacedHtml)
		{
			// Overwrites the cell HTML when ReplacedHtml is non-empty, then looks for the direct
			// child with the new id. An input other than a checkbox has its value cleared. Inputs
			// and textareas get Expression set to a single space, and a textarea's content is
			// emptied. Deeper descendants are not examined.
			if(ele == null || ControlID == string.Empty) return;
			if(ReplacedHtml != string.Empty)
			{
				ele.innerHTML = ReplacedHtml;
			}
			IHTMLElementCollection eles;
			IHTMLElement ie;
			eles = (IHTMLElementCollection)ele.children;
			for(int i = 0; i < eles.length; i ++)
			{ 
				ie = (IHTMLElement)eles.item(i,0);
				if(ie != null)
				{
					if(ie.id == ControlID)
					{
						if(ie.tagName.ToLower() == "input")
						{ 
							if(((IHTMLInputElement)ie).type.ToUpper() !="CHECKBOX")
							{
								ie.setAttribute("value","",0);//清除会写的值
							}
							ie.setAttribute("Expression",@" ",0);
						}
						else if(ie.tagName.ToLower() == "textarea")
						{
							ie.innerHTML = "";
							ie.setAttribute("Expression",@" ",0);
							return;			
						}
						break;
					}
				}
			}
		}
		#endregion

		#region 根据ControlID取IHTMLDocument2中的控件对象
		/// <summary>
		/// Returns null for a null document or an empty id.
		/// </summary>
		private IHTMLElement GetElement(IHTMLDocument2 doc, string ControlID)
		{
			IHTMLElement element = null;
			if(doc != null && ControlID != string.Empty)
			{
			    element = (IHTMLElement)doc.all.item(ControlID,0);
			}
			return element;
		}
		#endregion
      
		#region SetAddRow
		/// <summary>
		/// On the table's first call, AddRowCount rows are inserted through AddTR, then the bound
		/// cell's HTML is copied into the column, with rows renamed ControlID_1, ControlID_2 and so
		/// on. For example, with Head 1 and Tail 1, a control in row 1 of a table that has five
		/// rows after insertion fills rows 2 and 3, and the loop returns at row 4.
		/// </summary>
		private void SetAddRow(string ControlID,IHTMLTable table,IHTMLDocument2 doc,int AddRowCount)
		{	
			if(table != null)
			{  
				int nCellIdx = FromTdElementGetCellIdx(ControlID,doc);
				int rowIndex = FromTdElementGetRowIdx(ControlID,doc);					
				if(isAddRow == false)
				{ 
					this.AddTR(table,AddRowCount,rowIndex,doc);
					isAddRow = true;
				}  
				// GetTableHeadNumber defaults to 1, so the vertical branch runs only when Head is
				// explicitly 0. AddTR inserts rows only when Head is present, so without Head no
				// rows are added but copying still runs horizontally.
				int nHeadNumber = this.GetTableHeadNumber(table);
				if (nCellIdx <0 || rowIndex < 0) return;
				string strSourceHtml = string.Empty; 
				string strReplacedHtml = string.Empty;
				string strNewControlID = string.Empty;
				int j = 0;
				for(int i = 0; i < table.rows.length; i ++)
				{ 
					if(i == rowIndex)
					{
						strSourceHtml = this.GetElementHtml(table,i,nCellIdx);
						break;
					}
				}
				// Here the tail count defaults to 0, whereas AddTR and SetFixationRowControl
				// default to 1 when Tail is absent.
				int nTailRows=0;
				IHTMLElement tablele = (IHTMLElement)table;	//排版方向
				if(tablele.getAttribute("Tail",0)!=null && tablele.getAttribute("Tail",0).ToString() != "")
				{
					nTailRows = int.Parse(((IHTMLElement)table).getAttribute("Tail",0).ToString());
				}

				if(nHeadNumber >= 1)	//============================ 横向
				{
					for(int i = 0; i < table.rows.length; i ++)
					{
						if(nTailRows >= 1)
						{
							if(i == table.rows.length -nTailRows)
								return;
						}
						if(i > rowIndex)
						{
							j = j + 1;
							strNewControlID = ControlID + "_" + j.ToString();
							strReplacedHtml = strSourceHtml.Replace(ControlID,strNewControlID);//字符串替换
                            this.ReplaceTdHtml(table, i, nCellIdx, strReplacedHtml);
						}
					}
				}
				else//============================
				{
					for(int i = 0; i < table.rows.length; i ++)
					{							
						// In vertical mode every row except row 0 is overwritten, whatever the
						// bound control's row.
						if(i != 0)
						{ 
							if(nTailRows >= 1)
							{
								if(i == table.rows.length -nTailRows)
								{							 
									return;
								}
							}
							j = j + 1;
							strNewControlID = ControlID + "_" + j.ToString();
							strReplacedHtml = strSourceHtml.Replace(ControlID,strNewControlID);//字符串替换
                            this.ReplaceTdHtml(table, i, nCellIdx, strReplacedHtml);
						}
					}
				}
			}
		}
		#endregion

		#region ReplaceTdHtml -for Add Row
		////设置Td对象的html
		private void ReplaceTdHtml(IHTMLTable table, int i, int nCellIdx,string ReplaceHtml )
		{
			IHTMLTableRow tr = null;
			IHTMLTableCell td =null;
			IHTMLElement ele = null;
			tr = (IHTMLTableRow)table.rows.item(i,i);
			if(tr != null)
			{
				td = (IHTMLTableCell)tr.cells.item(nCellIdx,nCellIdx);
				if(td != null)
				{
					ele = (IHTMLElement)td;
					if(ele != null)
					{ 
						ele.innerHTML = ReplaceHtml;
						SetExpressionAttribute(ele);
					}
				}
			}
		}
		#endregion
		
		#region SetExpressionAttribute
		/// <summary>
		/// Sets Expression to a single space on direct input and textarea children only; nested
		/// controls keep theirs.
		/// </summary>
		private void SetExpressionAttribute(IHTMLElement ele)
		{
			IHTMLElementCollection eles;
			IHTMLElement ie;
			if(ele == null) return;
			eles = (IHTMLElementCollection)ele.children;
			for(int i = 0; i < eles.length; i ++)
			{ 
				ie = (IHTMLElement)eles.item(i,0);
				if(ie != null)
				{ 
					if(ie.tagName.ToUpper() == "INPUT" || ie.tagName.ToUpper() == "TEXTAREA")
					{
						ie.setAttribute("Expression",@" ",0);
					}
				}
			}
		}
		#endregion

		#region 增加行
		/// <summary>
		/// 有表头 
		/// </summary>
		private int AddTR(IHTMLTable table, int AddRowCount,int rowIndex ,IHTMLDocument2 doc)
		{			
			int nHeadNumber = 0;
			if(table != null && AddRowCount > 0)
			{
				IHTMLElement tablele = (IHTMLElement)table;	//排版方向
				if(tablele != null && tablele.getAttribute("Head",0)!=null && tablele.getAttribute("Head",0).ToString()!="")
				{
					nHeadNumber = int.Parse(tablele.getAttribute("Head",0).ToString());
					int rowCount = table.rows.length;
					IHTMLTableRow tr = null;
					IHTMLElement ele = null;
					int n = AddRowCount;
					IHTMLTableRow preRow = null;
					int nCellCount = 0;
					if(nHeadNumber >= 1 && n>=0)	//============================ 横向
					{
						for(int i = 0; i < table.rows.length;i ++)
						{
							if(i == 0)
							{
								tr = (IHTMLTableRow)table.rows.item(i,i);
								if(tr == null || n <= 0) break;
								for(int j = 0;j < tr.cells.length;j ++)
								{
									IHTMLTableCell  _td  = null;
									_td = (IHTMLTableCell)tr.cells.item(j,j);
									if(_td != null)
									{
										nCellCount = nCellCount + _td.colSpan;
									}
								}
								break;
							}
						}
						int tailRows =1;
						if(tablele.getAttribute("Tail",0) != null && tablele.getAttribute("Tail",0).ToString() != "")
						{
							tailRows = int.Parse(tablele.getAttribute("Tail",0).ToString());
						}

						for(int _i = 0; _i < n; _i ++)
						{
							if(tailRows >= 1)
							{
								// Inserting at length minus tailRows places the row just above the
								// tail. After insertion, length minus (tailRows + 1) points back
								// at it: five rows with Tail 1 means insert at 4, then there are
								// six rows and the new row is at 4.
								table.insertRow(table.rows.length - tailRows);
								tr = (IHTMLTableRow)table.rows.item(table.rows.length - (tailRows + 1),table.rows.length -(tailRows + 1));
							}
							else
							{
								table.insertRow(table.rows.length);
								tr = (IHTMLTableRow)table.rows.item(table.rows.length - 1,table.rows.length - 1);
							}
							if(_i == 0)
							{
								// The template row is captured once, on the first insertion, from
								// the bound control's row index.
								preRow = (IHTMLTableRow)table.rows.item(rowIndex,rowIndex);
							}
							if(tr != null)
							{ 
								for(int i = 0; i < nCellCount; i ++)
								{
									tr.insertCell(i);
									ele = (IHTMLElement)tr.cells.item(i,i);
									if(ele != null)
									{
										this.GetPreTdHtml2(table,i,ele,preRow);
									}
								}
							}

							// The returned string is not stored; the effect of this call is that
							// body contentEditable is removed.
							this.GetHtmlCode(doc);
						}
					}
					else if(nHeadNumber == 0)	//============================ 纵向
					{
						for(int i = 0; i < table.rows.length;i ++)
						{
							if(i == 0)
							{
								tr = (IHTMLTableRow)table.rows.item(i,i);
								if(tr == null) break;
								// In vertical mode the cell count is row 0's cell count without
								// colSpan, and rows are appended at the very end regardless of
								// Tail.
								nCellCount = tr.cells.length;
								break;
							}
						}
						n = AddRowCount;
						if(n>0)
						{
							for(int _i = 0; _i < n; _i ++)
							{
								table.insertRow(table.rows.length);
								tr = (IHTMLTableRow)table.rows.item(table.rows.length-1,table.rows.length-1);
								if(_i == 0)
								{
									// After the first append, length minus 2 is the table's
									// original last row, which serves as the attribute template
									// for all the new rows.
									preRow = (IHTMLTableRow)table.rows.item(table.rows.length-2,table.rows.length-2);
								}
								for(int i = 0; i < nCellCount; i ++)
								{
									tr.insertCell(i);
									ele = (IHTMLElement)tr.cells.item(i,i);
									if(ele != null)
									{
										this.GetPreTdHtml2(table,i,ele,preRow);
									}
								}
							}
						}
					}
				}
			}
			return nHeadNumber;
		}
		#endregion

		#region 获取table中的属性
		/// <summary>
		/// 复制表格属性
		/// </summary>
		private string GetPreTdHtml2(IHTMLTable table,int CellIndex,IHTMLElement InsertEle,IHTMLTableRow tr)
		{  
			string strRet = string.Empty;
			if(table.rows.length >= 2 && tr != null)
			{				
				string strAttr = string.Empty;
				IHTMLStyle styleElemt = null;
				for(int i = 0;i < tr.cells.length;i ++)
				{
					if(i == CellIndex)
					{	
						if(((IHTMLElement)(tr.cells.item(i,i))) == null) break;
						//排列方向
						if(((IHTMLElement)(tr.cells.item(i,i))).getAttribute("align",i)!=null 
							&& ((IHTMLElement)(tr.cells.item(i,i))).getAttribute("align",i).ToString() != "")
						{
							InsertEle.setAttribute("align",((IHTMLElement)(tr.cells.item(i,i))).getAttribute("align",i).ToString(),0);
						}
						//宽
						if(((IHTMLElement)(tr.cells.item(i,i))).getAttribute("width",i)!=null 
							&& ((IHTMLElement)(tr.cells.item(i,i))).getAttribute("width",i).ToString() != "")
						{
							InsertEle.setAttribute("width",((IHTMLElement)(tr.cells.item(i,i))).getAttribute("width",i).ToString(),i);
						}
						
						//背景
						if(((IHTMLElement)(tr.cells.item(i,i))).getAttribute("background",i)!=null 
							&& ((IHTMLElement)(tr.cells.item(i,i))).getAttribute("background",i).ToString() != "")
						{
							InsertEle.setAttribute("background",((IHTMLElement)(tr.cells.item(i,i))).getAttribute("background",i).ToString(),i);
						}
						//颜色
						if(((IHTMLElement)(tr.cells.item(i,i))).getAttribute("bgColor",i)!=null 
							&& ((IHTMLElement)(tr.cells.item(i,i))).getAttribute("bgColor",i).ToString() != "")
						{
							InsertEle.setAttribute("bgColor",((IHTMLElement)(tr.cells.item(i,i))).getAttribute("bgColor",i).ToString(),i);
						}
						//高
						if(((IHTMLElement)(tr.cells.item(i,i))).getAttribute("height",i)!=null 
							&& ((IHTMLElement)(tr.cells.item(i,i))).getAttribute("height",i).ToString() != "")
						{
							InsertEle.setAttribute("height",((IHTMLElement)(tr.cells.item(i,i))).getAttribute("height",i).ToString(),i);
						}

						if(((IHTMLElement)(tr.cells.item(i,i))).getAttribute("style",i)!=null 
							&& ((IHTMLElement)(tr.cells.item(i,i))).getAttribute("style",i).ToString() != "")
						{
							InsertEle.setAttribute("style",((IHTMLElement)(tr.cells.item(i,i))).getAttribute("style",i).ToString(),i);							
						}
						if(((IHTMLElement)(tr.cells.item(i,i))).getAttribute("borderColor",i)!=null 
							&& ((IHTMLElement)(tr.cells.item(i,i))).getAttribute("borderColor",i).ToString() != "")
						{
							InsertEle.setAttribute("borderColor",((IHTMLElement)(tr.cells.item(i,i))).getAttribute("borderColor",i).ToString(),i);							
						}
						if(((IHTMLElement)(tr.cells.item(i,i))).getAttribute("style",0) != null 
							&& ((IHTMLElement)(tr.cells.item(i,i))).getAttribute("style",0).ToString() != "")
						{
							strAttr = string.Empty;
							styleElemt = null;
							IHTMLStyle itemSt = ((IHTMLElement)(tr.cells.item(i,i))).style;
							if( itemSt.getAttribute("borderLeftWidth",0) != null && itemSt.getAttribute("borderLeftWidth",i).ToString() != string.Empty)
							{
								strAttr = itemSt.getAttribute("borderLeftWidth",i).ToString();
								styleElemt = InsertEle.style;
								styleElemt.setAttribute("borderLeftWidth",strAttr,i);
							}
							if(itemSt.getAttribute("borderLeft",0) != null && itemSt.getAttribute("borderLeft",i).ToString() != string.Empty)
							{
								strAttr = itemSt.getAttribute("borderLeft",i).ToString();
								styleElemt = InsertEle.style;
								styleElemt.setAttribute("borderLeft",strAttr,i);
							}

							if(itemSt.getAttribute("borderTopWidth",0) != null && itemSt.getAttribute("borderTopWidth",i).ToString() != string.Empty)
							{
								strAttr = itemSt.getAttribute("borderTopWidth",i).ToString();
								styleElemt = InsertEle.style;
								styleElemt.setAttribute("borderTopWidth",strAttr,i);
							}

							if(itemSt.getAttribute("borderRightWidth",0) != null && itemSt.getAttribute("borderRightWidth",i).ToString() != string.Empty)
							{
								strAttr = itemSt.getAttribute("borderRightWidth",i).ToString();
								styleElemt = InsertEle.style;
								styleElemt.setAttribute("borderRightWidth",strAttr,i);
							}
							if(itemSt.getAttribute("borderRight",0) != null && itemSt.getAttribute("borderRight",i).ToString() != string.Empty)
							{
								strAttr = itemSt.getAttribute("borderRight",i).ToString();
								styleElemt = InsertEle.style;
								styleElemt.setAttribute("borderRight",strAttr,i);
							}

							if(itemSt.getAttribute("borderBottomWidth",0) != null && itemSt.getAttribute("borderBottomWidth",i).ToString() != string.Empty)
							{
								strAttr = itemSt.getAttribute("borderBottomWidth",i).ToString();
								styleElemt = InsertEle.style;
								styleElemt.setAttribute("borderBottomWidth",strAttr,i);
							}

							if(itemSt.getAttribute("borderBottomWidth",0) != null && itemSt.getAttribute("borderBottomWidth",i).ToString() != string.Empty)
							{
								strAttr = itemSt.getAttribute("borderBottomWidth",i).ToString();
								styleElemt = InsertEle.style;
								styleElemt.setAttribute("borderBottomWidth",strAttr,i);
							}
							if(itemSt.getAttribute("borderRightStyle",0) != null && itemSt.getAttribute("borderRightStyle",i).ToString() != string.Empty) 
							{
								strAttr = itemSt.getAttribute("borderRightStyle",i).ToString();
								styleElemt = InsertEle.style;
								styleElemt.setAttribute("borderRightStyle",strAttr,i);
							}
						} 
						break;
					}
				}
			}
			return strRet;
		}
		#endregion
       
		#region 设置当前系统日期
		/// <summary>
		/// For every TABLE whose "ondown" attribute is exactly "tablecl()", that text becomes the
		/// onmousedown handler and the ondown attribute is removed.
		/// </summary>
		private void SetFromSystemDay(IHTMLElement Element,IHTMLDocument2 doc)
		{
			IHTMLElementCollection tableColl = (IHTMLElementCollection)doc.all.tags("TABLE");
			if(tableColl != null)
			{
				for(int i = 0;i < tableColl.length;i ++)
				{
					Element = (IHTMLElement)tableColl.item(i,0);
					object curDown = Element.getAttribute("ondown",0);
					if(curDown != null && curDown.ToString()== "tablecl()")
					{
						Element.onmousedown = "tablecl()";
						Element.removeAttribute("ondown",0);
					}
				}
			}
		}
		#endregion

		#region 取得完整的HTML文档
		/// <summary>
		/// Removes contentEditable from the body, then returns the html element's inner HTML
		/// wrapped in Html tags, without the doctype or the html element's own attributes. When no
		/// html element is found, the result is "&lt;Html&gt;&lt;/Html&gt;".
		/// </summary>
		public string GetHtmlCode(IHTMLDocument2 doc)
		{
			string strRetSrt = "";			
			try
			{
                doc.body.removeAttribute("contentEditable", 0);
				for(int i = 0; i <= doc.all.length-1; i++)
				{
					IHTMLElement objIHTMLElement = (IHTMLElement) doc.all.item(i, 0);
					if(objIHTMLElement.tagName.ToLower() == "html")
					{
						strRetSrt = objIHTMLElement.innerHTML;
						break;
					}
				}
				strRetSrt = "<Html>" + strRetSrt + "</Html>";
			}
			catch(Exception e)
			{
				throw e;
			}
			return strRetSrt;
		}
		#endregion
		
	}
}

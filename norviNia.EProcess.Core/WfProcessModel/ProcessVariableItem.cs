/*
 * Holds one typed process variable: SetValue parses text into Value according to VarType, and
 * GetValue formats Value back into text that SetValue can read again. Parse or cast failures are
 * rethrown with the variable's ID, type and value in the message.
 */
using System;

namespace norviNia.EProcess.Core.WfProcessModel
{
	[Serializable]
	public class ProcessVariableItem : ProcessItem
	{
		public string ID;
		public object Value;
		public bool DefaultVariable;
		public VariableType VarType = VariableType.String;
		
		public ProcessVariableItem ():base()
		{
			
		}

		/// <summary>
		/// Null or empty text clears Value. Decimal and date text is parsed with the current
		/// culture. Boolean accepts "true" in any case or "1", and "false" or "0"; any other text
		/// leaves Value unchanged.
		/// </summary>
		public void SetValue(string value)
		{
			if (value == null || value == "")
			{
				this.Value = null;
				return;
			}
			try
			{
				switch (this.VarType)
				{
					case VariableType.String:
						this.Value = value;
						break;
					case VariableType.Decimal:
						this.Value = decimal.Parse(value);
						break;
					case VariableType.Date:
						this.Value = DateTime.Parse(value);
						break;
					case VariableType.Boolean:						
						if (value.ToUpper() == "TRUE" || value == "1")
						{
							this.Value = true;
						}

						if (value.ToUpper() == "FALSE" || value == "0")
						{
							this.Value = false;
						}
						
						break;
				}
			}
			catch(System.Exception ex)
			{
				string exMsg = "无法设置变量值:{0}\r\n请检查流程编辑器变量相关设置中类型是否匹配(例如不能将数字值付给日期类型的变量)。\r\n(变量ID={1},变量类型={2},传入值={3})";
				exMsg = string.Format(exMsg, ex.Message, ID, VarType.ToString(),value);
				throw new System.Exception(exMsg);
			}
		}

		/// <summary>
		/// Empty strings come back as null. Dates are formatted by ID: "0009" gives date only,
		/// "0014" gives time only, and other IDs give both. Booleans return "1" or "0", and types
		/// not handled return null.
		/// </summary>
		public string GetValue()
		{
			if (this.Value == null)
				return null;
			try
			{
				switch (VarType)
				{
					case VariableType.String:
						if (this.Value == null)
							return null;
						if (this.Value.ToString() == "")
							return null;
						return this.Value.ToString();
					case VariableType.Decimal:
						return this.Value.ToString();
					case VariableType.Date:
						if (this.ID == "0009")
						{
							return ((DateTime)this.Value).ToString("yyyy-MM-dd");
						}
						if (this.ID == "0014")
						{
							return ((DateTime)this.Value).ToString("HH:mm:ss");
						}
						return ((DateTime)this.Value).ToString("yyyy-MM-dd HH:mm:ss");
					case VariableType.Boolean:						
						if ((bool)this.Value)
						{
							return "1";
						}
						return "0";
				}
			}
			catch(System.Exception ex)
			{
				string exMsg = "无法获取变量值:{0}\r\n请检查流程编辑器变量相关设置中类型是否匹配(变量类型是否曾被修改)。\r\n(变量ID={1},变量类型={2},变量原始值={3})";
				exMsg = string.Format(exMsg, ex.Message, ID, VarType.ToString(), Value);
				throw new System.Exception(exMsg);
			}
			return null;
		}
		#region Serialize Handling
		/// <summary>
		/// Reads the same four keys that GetObjectData writes, after the base data.
		/// </summary>
		protected ProcessVariableItem(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) 
			: base(info, context)
		{
			this.ID = info.GetString("ID");
			this.VarType = (VariableType)info.GetValue("VarType", typeof(VariableType));
			this.Value = info.GetValue("Value", typeof(object));			this.DefaultVariable = (bool)info.GetValue("DefaultVariable", typeof(bool));		}
		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("ID", this.ID);
			info.AddValue("VarType", this.VarType);
			info.AddValue("Value", this.Value);
			info.AddValue("DefaultVariable", this.DefaultVariable);
		}
		#endregion
	}
}

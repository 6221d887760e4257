/*
 * Holds two small data classes. TreeNodeInfo is a plain record of a tree node's name, Oid,
 * department node type and whether its children have been loaded. CsListItem pairs a display name
 * with an arbitrary value.
 */
using System.Xml.XPath;
using System.Xml.Serialization;
using System.Drawing.Drawing2D;
using norviNia.EProcess.Framework;
using norviNia.EProcess.Core.Base;

using System.Windows.Forms;
using norviNia.EProcess.Core.Entities;

using norviNia.EProcess.ServerMeta;



namespace norviNia.EProcess.Core.Common
{
	public class TreeNodeInfo
	{
		public string Name;
		public long Oid=-9223372036854775808;
		public DepartMentNodeType DepType=DepartMentNodeType.DepartMent;
		public bool IsLoadedChild=false;
		public TreeNodeInfo(){}
	}

	public class CsListItem
	{
		private string _name;
		private object _value;

		public CsListItem(string ItemName,object ItemValue)
		{
			_name=ItemName;
			_value=ItemValue;
		}

		/// <summary>
		/// WinForms list and combo controls show items through ToString, so they display Name while
		/// Value stays attached to the item.
		/// </summary>
		public override string ToString()
		{
			return _name;
		}

		#region get-set
		public string Name
		{
			get{ return _name;}
			set{ _name=value;}
		}

		public object Value
		{
			get{ return _value;}
			set{ _value=value;}
		}
		#endregion
	}
}

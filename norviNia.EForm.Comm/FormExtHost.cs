using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace norviNia.EForm.Comm
{
	/// <summary>
	/// 表单的扩展设置，序列化后随表单保存（表单定义的 DATAOBJECT）
	/// </summary>
	[Serializable]
	public class FormExtHost
	{
		/// <summary>
		/// BinaryFormatter stores fields by name, so renaming these private fields would stop saved
		/// forms from loading.
		/// </summary>
		private DomainCollection _domainList = new DomainCollection();
		private CtrlDataSourceCollection _ctrlDataSourceList = new CtrlDataSourceCollection();

		public DomainCollection DomainList
		{
			get { return _domainList; }
		}

		public CtrlDataSourceCollection CtrlDataSourceList
		{
			get { return _ctrlDataSourceList; }
		}

		/// <summary>
		/// 序列化为字节；失败时返回 false，msg 为错误信息，成功时 msg 为空串
		/// </summary>
		public bool Serialize(out byte[] buffer, out string msg)
		{
			buffer = null;
			msg = string.Empty;
			try
			{
				using (MemoryStream stream = new MemoryStream())
				{
					// The whole object graph, domains and data sources included, goes into the
					// buffer.
					new BinaryFormatter().Serialize(stream, this);
					buffer = stream.ToArray();
				}
				return true;
			}
			catch (Exception ex)
			{
				msg = ex.Message;
				return false;
			}
		}

		/// <summary>
		/// 从保存的字节还原；失败时 msg 为错误信息并返回当前对象，成功时 msg 为空串
		/// </summary>
		public FormExtHost Deserialize(byte[] buffer, out string msg)
		{
			msg = string.Empty;
			try
			{
				using (MemoryStream stream = new MemoryStream(buffer))
				{
					// Returns a new object and leaves this one unchanged, so callers must use the
					// return value.
					return (FormExtHost)new BinaryFormatter().Deserialize(stream);
				}
			}
			catch (Exception ex)
			{
				// On failure, such as a null buffer, the current object is returned, so only a
				// non-empty msg shows the failure.
				msg = ex.Message;
				return this;
			}
		}
	}
}

using System;

namespace norviNia.EProcess.Core.WfProcessModel
{
	/// <summary>
	/// 流程的附件上报参考项
	/// </summary>
	[Serializable]
	public class ProcessAttachItem
	{
		public ProcessAttachItem Clone()
		{
			// A shallow copy, so any reference fields stay shared between the copies.
			return (ProcessAttachItem)MemberwiseClone();
		}
	}
}

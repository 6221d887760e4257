/*
 * Holds a read-only token string that flows with the remoting logical call context, since the
 * class is serializable and ILogicalThreadAffinative.
 */
using System;
using System.Runtime.Remoting.Messaging;

namespace norviNia.Studio.Common
{
	/// <summary>
	/// CMCallContext 远程调用上下文的简单实现。
	/// </summary>
	[Serializable]
	public class CMCallContext : ILogicalThreadAffinative
	{
		private string _token;
		
		public CMCallContext(string token)
		{
			_token=token;
		}
		public string Token
		{
			get
			{
				return this._token;
			}
		}
	}
}

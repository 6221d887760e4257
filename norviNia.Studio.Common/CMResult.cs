/*
 * Wraps one string result in a serializable object that cannot be changed after construction.
 */
#region USING DIRECTIVES

using System; 

#endregion

namespace norviNia.Studio.Common
{
	[Serializable]    
	public class CMResult
	{
		private string _result="";

		public CMResult(string aResult)
		{
			// The "" default is always replaced here, so a null argument leaves Result null.
			_result=aResult;
		}

		public string Result
		{
			get
			{
				return _result;
			}
		}
	}
}

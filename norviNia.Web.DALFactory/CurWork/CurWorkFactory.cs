/*
 * The static method is named Create, not CreateInstance, and returns a new CurWorkDal as ICurWork.
 */
using norviNia.Web.IDAL.CurWork;
using norviNia.Web.OracleDAL.CurWork;

namespace norviNia.Web.DALFactory.CurWork
{
	/// <summary>
	/// 工作表处理的DAL层工厂
	/// </summary>
	public class CurWorkFactory
	{

		public static ICurWork Create()
		{
			return new CurWorkDal();
		}
	}
}

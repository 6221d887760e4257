using norviNia.EConsole.Entity;

namespace norviNia.EConsole.Business
{
    public partial class ConstBll
    {
        /// <summary>根机构（部门OID）</summary>
        public static long GetDepRoot()
        {
            // Delegates to ConstData, so both classes return the same root OID.
            return ConstData.GetDepRoot();
        }
    }
}

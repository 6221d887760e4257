/*
 * Enumerates five kinds of node form information, stored as a short.
 */
namespace norviNia.EProcess.Core {
#region codesnippet
public enum NodeFormInfoType : short
{
    None = 0,
    Bussiness = 1,
    BussinessInfo = 2,
    Process = 3,
    BizForm = 4
}
#endregion
}

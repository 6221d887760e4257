/*
 * Short-backed enum whose three members are numbered 1, 2 and 3.
 */
namespace norviNia.EProcess.Core.Common
{
    public enum DepartMentNodeType : short
    {
        DepartMent=1,
        Post,
        User
    }
}

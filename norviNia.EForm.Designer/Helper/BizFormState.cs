/*
 * Three form states, stored as short values numbered 1 to 3.
 */
namespace norviNia.EForm.Designer.Helper
{
    public enum BizFormState : short
    {
        Normal = 1,
        Revision = 2,
        Release = 3
    }
}

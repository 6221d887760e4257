/*
 * Tree node kinds as short values, with None as 0.
 */
namespace norviNia.EForm.Designer.Helper
{
    public enum TreeNodeType : short
    {
        None=0,
        Bussiness = 1,
        Form = 2,
        Table = 3,
        Field = 4,
        FormCollection=5
    }
}

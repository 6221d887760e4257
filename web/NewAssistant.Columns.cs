using norviNia.Web.Common;

public partial class NewAssistant
{
    /// <summary>the reference column and its filter as stored in REFCOLUMN (see ADClass2.parseRefCol)</summary>
    public static refColInfo parseRefCol(string s, string reftb)
    {
        return new ADClass2().parseRefCol(s, reftb);
    }
}

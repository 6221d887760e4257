namespace norviNia.Web.Common
{
    public partial class AttachType
    {
        /// <summary>the name of the kind shown in attachment lists (column title2; the title when not set)</summary>
        public string Title2 { get { return Column("title2") == "" ? Title : Column("title2"); } }

        /// <summary>the site-relative URL of the greyed small icon (column disabledimage; the small icon when not set)</summary>
        public string DisabledImageURL { get { return Column("disabledimage") == "" ? SmallImageURL : Column("disabledimage"); } }

        /// <summary>the ProgID the Office document control opens the file with (column progid, e.g. Word.Document)</summary>
        public string ProgID { get { return Column("progid"); } }

        /// <summary>whether the Office document control protects a read-only file of this kind (column tryprotectwhenreadonly 1)</summary>
        public bool TryProtectWhenReadOnly { get { return Flag("tryprotectwhenreadonly"); } }
    }
}

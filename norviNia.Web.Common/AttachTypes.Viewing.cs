using System.Data;

namespace norviNia.Web.Common
{
    public partial class AttachType
    {
        private readonly DataRow _row;

        private string Column(string name)
        {
            return _row.Table.Columns.Contains(name) ? _row[name].ToString().Trim() : "";
        }

        private bool Flag(string name)
        {
            return Column(name) == "1";
        }

        /// <summary>the name of the kind of file shown to users (column title)</summary>
        public string Title { get { return Column("title"); } }

        /// <summary>the site-relative URL of the small icon (column smallimage)</summary>
        public string SmallImageURL { get { return Column("smallimage"); } }

        /// <summary>the site-relative URL of the big icon (column bigimage)</summary>
        public string BigImageURL { get { return Column("bigimage"); } }

        /// <summary>whether the file can be opened in the browser (column canviewonline 1)</summary>
        public bool CanViewOnline { get { return Flag("canviewonline"); } }

        /// <summary>whether an archived file of this kind may never be changed (column alwaysreadonly 1)</summary>
        public bool AlwaysReadOnly { get { return Flag("alwaysreadonly"); } }

        /// <summary>whether the file is streamed without its mime type (column nomimestreaming 1)</summary>
        public bool NoMimeStreaming { get { return Flag("nomimestreaming"); } }

        /// <summary>whether the file is streamed as a download (column streamingwithdownloadmode 1)</summary>
        public bool StreamingWithDownloadMode { get { return Flag("streamingwithdownloadmode"); } }

        /// <summary>whether the playback page links the file directly instead of through getfile.aspx (column usedirecturlstreaming 1)</summary>
        public bool UseDirectUrlStreaming { get { return Flag("usedirecturlstreaming"); } }

        /// <summary>whether changes are tracked when a Word file is opened (column trackrevisions 1)</summary>
        public bool TrackRevisions { get { return Flag("trackrevisions"); } }

        /// <summary>the full path of the playback page template of the kind (column playback, relative to the site root)</summary>
        public string PlayBackPhysicalPath
        {
            get { return Column("playback") == "" ? "" : norviNia.Web.Common.SysBizInfo.SysBizString.Instance.WebRootPhysicalPath + "\\" + Column("playback").TrimStart('\\', '/'); }
        }
    }
}

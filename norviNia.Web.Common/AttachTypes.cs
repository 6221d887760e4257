using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using norviNia.Web.Common.SysBizInfo;

namespace norviNia.Web.Common
{
    /// <summary>a kind of attachment, by file extension (one row of attachtypes.xml)</summary>
    public partial class AttachType
    {
        /// <summary>the extension with its dot, e.g. ".doc"</summary>
        public string FileExt { get; private set; }

        /// <summary>the kind of file (column filetype, the number of an AttachedFileType)</summary>
        public AttachedFileType FileType { get; private set; }

        /// <summary>the mime type the file is sent with (column mimetype)</summary>
        public string MimeType { get; private set; }

        public AttachType(DataRow row)
        {
            FileExt = row["fileext"].ToString().Trim();
            FileType = (AttachedFileType)int.Parse(row["filetype"].ToString());
            MimeType = row["mimetype"].ToString().Trim();
            _row = row;
        }
    }

    /// <summary>the attachment types of files\configs\attachtypes.xml, loaded once and on Load()</summary>
    public partial class AttachTypes
    {
        private static readonly AttachTypes _instance = new AttachTypes();

        public static AttachTypes Instance
        {
            get { return _instance; }
        }

        private List<AttachType> _types;

        public List<AttachType> Types
        {
            get
            {
                if (_types == null)
                {
                    Load();
                }
                return _types;
            }
        }

        /// <summary>reads the configuration again; no types when the file is absent</summary>
        public void Load()
        {
            List<AttachType> types = new List<AttachType>();
            string path = SysBizString.Instance.WebRootPhysicalPath + "\\..\\..\\files\\configs\\attachtypes.xml";
            if (File.Exists(path))
            {
                DataSet ds = new DataSet();
                ds.ReadXml(path);
                if (ds.Tables.Count > 0)
                {
                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        types.Add(new AttachType(row));
                    }
                }
            }
            _types = types;
        }

        /// <summary>the type of an extension (with or without its dot, any case); null when unknown</summary>
        public AttachType this[string fileExt]
        {
            get
            {
                string ext = "." + (fileExt ?? "").Trim().TrimStart('.');
                return Types.Find(t => string.Equals(t.FileExt, ext, StringComparison.OrdinalIgnoreCase));
            }
        }
    }
}

using System.IO;

namespace norviNia.Web.Business.FileOperation
{
    /// <summary>写入一个附件文件：参数为其所在的目录</summary>
    public delegate void SaveFileDelegate(string folder);

    /// <summary>删除附件文件：参数为各文件的完整路径</summary>
    public delegate void DeleteFilesDelegate(string[] filePathNames);

    public partial class FileWrite
    {
        private readonly byte[] _content;
        private readonly string _fileName;

        /// <summary>
        /// Leaves content and file name null, so only DeleteFiles is usable; SaveFile needs the
        /// two-argument constructor.
        /// </summary>
        public FileWrite()
        {
        }

        /// <param name="content">文件的内容</param>
        /// <param name="fileName">文件名（标题加扩展名）</param>
        public FileWrite(byte[] content, string fileName)
        {
            _content = content;
            _fileName = fileName;
        }

        /// <summary>把构造时给出的内容写为所给目录中的该文件（目录不存在时建立）</summary>
        public void SaveFile(string folder)
        {
            Directory.CreateDirectory(folder);
            // An existing file of the same name is overwritten.
            File.WriteAllBytes(folder + "\\" + _fileName, _content);
        }

        /// <summary>删除所给的文件（不存在的略过）</summary>
        public void DeleteFiles(string[] filePathNames)
        {
            // A null array throws. Paths that do not exist are skipped.
            foreach (string f in filePathNames)
            {
                if (File.Exists(f))
                {
                    File.Delete(f);
                }
            }
        }
    }
}

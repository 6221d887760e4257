using System.Text;

namespace norviNia.Web.Common
{
    public partial class AttachTypes
    {
        /// <summary>
        /// The script function getAttachFileType(ext): the number of the AttachedFileType of an
        /// extension (with its dot, any case), 0 when unknown; inside a script tag when withScriptTag.
        /// </summary>
        public string GetClientFunctionJS(bool withScriptTag)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("function getAttachFileType(ext){switch((ext||'').toLowerCase()){");
            foreach (AttachType t in Types)
            {
                sb.AppendFormat("case '{0}':return {1};", t.FileExt.ToLower().Replace("\\", "\\\\").Replace("'", "\\'"), (int)t.FileType);
            }
            sb.Append("}return 0;}");
            return withScriptTag ? "<script type=\"text/javascript\">" + sb + "</script>" : sb.ToString();
        }
    }
}

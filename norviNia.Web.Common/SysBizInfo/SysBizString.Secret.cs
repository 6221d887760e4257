using System;

namespace norviNia.Web.Common.SysBizInfo
{
    public partial class SysBizString
    {
        /// <summary>whether the user may read confidential business: the user's OID is in the setting SecretItemReaders (OIDs separated by commas)</summary>
        public bool CanReadSecretItem(string userOid)
        {
            return Array.IndexOf(ConfigString("SecretItemReaders", "").Replace(" ", "").Split(','), (userOid ?? "").Trim()) >= 0 && (userOid ?? "").Trim() != "";
        }
    }
}

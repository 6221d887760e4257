namespace norviNia.Core
{
    public static partial class PublicAssistant
    {
        /// <summary>GetDeptPath of each department, in the same order</summary>
        public static string[] GetDeptPaths(long[] deptOIDs, bool includeRoot)
        {
            // One path per input OID, at the same index. An empty array gives an empty result, and
            // a repeated OID is looked up again.
            string[] paths = new string[deptOIDs.Length];
            for (int i = 0; i < deptOIDs.Length; i++)
            {
                paths[i] = GetDeptPath(deptOIDs[i], includeRoot);
            }
            return paths;
        }
    }
}

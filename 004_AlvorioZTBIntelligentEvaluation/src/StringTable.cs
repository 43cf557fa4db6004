namespace Alvorio.ZTBIntelligentEvaluation
{
    /// <summary>
    /// Stand-in for the product's hidden string table: the strings are not decoded; each call
    /// returns a marker "{n}" so that the caller's code path stays visible.
    /// </summary>
    internal static class StringTable
    {
        public static string Get(int n)
        {
            return "{" + n + "}";
        }
    }
}

// Stand-in for the product's hidden-string table MessageTable.StringTable. The real strings are not
// decoded and no plain text stands in their place: each call returns the marker "{n}", so a step
// that needs the real string (a setting key, a file filter, a member name) cannot do its work.
namespace MessageTable
{
    public static class StringTable
    {
        /// <summary>隐藏字符串：只返回标记 "{n}"</summary>
        public static string ZZjUuhaX4(int n)
        {
            return "{" + n + "}";
        }

        /// <summary>隐藏字符串：只返回标记 "{n}"</summary>
        public static string GetString(int n)
        {
            return ZZjUuhaX4(n);
        }
    }
}

// Stand-in for the product's hidden-string table a.jlu9VlUx8l7734CVMZ. The real strings are not
// decoded and no plain text stands in their place: each call returns the marker "{n}", so a step
// that needs the real string (a WMI class, a URL, a registry path) cannot do its work.
namespace a
{
    public static class jlu9VlUx8l7734CVMZ
    {
        /// <summary>隐藏字符串：只返回标记 "{n}"</summary>
        public static string ZZjUuhaX4(int n)
        {
            return "{" + n + "}";
        }
    }
}

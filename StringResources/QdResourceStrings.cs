// Stand-in for the product's hidden-string table StringResources.QdResourceStrings.
// The real table decodes obfuscated strings; none is decoded here: each index gives the marker "{n}".
namespace StringResources
{
    public static class QdResourceStrings
    {
        public static string ZZjUuhaX4(int n)
        {
            return "{" + n + "}";
        }
    }
}

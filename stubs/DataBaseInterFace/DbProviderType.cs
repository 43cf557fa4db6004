// Stand-in for the downloaded engine module DataBaseInterFace: only the provider kinds the code names.
namespace DataBaseInterFace
{
    public enum DbProviderType
    {
        SqlServer = 0,
        SQLite = 1
    }
}

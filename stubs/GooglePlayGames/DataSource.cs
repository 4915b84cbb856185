// Stand-in for the Google Play Games plugin's DataSource: where a saved game is read from.
namespace GooglePlayGames.BasicApi
{
    public enum DataSource
    {
        ReadCacheOrNetwork
    }
}

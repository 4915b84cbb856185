// Stand-in for the Google Play Games plugin's platform: sign-in always works, saved games go to files.
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        private static PlayGamesPlatform instance;

        public static bool DebugLogEnabled;

        private readonly ISavedGameClient savedGameClient = new FileSavedGameClient();

        public static PlayGamesPlatform Instance
        {
            get
            {
                if (instance == null) {
                    instance = new PlayGamesPlatform();
                }
                return instance;
            }
        }

        // The configuration changes nothing here.
        public static void InitializeInstance(PlayGamesClientConfiguration configuration)
        {
        }

        // Nothing to switch on here: Social.localUser already signs in.
        public static PlayGamesPlatform Activate()
        {
            return Instance;
        }

        public ISavedGameClient SavedGame
        {
            get { return savedGameClient; }
        }
    }
}

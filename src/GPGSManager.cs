/*
 * Sets up Google Play Games on Start with saved games, email and several OAuth scopes, turns on
 * debug logging and activates it as the platform. It also makes sure an IAPManager component
 * exists on the same object, adding one if absent, and keeps a reference to it.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

public class GPGSManager : MonoBehaviour
{

    public IAPManager iapManager;
    public GPGSSaveCloudOriginal gpgsSaveCloud = new GPGSSaveCloudOriginal();

    void Start()
    {
        this.initGPGS();
        this.iapManager = this.gameObject.GetComponent<IAPManager>();
        if (this.iapManager == null) {
            this.gameObject.AddComponent<IAPManager> ();
        }
        // The component is fetched again because the AddComponent result above is not assigned.
        this.iapManager = this.gameObject.GetComponent<IAPManager> ();
    }

    private void initGPGS()
    {
        PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder()
            .EnableSavedGames()
            .RequestEmail()
            .AddOauthScope("email")
            .AddOauthScope("profile")
            .AddOauthScope("https://www.googleapis.com/auth/games")
            .AddOauthScope("https://www.googleapis.com/auth/plus.login")
            .AddOauthScope("https://www.googleapis.com/auth/drive.appdata")
            .Build();

        PlayGamesPlatform.DebugLogEnabled = true;
        // The configuration must be registered with InitializeInstance before Activate.
        PlayGamesPlatform.InitializeInstance(config);
        PlayGamesPlatform.Activate();
    }
}

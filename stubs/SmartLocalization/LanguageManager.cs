// Stand-in for SmartLocalization's LanguageManager: texts by key from Resources/Localization/<code>.json.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace SmartLocalization
{
    public class LanguageManager
    {
        private static LanguageManager instance;

        // The language loaded first, before any ChangeLanguage.
        private const string defaultLanguage = "en";

        private Dictionary<string, string> texts = new Dictionary<string, string>();

        public SmartCultureInfo CurrentlyLoadedCulture { get; private set; }

        public static LanguageManager Instance
        {
            get
            {
                if (instance == null) {
                    instance = new LanguageManager();
                    instance.ChangeLanguage(defaultLanguage);
                }
                return instance;
            }
        }

        private static string languageFile(string languageCode)
        {
            return Path.Combine(System.AppContext.BaseDirectory, "Resources", "Localization", languageCode + ".json");
        }

        // A code with no language file leaves the loaded language as it is.
        public void ChangeLanguage(string languageCode)
        {
            string path = languageFile(languageCode);
            if (!File.Exists(path)) {
                return;
            }
            texts = JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path));
            CurrentlyLoadedCulture = new SmartCultureInfo(languageCode);
        }

        public void ChangeLanguage(SmartCultureInfo cultureInfo)
        {
            ChangeLanguage(cultureInfo.languageCode);
        }

        // The device language when a file exists for it, else null.
        public SmartCultureInfo GetDeviceCultureIfSupported()
        {
            string code = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
            if (File.Exists(languageFile(code))) {
                return new SmartCultureInfo(code);
            }
            return null;
        }

        // Null for a key the language does not have.
        public string GetTextValue(string key)
        {
            string text;
            if (key != null && texts.TryGetValue(key, out text)) {
                return text;
            }
            return null;
        }
    }
}

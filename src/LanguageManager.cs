/*
 * Looks up translated strings and a font for one active language, falling back to defaultLanguage
 * when the active one has no entry. Awake picks the language, the system language in AUTO mode,
 * and caches the font; translate finds the first word with the id, then its first matching
 * translation. Every search is linear over the Inspector arrays.
 */
using UnityEngine;

public class LanguageManager : MonoBehaviour {
    [System.Serializable]
    public struct Translated {
        public SystemLanguage lang;
        public string str;
    }

    [System.Serializable]
    public struct Word {
        public string id;
        public Translated[] str;
    }

    [System.Serializable]
    public struct Fonts {
        public SystemLanguage lang;
        public Font font;
    }

    public enum Mode {
        AUTO,
        MANUAL
    }

    public Mode mode;
    public Word[] words;
    public SystemLanguage language;
    public SystemLanguage defaultLanguage;
    public Fonts[] fonts;

    private Font currentFont;

    public static LanguageManager instance { get; set; }

    void Awake() {
        // Only the first instance is stored; a later one still resolves its own language and font.
        if (instance == null) {
            instance = GetComponent<LanguageManager>();
        }

        if(mode.Equals(Mode.AUTO)) {
            language = Application.systemLanguage;
        }

        setCurrentFont();
    }

    private void setCurrentFont() {
        for (int i = 0; i < fonts.Length; i++) {
            if (fonts[i].lang.Equals(language)) {
                currentFont = fonts[i].font;
                return;
            }
        }

        for (int i = 0; i < fonts.Length; i++) {
            if(fonts[i].lang.Equals(defaultLanguage)) {
                currentFont = fonts[i].font;
                return;
            }
        }

        // Neither language has a font entry, so currentFont stays null and getLanguageFont returns
        // null.
        Debug.Log("Set current font FAIL, Set Default font");
    }

    public string translate(string id) {
        int index = indexOf(id);

        // An unknown id gives an empty string rather than an exception.
        if (index.Equals(GlobalConstants.INT_NULL)) {
            Debug.Log("Invalid word ID");
            return string.Empty;
        }

        return getTranslated(index);
    }

    private int indexOf(string id) {
        for (int i = 0; i < words.Length; i++) {
            // Duplicate ids are allowed, but only the first is ever found.
            if (words[i].id.Equals(id)) {
                return i;
            }
        }

        return GlobalConstants.INT_NULL;
    }

    private string getTranslated(int index) {
        // For a word with English and French entries, French active returns French; German active
        // with English default returns English; otherwise empty.
        Word word = words[index];
        
        for (int j = 0; j < word.str.Length; j++) {
            if (word.str[j].lang.Equals(language)) {
                return word.str[j].str;
            }
        }

        for (int j = 0; j < word.str.Length; j++) {
            if (word.str[j].lang.Equals(defaultLanguage)) {
                return word.str[j].str;
            }
        }

        Debug.Log("There is no translated default words");
        return string.Empty;
    }

    public Font getLanguageFont() {
        return currentFont;
    }

    public void logAllText(SystemLanguage lang) {
        Debug.Log("All " + lang + " Text : " + getAllText(lang));
    }

    public void logAllTextUnique(SystemLanguage lang) {
        string allText = getAllText(lang);
        Debug.Log("All " + lang + " Text Unique : " + TanUtil.RemoveDuplicates(allText));
    }

    private string getAllText(SystemLanguage lang) {
        string allText = string.Empty;

        for (int i = 0; i < words.Length; i++) {
            for (int j = 0; j < words[i].str.Length; j++) {
                if (words[i].str[j].lang.Equals(lang)) {
                    // Matching translations are joined word by word with no separator, so Hi and
                    // Yo give HiYo.
                    allText += words[i].str[j].str;
                }
            }
        }

        return allText;
    }
}

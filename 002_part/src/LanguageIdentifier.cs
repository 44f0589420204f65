/*
 * Sets the localization language once at startup, based on the device's system language.
 */
using UnityEngine;
using Lean;

public class LanguageIdentifier : MonoBehaviour {

    public LeanLocalization leanLocalization;
    void Start () {

        var language = Application.systemLanguage.ToString();

        // Any system language other than Portuguese falls back to English.
        if (language == "Portuguese") {
            leanLocalization.SetLanguage (language);
        } else {
            leanLocalization.SetLanguage ("English");
        }
    }

}

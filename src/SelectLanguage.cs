/*
 * Keeps a language Dropdown and the localization manager's CurrentLanguage in step through two
 * matching tables of eleven language names. Start selects the dropdown entry for the current
 * language, and languageSelect sets the current language from the chosen entry. Both tables must
 * list the languages in the same order as the dropdown's options.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectLanguage : MonoBehaviour
{
    public Dropdown D;

    // Start is called before the first frame update
    void Start()
    {
        // A language that is not in this list leaves D.value unchanged.
        if (I2.Loc.LocalizationManager.CurrentLanguage == "English")
        {
            // Each number here is the option's position in D, counting from 0.
            D.value = 0;
        }
        else if (I2.Loc.LocalizationManager.CurrentLanguage == "Spanish")
        {
            D.value = 1;
        }
        else if (I2.Loc.LocalizationManager.CurrentLanguage == "French")
        {
            D.value = 2;
        }
        else if (I2.Loc.LocalizationManager.CurrentLanguage == "Portuguese")
        {
            D.value = 3;
        }

        else if (I2.Loc.LocalizationManager.CurrentLanguage == "Russian")
        {
            D.value = 4;
        }
        else if (I2.Loc.LocalizationManager.CurrentLanguage == "Thai")
        {
            D.value = 5;
        }
        else if (I2.Loc.LocalizationManager.CurrentLanguage == "Vietnamese")
        {
            D.value = 6;
        }
        else if (I2.Loc.LocalizationManager.CurrentLanguage == "Indonesian")
        {
            D.value = 7;
        }


        else if (I2.Loc.LocalizationManager.CurrentLanguage == "Korean")
        {
            D.value = 8;
        }
        else if (I2.Loc.LocalizationManager.CurrentLanguage == "Japanese")
        {
            D.value = 9;
        }
        else if (I2.Loc.LocalizationManager.CurrentLanguage == "Filipino")
        {
            D.value = 10;
        }


    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Indexes 0 to 10 map back to the same names that Start uses, so index 3 sets "Portuguese",
    /// and any other value leaves the language unchanged. Adding a language means adding it to both
    /// chains and to the dropdown at the same position.
    /// </summary>
    public void languageSelect()
    {
        if (D.value == 0)
        {
            I2.Loc.LocalizationManager.CurrentLanguage = "English";
        }
        else if (D.value == 1)
        {
            I2.Loc.LocalizationManager.CurrentLanguage = "Spanish";
        }
        else if (D.value == 2)
        {
            I2.Loc.LocalizationManager.CurrentLanguage = "French";
        }
        else if (D.value == 3)
        {
            I2.Loc.LocalizationManager.CurrentLanguage = "Portuguese";
        }
        else if (D.value == 4)
        {
            I2.Loc.LocalizationManager.CurrentLanguage = "Russian";
        }
        else if (D.value == 5)
        {
            I2.Loc.LocalizationManager.CurrentLanguage = "Thai";
        }
        else if (D.value == 6)
        {
            I2.Loc.LocalizationManager.CurrentLanguage = "Vietnamese";
        }
        else if (D.value == 7)
        {
            I2.Loc.LocalizationManager.CurrentLanguage = "Indonesian";
        }
        else if (D.value == 8)
        {
            I2.Loc.LocalizationManager.CurrentLanguage = "Korean";
        }
        else if (D.value == 9)
        {
            I2.Loc.LocalizationManager.CurrentLanguage = "Japanese";
        }
        else if (D.value == 10)
        {
            I2.Loc.LocalizationManager.CurrentLanguage = "Filipino";
        }
    }
}

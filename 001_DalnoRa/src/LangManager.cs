/*
 * Switches the game's localization language and font, then refreshes every text and font component
 * found in the scene. systemLanguage picks a language from the device setting and saves it.
 * selectedLanguage reapplies the saved language without saving it. changeLanguage applies a
 * player's choice only when it differs from the saved value. Each of these sets the font first,
 * then calls setLanguage.
 */
using UnityEngine;
using System;
using System.IO;       //для работы с данными ресурса

using UnityEngine.UI;
using DalnoRa.Core;
using DalnoRa.Game.Common;

public class LangManager : MonoBehaviour
{
    //xml для локализации
    string StringsXmlResource;
    private string language;
    


    public static LangManager Instance { get; private set; }
   
    void Awake()
    {
        Instance = this;
    }


    public void changeLanguage(string language)
    {
        // Comparing against the saved value makes a repeat click on the current language do
        // nothing, including the button update.
        if (language != Variables.Language)
        {
            LangSelection.Instance.updateButtons(language);
            font(language);
            setLanguage(language,true);
        }
    }
   
    //Фактическая замена языка
    public void setLanguage(string language,bool isChanged)
    {
        PuzzleMatchManager.instance.Language = language; 
       
        LocalizationSupport.UseSystemLanguage = false;

        LocalizationSupport.CurrentLanguage = LocalizationSupport.StringToLanguage(language);
        this.StringsXmlResource = language;
        string currentLoaded = LocalizationSupport.StringsXMLPath;
        try
        {
            // The strings path is the language name without any extension, so "English" stays
            // "English".
            LocalizationSupport.StringsXMLPath =
            Path.GetFileNameWithoutExtension(this.StringsXmlResource);
        }
        catch (Exception)
        {
            Debug.LogError("Localization Configuration: Strings XML Path string is invalid!");
        }

        // Strings are reloaded only when none are loaded yet or the previous path differs from the
        // new language name.
        if (!LocalizationSupport.StringsLoaded || currentLoaded != this.StringsXmlResource)
            LocalizationSupport.LoadStrings();

        // Only true calls save the choice. selectedLanguage passes false because it read this
        // value from storage.
        if (isChanged)
        {
            Variables.Language = language;

        }
        // FindObjectsOfType returns only active objects, so texts on inactive objects are not
        // refreshed here.
        var altLangFields = FindObjectsOfType<LangText>();
        foreach (var field in altLangFields)
        {
            field.SetText();

        }
        var hiddenLang = FindObjectsOfType<LangTextHidden>();      
        foreach (var field in hiddenLang)
        {
            field.SetText();

        }
        var fontManager = FindObjectsOfType<FontManager>();
        foreach (var font in fontManager)
        {
            // Start is called directly to rerun each FontManager's setup after the font change.
            font.Start();

        }

    } 
    //проверяем используемый на телефоне язык и сравниваем с имеющимися
    public void systemLanguage()
    {
        switch (Application.systemLanguage)
        {
            case SystemLanguage.Russian:
                language = "Russian";
                break;
            // Ukrainian and Belarusian also map to Russian.
            case SystemLanguage.Ukrainian:
                language = "Russian";
                break;
            case SystemLanguage.Belarusian:
                language = "Russian";
                break;

            case SystemLanguage.English:
                language = "English";
                break;
            case SystemLanguage.French:
                language = "French";
                break;
            case SystemLanguage.German:
                language = "German";
                break;
            case SystemLanguage.Italian:
                language = "Italian";
                break;
            case SystemLanguage.Spanish:
                language = "Spanish";
                break;
            case SystemLanguage.Turkish:
                language = "Turkish";
                break;
            case SystemLanguage.Arabic:
                language = "Arabic";
                break;
            case SystemLanguage.Portuguese:
                language = "Portuguese";
                break;
            case SystemLanguage.Indonesian:
                language = "Indonesian";
                break;

            default: 
                // Any device language not listed above falls back to English.
                language = "English";
                break;
        }
        font(language);
        setLanguage(language,true);
    }
    public void selectedLanguage()
    {
        language = Variables.Language;
        font(language);
        setLanguage(language,false); 
    }

    void font(string language)
    {
        // Only Russian uses OpenSansExtraBold. Every other language uses PoetsenOneRegular.
        if(language == "Russian")
        {
            PuzzleMatchManager.instance.font = PuzzleMatchManager.instance.OpenSansExtraBold;
        }
        else
        {
            PuzzleMatchManager.instance.font = PuzzleMatchManager.instance.PoetsenOneRegular;
        }
    }
    

}

// Stand-in for the LocalizationSupport asset: strings read from an XML TextAsset under Resources.
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

// XML format (file Resources/<StringsXMLPath>.xml; LangManager sets the path to the language name,
// e.g. "English", "Russian"):
//   <strings>
//     <string key="play" English="Play" Russian="Играть" />
//   </strings>
// Attribute names are UnityEngine.SystemLanguage names. GetString(key) gives the attribute of the
// current language, else the English attribute, else the key itself. Keys are case-sensitive.

public static class LocalizationSupport
{
    public static string StringsXMLPath = "English";
    public static bool UseSystemLanguage = false;
    public static SystemLanguage CurrentLanguage = SystemLanguage.English;

    private static readonly Dictionary<string, Dictionary<string, string>> strings =
        new Dictionary<string, Dictionary<string, string>>();
    private static string attemptedPath;

    public static bool StringsLoaded { get; private set; }

    public static SystemLanguage StringToLanguage(string name)
    {
        SystemLanguage language;
        if (!string.IsNullOrEmpty(name) && Enum.TryParse(name.Trim(), true, out language)
            && Enum.IsDefined(typeof(SystemLanguage), language))
        {
            return language;
        }
        return SystemLanguage.English;
    }

    public static void LoadStrings()
    {
        strings.Clear();
        StringsLoaded = false;
        attemptedPath = StringsXMLPath;
        TextAsset asset = Resources.Load<TextAsset>(StringsXMLPath);
        if (asset == null)
        {
            Debug.LogError("LocalizationSupport: no strings XML at Resources/" + StringsXMLPath);
            return;
        }
        var document = new XmlDocument();
        document.LoadXml(asset.text);
        foreach (XmlNode node in document.DocumentElement.ChildNodes)
        {
            var element = node as XmlElement;
            if (element == null || element.Name != "string" || !element.HasAttribute("key"))
            {
                continue;
            }
            var texts = new Dictionary<string, string>();
            foreach (XmlAttribute attribute in element.Attributes)
            {
                if (attribute.Name != "key")
                {
                    texts[attribute.Name] = attribute.Value;
                }
            }
            strings[element.GetAttribute("key")] = texts;
        }
        StringsLoaded = true;
    }

    public static string GetString(string key)
    {
        if (!StringsLoaded && attemptedPath != StringsXMLPath)
        {
            LoadStrings();
        }
        Dictionary<string, string> texts;
        if (key == null || !strings.TryGetValue(key, out texts))
        {
            return key;
        }
        SystemLanguage language = UseSystemLanguage ? Application.systemLanguage : CurrentLanguage;
        string text;
        if (texts.TryGetValue(language.ToString(), out text) || texts.TryGetValue("English", out text))
        {
            return text;
        }
        return key;
    }
}

// Stand-in for Unity's UnityEngine.SystemLanguage (headless engine stand-in; the languages the game names).
namespace UnityEngine
{
    public enum SystemLanguage
    {
        Arabic,
        Belarusian,
        English,
        French,
        German,
        Indonesian,
        Italian,
        Portuguese,
        Russian,
        Spanish,
        Turkish,
        Ukrainian
    }
}

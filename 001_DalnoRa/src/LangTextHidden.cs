/*
 * Puts the localized string for key text into the Text beside it at Start; SetText refreshes it,
 * but only after Start has run.
 */
using UnityEngine;
using UnityEngine.UI;

public class LangTextHidden : MonoBehaviour
{
    public string text;

    Text text_comp;

    private void Start()
    {
        text_comp = GetComponent<Text>();
        text_comp.text = LocalizationSupport.GetString(text);
    }

    public void SetText()
    {
        if (text_comp != null)
            text_comp.text = LocalizationSupport.GetString(text);
    }
}

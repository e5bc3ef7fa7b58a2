/*
 * Drives the highlight animations of ten language buttons, one Animator per language. Awake stores
 * the component in the static Instance, so the most recently awakened one wins. updateButtons
 * plays "unselect" on the button for the language currently held in
 * DalnoRa.Core.Variables.Language, then plays "selected" on the button for the given language
 * name. A name outside the ten English language names matches no case and plays nothing.
 */
using UnityEngine;

public class LangSelection : MonoBehaviour
{
    public static LangSelection Instance { get; private set; }

    public Animator but_en;
    public Animator but_ru;
    public Animator but_fr;
    public Animator but_de;
    public Animator but_it;
    public Animator but_sp;
    public Animator but_ar;
    public Animator but_pt;
    public Animator but_tr;
    public Animator but_id;

    private string language;

    private void Awake()
    {
        Instance = this;
    }

    void unselect()
    {
        // Reads the shared setting rather than the field, so the button unselected is whatever
        // Variables.Language holds at call time.
        language = DalnoRa.Core.Variables.Language;

        switch (language)
        {
            case "English":
                but_en.Play("unselect");
                break;
            case "Russian":
                but_ru.Play("unselect");
                break;
            case "French":
                but_fr.Play("unselect");
                break;
            case "German":
                but_de.Play("unselect");
                break;
            case "Italian":
                but_it.Play("unselect");
                break;
            case "Spanish":
                but_sp.Play("unselect");
                break;
            case "Turkish":
                but_tr.Play("unselect");
                break;
            case "Arabic":
                but_ar.Play("unselect");
                break;
            case "Portuguese":
                but_pt.Play("unselect");
                break;
            case "Indonesian":
                but_id.Play("unselect");
                break;
        }
    }
    public void select(string language)
    {
        // A null or empty argument falls back to the stored language, so select("") highlights the
        // button of the current Variables.Language.
        if (language == null || language == "") language = DalnoRa.Core.Variables.Language;

        switch (language)
        {
            case "English":
                but_en.Play("selected");
                break;
            case "Russian":
                but_ru.Play("selected");
                break;
            case "French":
                but_fr.Play("selected");
                break;
            case "German":
                but_de.Play("selected");
                break;
            case "Italian":
                but_it.Play("selected");
                break;
            case "Spanish":
                but_sp.Play("selected");
                break;
            case "Turkish":
                but_tr.Play("selected");
                break;
            case "Arabic":
                but_ar.Play("selected");
                break;
            case "Portuguese":
                but_pt.Play("selected");
                break;
            case "Indonesian":
                but_id.Play("selected");
                break;
        }
    }

    
    public void updateButtons(string lang)
    {
        unselect();
        // This class never writes Variables.Language; the new name reaches only the field and
        // select.
        language = lang;
        select(language);
    }
}

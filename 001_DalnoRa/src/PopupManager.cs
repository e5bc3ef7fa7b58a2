/*
 * Acts as a scene-persistent singleton that shows popups and a shared backdrop panel. Prefabs from
 * popupList are indexed by name in popups. Popups holds the live instances, each made on first
 * request and reused afterwards. Popup(name) activates the instance and reports in the returned
 * struct whether it was just created. Popup(GameObject) hides an instance and parks it under the
 * manager. The Panel overloads show the backdrop with a dark or light tint, creating it if needed,
 * and hide it the same way.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PopupManager : MonoBehaviour
{
    [SerializeField] PopupList popupList;

    [SerializeField] GameObject panel;
    Image imagePanel;
    RectTransform imageTransform;

    [SerializeField] Color dark;
    [SerializeField] Color light;
    Dictionary<string, GameObject> popups = new Dictionary<string, GameObject>();
    Dictionary<string, GameObject> Popups = new Dictionary<string, GameObject>();
    public static PopupManager Instance;

    PopupStruct popupStruct;

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        else if (Instance != this)
        {
            Destroy(gameObject);
        }
        DontDestroyOnLoad(gameObject);
        Debug.Log("PopupManager Awake");
        ListToDictionary();
        imagePanel = panel.GetComponent<Image>();
        imageTransform = panel.GetComponent<RectTransform>();
    }
    void ListToDictionary()
    {
        for (int i = 0; i < popupList.Popups.Count; i++)
        {
            // Dictionary.Add throws on a repeated key, so prefab names in popupList must be
            // unique.
            popups.Add(popupList.Popups[i].name, popupList.Popups[i]);
        }
    }
    public PopupStruct Popup(string name)
    {
        // The struct field is reused on every call, and callers receive a copy of it.
        popupStruct.isInstantiate = false;
        // A stored instance that Unity has destroyed compares equal to null, so its entry is
        // dropped and a fresh instance is made; the other instances are kept.
        if (Popups.ContainsKey(name) && Popups[name] == null)
        {
            popups.Clear();
            Popups.Remove(name);
            ListToDictionary();
        }
        if (!Popups.ContainsKey(name))
        {
            // Indexing popups throws KeyNotFoundException when no prefab in popupList has this
            // name.
            Popups.Add(name, Instantiate(popups[name]));
            popupStruct.isInstantiate = true;
        }
        // Activation happens on every request because hiding a popup deactivates it.
        Popups[name].SetActive(true);
        popupStruct.popup = Popups[name];
        return popupStruct;
    }
    public void Popup(GameObject gameObject)
    {
        gameObject.SetActive(false);
        // Passing false keeps the popup's local position, rotation and scale while it is
        // reparented.
        gameObject.transform.SetParent(transform, false);
    }
    public GameObject Panel(bool darkenBackground)
    {
        if (panel == null)
        {
            CreatePanel();
        }

        if(darkenBackground)
            imagePanel.color = dark;
        else
            imagePanel.color = light;
        panel.SetActive(true);
        return panel;
    }
    void CreatePanel()
    {
        // The new panel has no parent. Adding an Image gives it a RectTransform, which is why
        // GetComponent finds one. The 0 to 1 anchors stretch it over its parent.
        panel = new GameObject("Panel");
        imagePanel = panel.AddComponent<Image>();
        imageTransform = panel.GetComponent<RectTransform>();
        imageTransform.anchorMin = new Vector2(0, 0);
        imageTransform.anchorMax = new Vector2(1, 1);
        imageTransform.pivot = new Vector2(0.5f, 0.5f);
    }
    public void Panel()
    {
        panel.SetActive(false);
        // The backdrop is hidden and returned under the manager, keeping its local layout values.
        panel.transform.SetParent(transform, false);
    }
    public struct PopupStruct
    {
        public GameObject popup;
        public bool isInstantiate;
    }
}

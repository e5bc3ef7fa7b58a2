using DalnoRa.Game.Common;
using UnityEngine;
using UnityEngine.UI;

public class FontManager : MonoBehaviour
{
    Text text_comp;

    void Awake()
    {
        text_comp = GetComponent<Text>();
    }
    // Start is called before the first frame update
    public void Start()
    {
        // The font is read in Start, after Awake, so PuzzleMatchManager.instance must exist by
        // then.
        text_comp.font = PuzzleMatchManager.instance.font;
    }
}

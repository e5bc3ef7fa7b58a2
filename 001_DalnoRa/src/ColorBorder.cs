/*
 * Tints four groups of border sprites, one color per side, once when the component starts; because
 * it is marked to run in edit mode, the tint also shows in the editor without entering play mode.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ColorBorder : MonoBehaviour
{
    [SerializeField] UnityEngine.SpriteRenderer[] spriteUp;
    [SerializeField] UnityEngine.SpriteRenderer[] spriteDown;
    [SerializeField] UnityEngine.SpriteRenderer[] spriteLeft;
    [SerializeField] UnityEngine.SpriteRenderer[] spriteRight;
    [SerializeField] Color colorUp = new Color(0.98f, 0.98f, 0.98f, 0.5f);
    [SerializeField] Color colorDown = new Color(0.12f, 0.12f, 0.12f, 0.3f);
    [SerializeField] Color colorLeft = new Color(0.98f, 0.98f, 0.98f, 0.3f);
    [SerializeField] Color colorRight = new Color(0.12f, 0.12f, 0.12f, 0.149f);
    void Start()
    {
        applyColor(spriteUp, colorUp);
        applyColor(spriteDown, colorDown);
        applyColor(spriteLeft, colorLeft);
        applyColor(spriteRight, colorRight);
    }

    /// <summary>
    /// Gives every renderer in the array the same color; an unassigned array is skipped, so a side
    /// can be left empty.
    /// </summary>
    void applyColor(SpriteRenderer[] sprites, Color color) {
        if (sprites != null) {
            for (int i = 0; i < sprites.Length; i++)
            {
                sprites[i].color = color;
            }
        }
    }
}

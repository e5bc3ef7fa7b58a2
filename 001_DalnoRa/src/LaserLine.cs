/*
 * Flashes a laser line: Activate sets its points, a width multiplier of 2 and the start gradient,
 * then tweens the end colours over 0.2 seconds, and on completion stop sets both ends to alpha 0
 * so the line disappears.
 */
using UnityEngine;
using DG.Tweening;


public class LaserLine : MonoBehaviour
{
    [SerializeField] private LineRenderer lineRenderer;
    [SerializeField] private Gradient startColorGradient;
    [SerializeField] Color startColor;
    [SerializeField] Color endColor;

    public void Activate(Vector3[] positions)
    {
        lineRenderer.SetPositions(positions);
        lineRenderer.widthMultiplier = 2;
        lineRenderer.colorGradient = startColorGradient;

        Color2 start = new Color2(startColor, endColor);
        Color2 end = new Color2(new Color(startColor.r, startColor.g, startColor.b, 0.9f),
                                new Color(endColor.r, endColor.g, endColor.b, 0.9f));
        lineRenderer.DOColor(start, end, 0.2f).OnComplete(stop);
    }

    private void stop()
    {
        lineRenderer.startColor = new Color(startColor.r, startColor.g, startColor.b, 0);
        // Both ends reuse startColor's RGB; with alpha 0 the hue no longer shows.
        lineRenderer.endColor = new Color(startColor.r, startColor.g, startColor.b, 0);
    }
}

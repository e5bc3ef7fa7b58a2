// Stand-in for the Vector Graphics package's SVGImage, a UI graphic showing a vector sprite (headless; nothing is drawn).
namespace UnityEngine.UI
{
    public class SVGImage : Graphic
    {
    }
}

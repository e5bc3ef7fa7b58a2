// Stand-in for DOTween's DG.Tweening enums Ease, LoopType, PathType, PathMode (the values the game uses).
namespace DG.Tweening
{
    public enum Ease
    {
        Linear,
        OutQuad,
        OutCubic
    }

    public enum LoopType
    {
        Restart,
        Yoyo
    }

    public enum PathType
    {
        Linear
    }

    public enum PathMode
    {
        Full3D
    }
}

// Stand-in for DOTween's DG.Tweening delegates TweenCallback, DOGetter<T>, DOSetter<T>.
namespace DG.Tweening
{
    public delegate void TweenCallback();

    public delegate T DOGetter<out T>();

    public delegate void DOSetter<in T>(T value);
}

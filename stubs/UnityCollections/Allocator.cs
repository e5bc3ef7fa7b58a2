// Stand-in for Unity.Collections.Allocator (headless engine stand-in; native memory kinds, all plain arrays here).
namespace Unity.Collections
{
    public enum Allocator
    {
        TempJob
    }
}

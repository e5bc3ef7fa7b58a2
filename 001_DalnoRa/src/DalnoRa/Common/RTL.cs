namespace DalnoRa.Common
{
    /// <summary>
    /// Right-to-left text support. The game only keeps an empty reference to it.
    /// </summary>
    public class RTL
    {
    }
}

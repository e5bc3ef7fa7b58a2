/*
 * Eleven item categories, valued 0 to 10 in declaration order.
 */
namespace DalnoRa.Core
{
    public enum ItemType
    {
        store,
        sale,
        Booster,
        life,
        vip,
        ball,
        afterGameItem,
        gift,
        coins,
        spinWheel,
        safe
    }
}

/*
 * Three death kinds, numbered 0 to 2 in declaration order.
 */
namespace DalnoRa.Core
{
    public enum TypeDeath
    {
        moves,
        crushed,
        not
    }
}

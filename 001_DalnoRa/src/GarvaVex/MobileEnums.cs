/*
 * Three small enums for spin kind, reward kind and wheel theme.
 */
namespace GarvaVex
{
    public enum TypeSpin { Usual, X3 }
    public enum RewardType { Coin, Diamond, Time, Magnet, Shield }
    public enum WheelTheme { Theme1, Theme2 }
}

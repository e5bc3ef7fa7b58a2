/// <summary>
/// The item a bonus tile gives when a ball passes it: one more ball, or a diamond that turns the ball.
/// </summary>
public enum BonusItemTypes
{
    BallPlusOne,
    Diamond
}

/*
 * Eighteen transaction contexts, valued 0 to 17 in declaration order; inserting a member mid-list
 * shifts every later value.
 */
namespace DalnoRa.Core
{
    public enum TransactionContext
    {
        store,
        sale1,
        sale2,
        beforeGameBooster,
        inGameBooster,
        vip,
        life,
        moves,
        bomb3Lines,
        ballRandom,
        ballSelected,
        gift,
        dailyReward,
        rewardedVideo,
        winMainGame,
        spinWheel,
        safe1,
        safe2
    }
}

/*
 * Settles a finished run. It turns the raw exp, coin and score into final values using the double
 * flags, the level bonus and the bonus of the avatar in use. It then adds the coins and exp,
 * submits the score, and stores exp as LevelHighest when exp is larger. Last, it raises
 * ActionSettleOver with the results and the new-record flags.
 */
using System.Linq;
using System.Collections.Generic;

class SettleCommand : Command
{
    public void Execute(int score, int coin, int exp, float isExpDouble, float isCoinDouble, float LvUpPercent, int taskRewardCoinNum = 0)
    {
        int tempExp = 0;
        int tempCoin = 0;
        int tempScore = 0;
        bool isNewScore = false;
        bool isNewLevel = false;

        // Example: with exp 10, a flag of 0 gives 20 and any other value gives (int)(20f) × 2 =
        // 40.
        if (isExpDouble == 0)
        {
            tempExp = exp * 2;
        }       
        else
        {
            tempExp = (int)(exp * 2f) * 2;
        }
        // Example: with coin 15, a flag of 0 gives 15 and any other value gives 30.
        if (isCoinDouble == 0)
        {
            tempCoin = coin;
        }       
        else
        {
            tempCoin = (int)(coin * 2);
        }

        IEnumerable<AvatarData> result = ObjectManager.MyPkgModel.AvatarList.Where(q => q.IsUsing == true);
        // Example: score 1000, LvUpPercent 0.1 and an in-use avatar adding 0.2 give (int)(1000 ×
        // 1.3) = 1300; this requires an avatar marked as in use.
        tempScore = (int)(score * (1 + LvUpPercent + result.FirstOrDefault().ScoreAdd));

                
        // This comparison runs before AddScoreCommand, so the stored score is still the old one.
        if (tempScore > ObjectManager.MyPkgModel.Score)
        { 
            isNewScore = true;           
        }

        ObjectManager.MyPkgModel.AddCoin(tempCoin);

        new AddExpCommand().Execute(tempExp);

        // A new best becomes the player's score and may change the rank among friends.
        new AddScoreCommand().Execute(tempScore);

        // The raw exp, not tempExp, is compared with LevelHighest and stored when it is larger.
        if (exp > ObjectManager.MyPkgModel.LevelHighest)
        {
            isNewLevel = true;
            ObjectManager.MyPkgModel.LevelHighest = exp;
        }

        RaiseEvent(NotifyEventTypes.ActionSettleOver.ToString(), new SettleOverEventArgs() 
        { 
            Coin = tempCoin.ToString(),
            Exp = tempExp.ToString(),
            Score = tempScore.ToString(),
            LVUpPercent = LvUpPercent,
            TaskRewardCoinNum = taskRewardCoinNum,
            IsCoinDouble = isCoinDouble,
            IsExpDouble = isExpDouble,
            NewRecordLevel = isNewLevel,
            NewRecordScore = isNewScore
        });    
    }
}

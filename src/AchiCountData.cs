/*
 * Threshold achievement: Match compares a reported value with CountNeed for the matching log type
 * and latches IsAchieve once it is reached.
 */
using System;

public class AchiCountData : AchiData
{
    public AchiCountData():base()
    {

    }

    public override bool Match(LogRecordTypes type, object value)
    {
        if (LogType != type || IsAchieve)
        {
            return false;    
        }

        bool result = false;

        int count = Convert.ToInt32(value);
        if (count >= CountNeed)
        {
            result = true;
            IsAchieve = true;
        }

        return result;
    }
}

// 经验值几率
[System.Serializable]
public class ExpOddData
{
    // 5点经验值几率
    public string OddExp5;

    // 10点经验值几率
    public string OddExp10;

    // 25点经验值几率
    public string OddExp25;

    // 35点经验值几率
    public string OddExp35;

    // 50点经验值几率
    public string OddExp50;

    // 100点经验值几率
    public string OddExp100;
}

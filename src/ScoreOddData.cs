// 星星值几率
[System.Serializable]
public class ScoreOddData
{
    // 5点星星值几率
    public string OddScore5;

    // 10点星星值几率
    public string OddScore10;

    // 25点星星值几率
    public string OddScore25;

    // 35点星星值几率
    public string OddScore35;

    // 50点星星值几率
    public string OddScore50;

    // 100点星星值几率
    public string OddScore100;
}

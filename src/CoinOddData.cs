// 硬币值几率
[System.Serializable]
public class CoinOddData
{
    // 5点硬币值几率
    public string OddCoin5;

    // 10点硬币值几率
    public string OddCoin10;

    // 25点硬币值几率
    public string OddCoin25;

    // 35点硬币值几率
    public string OddCoin35;

    // 50点硬币值几率
    public string OddCoin50;

    // 100点硬币值几率
    public string OddCoin100;
}

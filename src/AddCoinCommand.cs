/// <summary>
/// Shows a loading notice, then asks the buy service to buy the given number of coins.
/// </summary>
class AddCoinCommand : Command
{
    public void Execute(int coinCount)
    {
        SceneManager.UINotice(UINoticeStatus.Loading, string.Empty, string.Empty);

        ServiceManager.Instance.Request(ServiceManager.Instance._BuyService.BuyCoinAction, coinCount.ToString());
    }
}

/*
 * Drives each shop purchase through the real screens with GameHost taps, waits with GameHost.Run
 * for an event or state change, and checks that the client's PackageModel and the server's
 * PlayerRecord moved by the same amount. Each instance goes home first, collects popped-out
 * notices into m_notices and counts the engine exceptions already raised, so NoErrors only fails
 * on exceptions from its own test. SMS payments run through a Billing subclass installed as
 * AndroidZhuoZhiBuyApi.Instance. Billing records each pay code, then either reports success itself
 * or passes the call to the instance kept in s_billing, which Dispose puts back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// The shop's jobs, each tapped through from the ready screen on the screens that RootPanelManager
/// shows, against the stand-in server.
/// </summary>
public class ShopTests : IDisposable
{
    /// <summary>The billing stand-in, kept while a test replaces it.</summary>
    private static AndroidZhuoZhiBuyApi s_billing;
    /// <summary>
    /// The egg's possible pets. Tests take the first one the server record lacks as the pet a hatch
    /// yields, and fill the record with all of them to force the cream outcome.
    /// </summary>
    private static readonly int[] EggPets = { 3001001, 3001002, 3001003, 3001004, 3001005 };

    /// <summary>
    /// Every UINoticePopOut argument raised while this instance is registered, in order; tests read
    /// the last one to see which toast or dialog appeared.
    /// </summary>
    private readonly List<MessageAgrs> m_notices = new List<MessageAgrs>();
    /// <summary>
    /// Engine exception count taken in the constructor; NoErrors skips that many, so exceptions
    /// from earlier tests are ignored.
    /// </summary>
    private readonly int m_errors;

    /// <summary>
    /// Client-side totals; Record below is the server's copy, and most tests compare a before/after
    /// delta on both.
    /// </summary>
    private static PackageModel Pkg { get { return ObjectManager.MyPkgModel; } }
    private static PlayerRecord Record { get { return GameHost.Server.Player; } }
    private static SubView Sub { get { return GameHost.Sub; } }

    public ShopTests()
    {
        // Every tap path below starts from the home screen, so this runs before anything else.
        GameHost.Home();
        // Only the first construction captures the billing instance; later ones keep it, so
        // Dispose restores the same object even if Instance still holds a test's Billing.
        s_billing = s_billing ?? AndroidZhuoZhiBuyApi.Instance;
        // Registered per instance and removed in Dispose; otherwise notices from later tests would
        // also land in this instance's list.
        NotifyManager.AddEventHandler(NotifyEventTypes.UINoticePopOut.ToString(), OnNotice);
        // Taken after Home, so exceptions raised while navigating home are not counted against the
        // test.
        m_errors = EngineHost.Exceptions.Count;
    }

    public void Dispose()
    {
        NotifyManager.RemoveEventHandler(NotifyEventTypes.UINoticePopOut.ToString(), OnNotice);
        // Undoes any Bill call, so later tests and unpaid passes reach the kept billing again.
        AndroidZhuoZhiBuyApi.Instance = s_billing;
    }

    [Fact]
    public void DailyRewardAddsTheDaysCoins()
    {
        // Today's prize untaken, the welcome screen's button opens the daily reward.
        Record.LoginPrizeTaken = false;
        // With the prize marked untaken, logging in again is what brings up the daily reward view.
        GameHost.LogInAgainAndGoOn();
        DaylyFeverView view = Sub.DaylyFeverView;
        // Run's result is asserted, so the test fails if the view never becomes active.
        Assert.True(GameHost.Run(() => view.gameObject.activeInHierarchy));
        // Totals are read before the tap so the check is a delta: with 500 coins and a RewardCoin
        // of 100, both sides must read 600.
        int coins = Pkg.Coin, recordCoins = Record.Coins;
        // Count gives a live counter of "PackageCoin" events from now on; waiting on it ensures
        // the coin update has arrived before comparing.
        Func<int> coinEvents = GameHost.Count("PackageCoin");

        GameHost.Tap(view, "OnGetButton");

        Assert.True(GameHost.Run(() => coinEvents() > 0));
        Assert.Equal(coins + PlayerSetting.RewardCoin, Pkg.Coin);
        Assert.Equal(recordCoins + PlayerSetting.RewardCoin, Record.Coins);
        Assert.True(Record.LoginPrizeTaken);
        // LoginTimes counts days from 1 while m_daylyItemList is indexed from 0, so day 3's flag
        // is item 2.
        Assert.True(view.m_daylyItemList[PlayerSetting.LoginTimes - 1].m_flagSprite.gameObject.activeSelf);
        NoErrors();
    }

    [Fact]
    public void HatchingACoinEggGivesTheServersNewPet()
    {
        // Trims the server record first, so the pet chosen on the next line is the one the server
        // will hand out.
        RecordHoldsOnlyThePlayersPets();
        // First throws if the record already holds every egg pet.
        int newPet = EggPets.First(id => !Record.Pets.ContainsKey(id));
        PetmodelView view = PetShop();
        // One right step moves the pet tab to the coin egg, priced 1000 as the next assert shows.
        GameHost.Tap(view, "SelectRightItemButton");
        Assert.Equal("1000", view.EggPriceLable.text);
        int coins = Pkg.Coin;

        GameHost.Tap(view, "BuyButton");

        string name = ConfigManager.Instance.GetPetByID(newPet).Name;
        // Waits for the reveal label to show the new pet's configured name.
        Assert.True(GameHost.Run(() => view.GetNewPetPetNameLable.text == name));
        // Thirty more frames let the reveal finish before the level, skill items and break panel
        // are read.
        GameHost.Frames(30);
        Assert.Equal(coins - 1000, Pkg.Coin);
        Assert.Equal(1, Pkg.PetList.Single(p => p.PetID == newPet).PetLevel);
        Assert.Equal(1, Record.Pets[newPet]);
        Assert.NotEmpty(view.GetAPetHideGroup.GetComponentsInChildren<SkillItem>());
        // The break panel stays hidden because a pet was given instead of cream.
        Assert.False(view.BreakPanel.activeSelf);
        NoErrors();
    }

    [Fact]
    public void AnEggWhosePetsAreAllOwnedGivesCream()
    {
        // Adds every missing egg pet at level 1 under the record's lock, so the egg has no pet
        // left to give.
        lock (Record)
        {
            // ToList copies the missing ids first, because the ForEach writes to the same
            // dictionary the Where reads.
            EggPets.Where(id => !Record.Pets.ContainsKey(id)).ToList().ForEach(id => Record.Pets[id] = 1);
        }
        PetmodelView view = PetShop();
        // Without stepping, the pet tab opens on the egg priced 10 diamonds, the one charged
        // below.
        Assert.Equal("10", view.EggPriceLable.text);
        int pets = Pkg.PetList.Count, cream = Pkg.Cream, diamonds = Pkg.Diamond, recordCream = Record.Cream;
        // Waiting on ActionUseDragonFly marks the cream outcome as finished.
        Func<int> broken = GameHost.Count(NotifyEventTypes.ActionUseDragonFly.ToString());

        GameHost.Tap(view, "BuyButton");

        Assert.True(GameHost.Run(() => broken() > 0));
        // Traced: 10 diamonds out and 20 cream in on both sides, with the pet count unchanged.
        Assert.Equal(diamonds - 10, Pkg.Diamond);
        Assert.Equal(cream + 20, Pkg.Cream);
        Assert.Equal(recordCream + 20, Record.Cream);
        Assert.Equal(pets, Pkg.PetList.Count);
        NoErrors();
    }

    [Fact]
    public void ChoosingAPetOnTheCarouselPutsItInUse()
    {
        // Prefers an owned egg pet not in use; when FirstOrDefault finds none, HatchAPet buys one.
        PetData pet = Pkg.PetList.FirstOrDefault(p => !p.IsUsing && EggPets.Contains(p.PetID)) ?? HatchAPet();
        PetmodelView view = MyPets();
        // Single requires exactly one carousel item bound to this pet; its icon is what gets
        // tapped.
        GameObject icon = view.ThePetList.Single(item => item.PetData == pet).IconObject;
        GameHost.Tap(icon);
        Assert.Equal(pet.PetName, view.PetNameLable.text);
        // The detail button tells of the pet shown, not of the first item of the shop's list.
        GameHost.Tap(view, "PetDetailButton");
        Assert.Equal(pet.PetDetail, view.DetailLable.text);
        GameHost.Tap(view, "PetDetailButton");

        // On the player's-pets screen, BuyButton selects the shown pet instead of buying.
        GameHost.Tap(view, "BuyButton");

        Assert.True(GameHost.Run(() => pet.IsUsing));
        Assert.Equal(pet.PetID, Record.PetInUse);
        // Single with a predicate checks that exactly one pet is in use, so the previous one was
        // released.
        Assert.Single(Pkg.PetList, p => p.IsUsing);
        Assert.Equal(pet.AvatarName, ObjectManager.MyMeldaraModel.PetModel.AvatarName);
        Assert.Equal("开始游戏", view.PetSelectLable.text);
        // The icon's Flag child marks the pet in use.
        Assert.True(icon.transform.FindChild("Flag").gameObject.activeSelf);
        NoErrors();
    }

    [Fact]
    public void LevellingUpAPetCostsTheLevelsCream()
    {
        PetmodelView view = MyPets();
        // Uses whichever pet the screen currently shows.
        PetData pet = view.ThePetList[view.CurrentPetIndex].PetData;
        // consts holds per-level costs as strings, with level 1 at index 0; a level 2 pet costs
        // consts[1].
        int level = pet.PetLevel, cost = int.Parse(pet.consts[level - 1]), cream = Pkg.Cream;
        Assert.Equal(cost.ToString(), view.LeveUpCreamCount.text);

        GameHost.Tap(view, "PetLeveUp");

        Assert.True(GameHost.Run(() => pet.PetLevel == level + 1));
        Assert.Equal(cream - cost, Pkg.Cream);
        Assert.Equal(level + 1, Record.Pets[pet.PetID]);
        Assert.Equal("icon_lv" + (level + 1), view.PetLevelSprite.spriteName);
        // After the rise, the label shows the next level's cost: a pet going from 2 to 3 now shows
        // consts[2].
        Assert.Equal(pet.consts[level], view.LeveUpCreamCount.text);
        // One skill label must carry the pet's bonus, written as "+" then ExtraAdd then "%".
        Assert.Contains("+" + pet.ExtraAdd + "%", view.PetsSkillGroupObject.GetComponentsInChildren<SkillItem>().Select(s => s.SkillLabel.text));
        NoErrors();
    }

    [Fact]
    public void BuyingAnAvatarWithCoinsUnlocksIt()
    {
        // 4001002 must start unowned; the tap below buys it for 800 coins.
        AvatarmodelView view = AvatarScreen(4001002);
        Assert.False(view.CurrentData.IsOwn);
        int coins = Pkg.Coin;

        GameHost.Tap(view, "MyBuyButton");

        Assert.True(GameHost.Run(() => view.CurrentData.IsOwn));
        Assert.Equal(coins - 800, Pkg.Coin);
        Assert.Contains(4001002, Record.Avatars);
        // Once the avatar is owned, the select group's label switches to its owned-avatar text.
        Assert.Equal("选择", view.SelectGroup.transform.FindChild("lable").GetComponent<UILabel>().text);
        NoErrors();
    }

    [Fact]
    public void WearingAnOwnedAvatarPutsItInUse()
    {
        // The worn avatar is remembered so the end of the test can put it back.
        int worn = Pkg.GetChooseAvatar().AvatarID;
        // Uses any owned avatar not in use, else buys 4001002 directly through BuyAvatar.
        AvatarData other = Pkg.AvatarList.FirstOrDefault(a => a.IsOwn && !a.IsUsing) ?? BuyAvatar(4001002);
        AvatarmodelView view = AvatarScreen(other.AvatarID);

        GameHost.Tap(view, "MyBuyButton");

        Assert.True(GameHost.Run(() => other.IsUsing));
        Assert.Equal(other.AvatarID, Record.AvatarInUse);
        Assert.Single(Pkg.AvatarList, a => a.IsUsing);
        Assert.Equal("开始游戏", view.SelectGroup.transform.FindChild("lable").GetComponent<UILabel>().text);

        // Restores the starting avatar and waits until both sides agree, so later tests find the
        // same avatar in use.
        Pkg.RqtUseAvatar(worn.ToString());
        Assert.True(GameHost.Run(() => Record.AvatarInUse == worn && Pkg.GetChooseAvatar().AvatarID == worn));
        NoErrors();
    }

    [Fact]
    public void UpgradingASkillCostsItsLevelPrice()
    {
        GameHost.Tap(Sub.MainView, "MyShopButton");
        // The growing tab lists one row per skill.
        GameHost.Tap(Sub.ShopView.SelectModel, "GrowingButton");
        GrowingModelView view = Sub.ShopView.GrowingModel.GetComponent<GrowingModelView>();
        // Single fails unless exactly one row carries skill 6001001.
        ShopViewGrowingItem row = view.GrowingItems.Single(item => item.MyData.SkillID == 6001001);
        int level = row.MyData.CurrentLevel, price = row.MyData.LevelUpPrice, coins = Pkg.Coin;
        // Before its first upgrade the record may lack the skill entirely, which counts as level
        // 0.
        int recordLevel = Record.Skills.ContainsKey(6001001) ? Record.Skills[6001001] : 0;

        // The row's buy button sits under its HideGroup child.
        Press(row, "HideGroup/BuyButton");

        Assert.True(GameHost.Run(() => row.MyData.CurrentLevel == level + 1));
        Assert.Equal(coins - price, Pkg.Coin);
        Assert.Equal(recordLevel + 1, Record.Skills[6001001]);
        // The row label reads "LV" plus the new level, e.g. LV4 after LV3.
        Assert.Equal("LV" + (level + 1), row.Level.text);
        NoErrors();
    }

    [Fact]
    public void DiamondsBoughtWithMoneyAreAddedOncePaid()
    {
        GameHost.Tap(Sub.MainView, "MyGoToDiamondShop");
        DiamondShopView view = Sub.DiamondShopView;
        DiamondShopItemView item = view.DiamondItems.Single(i => i.MyData.ItemID == 5001201);
        // A paid Billing makes Pay send the success message straight into the game.
        Billing billing = Bill(true);
        int diamonds = Pkg.Diamond, recordDiamonds = Record.Diamonds;
        // ActionBuyCoin is the completion event for this diamond item as well.
        Func<int> bought = GameHost.Count(NotifyEventTypes.ActionBuyCoin.ToString());

        Press(item, "BuyButton");

        Assert.True(GameHost.Run(() => bought() > 0));
        // Exactly one Pay call, with the item id as its code.
        Assert.Equal(new[] { "5001201" }, billing.Codes);
        // 5001201 adds 60 diamonds on both sides.
        Assert.Equal(diamonds + 60, Pkg.Diamond);
        Assert.Equal(recordDiamonds + 60, Record.Diamonds);
        NoErrors();
    }

    [Fact]
    public void CoinsAreBoughtWithDiamonds()
    {
        GameHost.Tap(Sub.MainView, "MyBuyCoinButton");
        BuyCoinView view = Sub.BuyCoinView;
        // 5001101 trades 10 diamonds for 1000 coins, checked on both sides below.
        DiamondShopItemView item = view.CoinItems.Single(i => i.MyData.ItemID == 5001101);
        int coins = Pkg.Coin, diamonds = Pkg.Diamond, recordCoins = Record.Coins, recordDiamonds = Record.Diamonds;
        Func<int> bought = GameHost.Count(NotifyEventTypes.ActionBuyCoin.ToString());

        Press(item, "BuyButton");

        Assert.True(GameHost.Run(() => bought() > 0));
        Assert.Equal(coins + 1000, Pkg.Coin);
        Assert.Equal(diamonds - 10, Pkg.Diamond);
        Assert.Equal(recordCoins + 1000, Record.Coins);
        Assert.Equal(recordDiamonds - 10, Record.Diamonds);
        NoErrors();
    }

    [Fact]
    public void CreamIsBoughtWithDiamonds()
    {
        GameHost.Tap(Sub.MainView, "MyBuyCreamButton");
        BuyCreamView view = Sub.buyCreamView;
        // 5001301 trades 10 diamonds for 100 cream; the wait is on "PackageCream" instead of a
        // purchase event.
        DiamondShopItemView item = view.CoinItems.Single(i => i.MyData.ItemID == 5001301);
        int cream = Pkg.Cream, diamonds = Pkg.Diamond, recordCream = Record.Cream;
        Func<int> creamEvents = GameHost.Count("PackageCream");

        Press(item, "BuyButton");

        Assert.True(GameHost.Run(() => creamEvents() > 0));
        Assert.Equal(cream + 100, Pkg.Cream);
        Assert.Equal(diamonds - 10, Pkg.Diamond);
        Assert.Equal(recordCream + 100, Record.Cream);
        NoErrors();
    }

    [Fact]
    public void AvatarsLockedByLevelOrTooDearInCoinsAreNotRequested()
    {
        AvatarmodelView view = AvatarScreen(4001003);
        // 4001003 is refused with a toast, read from the last notice raised.
        GameHost.Tap(view, "MyBuyButton");
        Assert.Equal(UINoticeStatus.ShowToast, m_notices.Last().NoticeState);
        Assert.True(GameHost.Notice.toastView.gameObject.activeInHierarchy);

        // Show steps from the current avatar; 4001004 asks for confirmation in a two-button
        // dialog, which is cancelled.
        Show(view, 4001004);
        GameHost.Tap(view, "MyBuyButton");
        Assert.True(GameHost.Notice.TwoButtonConfirmView.gameObject.activeInHierarchy);
        GameHost.Tap(GameHost.Notice.TwoButtonConfirmView, "MyCancelButton");

        // Ten frames give any request time to start; a Loading notice would mean one had been
        // sent.
        GameHost.Frames(10);
        Assert.DoesNotContain(m_notices, n => n.NoticeState == UINoticeStatus.Loading);
        Assert.DoesNotContain(Record.Avatars, id => id == 4001003 || id == 4001004);
        NoErrors();
    }

    [Fact]
    public void AnAvatarTooDearInDiamondsIsPaidBySmsAndUnlockedOnlyOncePaid()
    {
        // 4001102 is paid through the SMS dialog, not with diamonds.
        AvatarmodelView view = AvatarScreen(4001102);
        RMBPayView notice = GameHost.Notice.rmbPayView;
        int diamonds = Pkg.Diamond, recordDiamonds = Record.Diamonds;
        // The unpaid pass comes first, so the paid pass shows the purchase is still open after a
        // failure.
        foreach (bool paid in new[] { false, true })
        {
            GameHost.Tap(view, "MyBuyButton");
            RMBPayPopOutArgs offer = notice._RMBNoticePopOutArgs;
            // ConvertPayID maps the avatar id to the pay code the dialog should offer.
            Assert.Equal(ObjectManager.ConvertPayID[4001102], offer.PayID);
            // A fresh Billing each pass, so Codes holds only this pass's call.
            Billing billing = Bill(paid);

            GameHost.Tap(notice, "MyOKButton");

            // Unpaid, the test waits for the failure toast with that text; paid, until the avatar
            // is owned. The as and ?. keep a last notice that is not a toast from throwing.
            Assert.True(GameHost.Run(() => paid ? view.CurrentData.IsOwn : (m_notices.Last() as ToastArgs)?.ContentText == "支付失败"));
            Assert.Equal(new[] { offer.PayID }, billing.Codes);
            Assert.Equal(paid, Record.Avatars.Contains(4001102));
            Assert.Equal(paid, view.CurrentData.IsOwn);
        }
        // Neither pass touched diamonds on either side.
        Assert.Equal(diamonds, Pkg.Diamond);
        Assert.Equal(recordDiamonds, Record.Diamonds);
        NoErrors();
    }

    // ---- the screens ----

    /// <summary>The shop's pet tab, which opens on its eggs.</summary>
    private static PetmodelView PetShop()
    {
        GameHost.Tap(Sub.MainView, "MyShopButton");
        GameHost.Tap(Sub.ShopView.SelectModel, "PetButton");
        // The pet tab is a component on the shop's PetModel object.
        return Sub.ShopView.PetModel.GetComponent<PetmodelView>();
    }

    /// <summary>The player's pets, as the ready screen's pet button opens them.</summary>
    private static PetmodelView MyPets()
    {
        GameHost.Tap(Sub.ReadyView, "ChangePetButton");
        // The ready screen's pet button shows the same PetModel object the shop uses.
        return Sub.ShopView.PetModel.GetComponent<PetmodelView>();
    }

    /// <summary>The avatar screen, as the ready screen's avatar button opens it, stepped with its arrow to the avatar.</summary>
    private static AvatarmodelView AvatarScreen(int avatarID)
    {
        GameHost.Tap(Sub.ReadyView, "ChangeAvatarButton");
        AvatarmodelView view = Sub.ShopView.AvatarModel.GetComponent<AvatarmodelView>();
        Show(view, avatarID);
        return view;
    }

    private static void Show(AvatarmodelView view, int avatarID)
    {
        // The screen keeps the avatar it showed last: back to the first, then along to the one asked.
        Pkg.AvatarList.ForEach(a => GameHost.Tap(view, "SelectLeftItemButton"));
        // At most Count right taps, stopping as soon as the shown id matches; the assert below
        // fails if it was never reached.
        for (int i = 0; i < Pkg.AvatarList.Count && view.CurrentData.AvatarID != avatarID; i++)
        {
            GameHost.Tap(view, "SelectRightItemButton");
        }
        Assert.Equal(avatarID, view.CurrentData.AvatarID);
    }

    /// <summary>A tap on the button at that path under the row.</summary>
    private static void Press(Component row, string path)
    {
        // Transform.Find takes a slash-separated path relative to the row.
        GameHost.Tap(row.transform.Find(path));
    }

    // ---- state ----

    private void OnNotice(NotifyArgs e)
    {
        // The cast throws for arguments that are not MessageAgrs.
        m_notices.Add((MessageAgrs)e);
    }

    private void NoErrors()
    {
        // Skip drops the exceptions counted at construction; any later one fails the test.
        Assert.Empty(EngineHost.Exceptions.Skip(m_errors));
    }

    /// <summary>The server hatches the first egg pet its record lacks; it lacks none the player has.</summary>
    private static void RecordHoldsOnlyThePlayersPets()
    {
        lock (Record)
        {
            // Removes record pets missing from the client's list; ToList copies the keys before
            // Remove changes the dictionary.
            Record.Pets.Keys.Where(id => Pkg.PetList.All(p => p.PetID != id)).ToList().ForEach(id => Record.Pets.Remove(id));
        }
    }

    private static PetData HatchAPet()
    {
        // Trimming first makes the egg yield a pet the player lacks, so the list count grows.
        RecordHoldsOnlyThePlayersPets();
        int count = Pkg.PetList.Count;
        // Buys egg "5001001" through the request directly, with no screen.
        Pkg.RqtBuyPetEgg("5001001");
        Assert.True(GameHost.Run(() => Pkg.PetList.Count > count));
        // The newest list entry is taken as the hatched pet.
        return Pkg.PetList.Last();
    }

    private static AvatarData BuyAvatar(int avatarID)
    {
        // Buys through the request directly and waits until the client marks the avatar owned.
        Pkg.RqtBuyItem(avatarID.ToString());
        Assert.True(GameHost.Run(() => Pkg.GetAvatarDataByID(avatarID).IsOwn));
        return Pkg.GetAvatarDataByID(avatarID);
    }

    /// <summary>The SMS billing for this test: the stand-in's unpaid answer, or paid.</summary>
    private static Billing Bill(bool paid)
    {
        Billing billing = new Billing { Paid = paid };
        AndroidZhuoZhiBuyApi.Instance = billing;
        return billing;
    }

    private class Billing : AndroidZhuoZhiBuyApi
    {
        /// <summary>
        /// Paid picks Pay's branch; Codes keeps every pay code passed in, in order.
        /// </summary>
        public bool Paid;
        public readonly List<string> Codes = new List<string>();

        public override void Pay(string payId)
        {
            Codes.Add(payId);
            if (Paid)
            {
                // Posts the success message on the ZhuoZhiPay channel, as a completed payment
                // would arrive.
                AndroidNet_ShareApi.Instance.SendToGame("ZhuoZhiPay", "2000@支付成功");
            }
            else
            {
                // The kept billing handles the unpaid case, which leads to the failure toast the
                // SMS test waits for.
                s_billing.Pay(payId);
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// The shop's jobs, each started at the handler its NGUI button calls, on screens set up as the
/// scene holds them and shown as RootPanelManager shows them, against the stand-in server.
/// </summary>
public class ShopTests : IDisposable
{
    /// <summary>The billing stand-in, kept while a test replaces it.</summary>
    private static AndroidZhuoZhiBuyApi s_billing;
    private static readonly int[] EggPets = { 3001001, 3001002, 3001003, 3001004, 3001005 };

    private readonly List<GameObject> m_views = new List<GameObject>();
    private readonly List<MessageAgrs> m_notices = new List<MessageAgrs>();
    private readonly int m_errors;

    private static PackageModel Pkg { get { return ObjectManager.MyPkgModel; } }
    private static PlayerRecord Record { get { return GameHost.Server.Player; } }

    public ShopTests()
    {
        GameHost.Start();
        s_billing = s_billing ?? AndroidZhuoZhiBuyApi.Instance;
        NotifyManager.AddEventHandler(NotifyEventTypes.UINoticePopOut.ToString(), OnNotice);
        m_errors = EngineHost.Exceptions.Count;
    }

    public void Dispose()
    {
        NotifyManager.RemoveEventHandler(NotifyEventTypes.UINoticePopOut.ToString(), OnNotice);
        AndroidZhuoZhiBuyApi.Instance = s_billing;
        m_views.ForEach(go => UnityEngine.Object.Destroy(go));
        GameHost.Frames(1);
    }

    [Fact]
    public void DailyRewardAddsTheDaysCoins()
    {
        DaylyFeverView view = View<DaylyFeverView>(v => v.m_daylyItemList = Enumerable.Range(1, 7)
            .Select(day => Wire(Child(v.gameObject, "Day" + day).AddComponent<DaylyItemView>())).ToArray());
        view.SetData(PlayerSetting.LoginTimes);
        int coins = Pkg.Coin, recordCoins = Record.Coins;
        Func<int> coinEvents = GameHost.Count("PackageCoin");

        view.SendMessage("OnGetButton");

        Assert.True(GameHost.Run(() => coinEvents() > 0));
        Assert.Equal(coins + PlayerSetting.RewardCoin, Pkg.Coin);
        Assert.Equal(recordCoins + PlayerSetting.RewardCoin, Record.Coins);
        Assert.True(view.m_daylyItemList[PlayerSetting.LoginTimes - 1].m_flagSprite.gameObject.activeSelf);
        NoErrors();
    }

    [Fact]
    public void HatchingACoinEggGivesTheServersNewPet()
    {
        RecordHoldsOnlyThePlayersPets();
        int newPet = EggPets.First(id => !Record.Pets.ContainsKey(id));
        PetmodelView view = PetScreen();
        view.SetEggViewData();
        view.SendMessage("SelectRightItemButton");
        Assert.Equal("1000", view.EggPriceLable.text);
        int coins = Pkg.Coin;

        view.SendMessage("BuyButton");

        string name = ConfigManager.Instance.GetPetByID(newPet).Name;
        Assert.True(GameHost.Run(() => view.GetNewPetPetNameLable.text == name));
        GameHost.Frames(30);
        Assert.Equal(coins - 1000, Pkg.Coin);
        Assert.Equal(1, Pkg.PetList.Single(p => p.PetID == newPet).PetLevel);
        Assert.Equal(1, Record.Pets[newPet]);
        Assert.NotEmpty(view.GetAPetHideGroup.GetComponentsInChildren<SkillItem>());
        Assert.False(view.BreakPanel.activeSelf);
        NoErrors();
    }

    [Fact]
    public void AnEggWhosePetsAreAllOwnedGivesCream()
    {
        lock (Record)
        {
            EggPets.Where(id => !Record.Pets.ContainsKey(id)).ToList().ForEach(id => Record.Pets[id] = 1);
        }
        PetmodelView view = PetScreen();
        view.SetEggViewData();
        Assert.Equal("10", view.EggPriceLable.text);
        int pets = Pkg.PetList.Count, cream = Pkg.Cream, diamonds = Pkg.Diamond, recordCream = Record.Cream;
        Func<int> broken = GameHost.Count(NotifyEventTypes.ActionUseDragonFly.ToString());

        view.SendMessage("BuyButton");

        Assert.True(GameHost.Run(() => broken() > 0));
        Assert.Equal(diamonds - 10, Pkg.Diamond);
        Assert.Equal(cream + 20, Pkg.Cream);
        Assert.Equal(recordCream + 20, Record.Cream);
        Assert.Equal(pets, Pkg.PetList.Count);
        NoErrors();
    }

    [Fact]
    public void ChoosingAPetOnTheCarouselPutsItInUse()
    {
        PetData pet = Pkg.PetList.FirstOrDefault(p => !p.IsUsing && EggPets.Contains(p.PetID)) ?? HatchAPet();
        PetmodelView view = PetScreen();
        view.SetPetViewData();
        GameHost.Frames(2);
        GameObject icon = view.ThePetList.Single(item => item.PetData == pet).IconObject;
        Array.ForEach(icon.GetComponents<UIButtonMessage>(), button => button.OnClick());
        GameHost.Frames(2);
        Assert.Equal(pet.PetName, view.PetNameLable.text);

        view.SendMessage("BuyButton");

        Assert.True(GameHost.Run(() => pet.IsUsing));
        Assert.Equal(pet.PetID, Record.PetInUse);
        Assert.Single(Pkg.PetList, p => p.IsUsing);
        Assert.Equal(pet.AvatarName, ObjectManager.MyMeldaraModel.PetModel.AvatarName);
        Assert.Equal("开始游戏", view.PetSelectLable.text);
        Assert.True(icon.transform.FindChild("Flag").gameObject.activeSelf);
        NoErrors();
    }

    [Fact]
    public void LevellingUpAPetCostsTheLevelsCream()
    {
        PetmodelView view = PetScreen();
        view.SetPetViewData();
        PetData pet = Pkg.PetList.Single(p => p.IsUsing);
        int level = pet.PetLevel, cost = int.Parse(pet.consts[level - 1]), cream = Pkg.Cream;
        Assert.Equal(cost.ToString(), view.LeveUpCreamCount.text);

        view.SendMessage("PetLeveUp");

        Assert.True(GameHost.Run(() => pet.PetLevel == level + 1));
        Assert.Equal(cream - cost, Pkg.Cream);
        Assert.Equal(level + 1, Record.Pets[pet.PetID]);
        Assert.Equal("icon_lv" + (level + 1), view.PetLevelSprite.spriteName);
        Assert.Equal(pet.consts[level], view.LeveUpCreamCount.text);
        Assert.Contains("+" + pet.ExtraAdd + "%", view.PetsSkillGroupObject.GetComponentsInChildren<SkillItem>().Select(s => s.SkillLabel.text));
        NoErrors();
    }

    [Fact]
    public void BuyingAnAvatarWithCoinsUnlocksIt()
    {
        AvatarmodelView view = AvatarScreen(4001002);
        Assert.False(view.CurrentData.IsOwn);
        int coins = Pkg.Coin;

        view.SendMessage("MyBuyButton");

        Assert.True(GameHost.Run(() => view.CurrentData.IsOwn));
        Assert.Equal(coins - 800, Pkg.Coin);
        Assert.Contains(4001002, Record.Avatars);
        Assert.Equal("选择", view.SelectGroup.transform.FindChild("lable").GetComponent<UILabel>().text);
        NoErrors();
    }

    [Fact]
    public void WearingAnOwnedAvatarPutsItInUse()
    {
        int worn = Pkg.GetChooseAvatar().AvatarID;
        AvatarData other = Pkg.AvatarList.FirstOrDefault(a => a.IsOwn && !a.IsUsing) ?? BuyAvatar(4001002);
        AvatarmodelView view = AvatarScreen(other.AvatarID);

        view.SendMessage("MyBuyButton");

        Assert.True(GameHost.Run(() => other.IsUsing));
        Assert.Equal(other.AvatarID, Record.AvatarInUse);
        Assert.Single(Pkg.AvatarList, a => a.IsUsing);
        Assert.Equal("开始游戏", view.SelectGroup.transform.FindChild("lable").GetComponent<UILabel>().text);

        Pkg.RqtUseAvatar(worn.ToString());
        Assert.True(GameHost.Run(() => Record.AvatarInUse == worn && Pkg.GetChooseAvatar().AvatarID == worn));
        NoErrors();
    }

    [Fact]
    public void UpgradingASkillCostsItsLevelPrice()
    {
        GrowingModelView view = View<GrowingModelView>();
        ShopViewGrowingItem row = view.GrowingItems.Single(item => item.MyData.SkillID == 6001001);
        int level = row.MyData.CurrentLevel, price = row.MyData.LevelUpPrice, coins = Pkg.Coin;
        int recordLevel = Record.Skills.ContainsKey(6001001) ? Record.Skills[6001001] : 0;

        Press(row, "HideGroup/BuyButton");

        Assert.True(GameHost.Run(() => row.MyData.CurrentLevel == level + 1));
        Assert.Equal(coins - price, Pkg.Coin);
        Assert.Equal(recordLevel + 1, Record.Skills[6001001]);
        Assert.Equal("LV" + (level + 1), row.Level.text);
        NoErrors();
    }

    [Fact]
    public void DiamondsBoughtWithMoneyAreAddedOncePaid()
    {
        DiamondShopView view = View<DiamondShopView>();
        DiamondShopItemView item = view.DiamondItems.Single(i => i.MyData.ItemID == 5001201);
        Billing billing = Bill(true);
        int diamonds = Pkg.Diamond, recordDiamonds = Record.Diamonds;
        Func<int> bought = GameHost.Count(NotifyEventTypes.ActionBuyCoin.ToString());

        Press(item, "BuyButton");

        Assert.True(GameHost.Run(() => bought() > 0));
        Assert.Equal(new[] { "5001201" }, billing.Codes);
        Assert.Equal(diamonds + 60, Pkg.Diamond);
        Assert.Equal(recordDiamonds + 60, Record.Diamonds);
        NoErrors();
    }

    [Fact]
    public void CoinsAreBoughtWithDiamonds()
    {
        BuyCoinView view = View<BuyCoinView>();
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
        BuyCreamView view = View<BuyCreamView>();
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
        view.SendMessage("MyBuyButton");
        Assert.Equal(UINoticeStatus.ShowToast, m_notices.Last().NoticeState);

        Show(view, 4001004);
        view.SendMessage("MyBuyButton");
        Assert.Equal(UINoticeStatus.TwoButtonConfirm, m_notices.Last().NoticeState);

        GameHost.Frames(10);
        Assert.DoesNotContain(m_notices, n => n.NoticeState == UINoticeStatus.Loading);
        Assert.DoesNotContain(Record.Avatars, id => id == 4001003 || id == 4001004);
        NoErrors();
    }

    [Fact]
    public void AnAvatarTooDearInDiamondsIsPaidBySmsAndUnlockedOnlyOncePaid()
    {
        AvatarmodelView view = AvatarScreen(4001102);
        RMBPayView notice = View<RMBPayView>();
        int diamonds = Pkg.Diamond, recordDiamonds = Record.Diamonds;
        foreach (bool paid in new[] { false, true })
        {
            view.SendMessage("MyBuyButton");
            RMBPayPopOutArgs offer = Assert.IsType<RMBPayPopOutArgs>(m_notices.Last());
            Assert.Equal(ObjectManager.ConvertPayID[4001102], offer.PayID);
            notice.gameObject.SetActive(true);
            notice._RMBNoticePopOutArgs = offer;
            notice.SetData();
            Billing billing = Bill(paid);

            notice.SendMessage("MyOKButton");

            Assert.True(GameHost.Run(() => paid ? view.CurrentData.IsOwn : (m_notices.Last() as ToastArgs)?.ContentText == "支付失败"));
            Assert.Equal(new[] { offer.PayID }, billing.Codes);
            Assert.Equal(paid, Record.Avatars.Contains(4001102));
            Assert.Equal(paid, view.CurrentData.IsOwn);
        }
        Assert.Equal(diamonds, Pkg.Diamond);
        Assert.Equal(recordDiamonds, Record.Diamonds);
        NoErrors();
    }

    // ---- the scene ----

    private PetmodelView PetScreen()
    {
        return View<PetmodelView>(v =>
        {
            Child(v.EggObject, "EggBreakAni");
            Child(v.EggObject, "Egg").AddComponent<UITexture>();
            Child(v.PriceObject, "icon").AddComponent<UISprite>();
            v.GetAPetAnimation.AddComponent<Animation>().AddClip(new AnimationClip { length = 0.5f }, "PopOuIn");
            v.MyPetGrid = Child(v.gameObject, "MyPetGrid").AddComponent<MyGrid>();
            v.MyPetGrid.MyPetModelView = v;
            v.MyPetGrid.MoveObject = Child(v.MyPetGrid.gameObject, "Move");
        });
    }

    /// <summary>The avatar screen, stepped with its arrow to the avatar.</summary>
    private AvatarmodelView AvatarScreen(int avatarID)
    {
        AvatarmodelView view = View<AvatarmodelView>(v =>
        {
            Child(v.SelectGroup, "lable").AddComponent<UILabel>();
            Child(v.PriceGroup, "icon").AddComponent<UISprite>();
            Child(v.PriceGroup, "lable").AddComponent<UILabel>();
            Array.ForEach(new[] { v.Skill1, v.skill2, v.ScoreAdd }, g => Child(g, "lable").AddComponent<UILabel>());
        });
        Show(view, avatarID);
        return view;
    }

    private static void Show(AvatarmodelView view, int avatarID)
    {
        for (int i = 0; i < Pkg.AvatarList.Count && view.CurrentData.AvatarID != avatarID; i++)
        {
            view.SendMessage("SelectRightItemButton");
        }
        Assert.Equal(avatarID, view.CurrentData.AvatarID);
    }

    /// <summary>A view as the scene holds it, destroyed after the test.</summary>
    private T View<T>(Action<T> wire = null) where T : Component
    {
        T view = Scene(wire);
        m_views.Add(view.gameObject);
        return view;
    }

    /// <summary>
    /// A scene object: its blank objects and a widget for each widget reference as its children,
    /// then the scene's own references (wire), then woken.
    /// </summary>
    private static T Scene<T>(Action<T> wire) where T : Component
    {
        GameObject go = new GameObject(typeof(T).Name);
        go.SetActive(false);
        T view = Wire(go.AddComponent<T>());
        wire?.Invoke(view);
        go.SetActive(true);
        return view;
    }

    private static T Wire<T>(T view) where T : Component
    {
        Player.FillBlanks(view);
        foreach (FieldInfo f in view.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            object value = f.GetValue(view);
            if (value is GameObject blank)
            {
                blank.transform.parent = view.transform;
            }
            else if (value == null && f.FieldType.Assembly == typeof(UIWidget).Assembly && typeof(Component).IsAssignableFrom(f.FieldType))
            {
                f.SetValue(view, Child(view.gameObject, f.Name).AddComponent(f.FieldType));
            }
        }
        return view;
    }

    private static GameObject Child(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        child.transform.parent = parent.transform;
        return child;
    }

    /// <summary>A tap on the button at that path under the row, as NGUI delivers it.</summary>
    private static void Press(Component row, string path)
    {
        row.transform.Find(path).GetComponent<UIButtonMessage>().OnClick();
    }

    // ---- state ----

    private void OnNotice(NotifyArgs e)
    {
        m_notices.Add((MessageAgrs)e);
    }

    private void NoErrors()
    {
        Assert.Empty(EngineHost.Exceptions.Skip(m_errors));
    }

    /// <summary>The server hatches the first egg pet its record lacks; it lacks none the player has.</summary>
    private static void RecordHoldsOnlyThePlayersPets()
    {
        lock (Record)
        {
            Record.Pets.Keys.Where(id => Pkg.PetList.All(p => p.PetID != id)).ToList().ForEach(id => Record.Pets.Remove(id));
        }
    }

    private static PetData HatchAPet()
    {
        RecordHoldsOnlyThePlayersPets();
        int count = Pkg.PetList.Count;
        Pkg.RqtBuyPetEgg("5001001");
        Assert.True(GameHost.Run(() => Pkg.PetList.Count > count));
        return Pkg.PetList.Last();
    }

    private static AvatarData BuyAvatar(int avatarID)
    {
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
        public bool Paid;
        public readonly List<string> Codes = new List<string>();

        public override void Pay(string payId)
        {
            Codes.Add(payId);
            if (Paid)
            {
                AndroidNet_ShareApi.Instance.SendToGame("ZhuoZhiPay", "2000@支付成功");
            }
            else
            {
                s_billing.Pay(payId);
            }
        }
    }
}

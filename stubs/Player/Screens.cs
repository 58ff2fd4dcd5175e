// Stand-in of the Unity player: the game's screens, which the "OutsideScene" scene and its
// prefabs hold. Scenes, prefabs and art are not written. The scene's Entrance holds the UI root
// among its Prefabs (InitGameCommand instantiates them once the models exist and keeps them across
// scenes): RootPanelManager with its notice pop-ups, tips banner, background and 2D camera, and
// the screen prefabs that it instantiates (SubView, GamingView, GameOverView, GuideOverView, the
// guides); the Back key's AppSetting and the focus pause's PauseFocus ride on it. Each is a
// placeholder built under an inactive holder by Wire from the views' own fields, with the
// children, rows and names that the code finds (s_layouts), art blank.
using System;
using System.Collections.Generic;
using UnityEngine;

public static partial class Player
{
    /// <summary>How deep Wire builds the views inside a screen.</summary>
    private const int ScreenDepth = 8;
    private static GameObject s_uiRoot;

    /// <summary>The UI root prefab, built once: the scene's copy of it is the game's to make.</summary>
    private static GameObject UIRoot()
    {
        if (s_uiRoot != null)
        {
            return s_uiRoot;
        }
        GameObject holder = new GameObject("ScreenPrefabs");
        holder.SetActive(false);
        RootPanelManager root = Screen<RootPanelManager>(holder, "UIRoot", r =>
        {
            r.SubViewPrefab = Screen<SubView>(holder, "SubView").gameObject;
            r.GamingViewPrefab = Screen<GamingView>(holder, "GamingView").gameObject;
            r.GameOverViewPrefab = Screen<GameOverView>(holder, "GameOverView").gameObject;
            r.GuideOverViewPrefab = Screen<GuideOverView>(holder, "GuideOverView").gameObject;
            r.GuidesPrefab = Screen<GuidesManager>(holder, "Guides").gameObject;
            r.gameObject.AddComponent<AppSetting>();
            r.gameObject.AddComponent<PauseFocus>();
        }, "SubView", "GamingView", "GameOverView", "GuideOverView", "GuideManager");
        s_uiRoot = root.gameObject;
        return s_uiRoot;
    }

    /// <summary>A screen prefab: its references set (setup), the rest wired with its views.</summary>
    private static T Screen<T>(GameObject holder, string name, Action<T> setup = null, params string[] madeByCode) where T : Component
    {
        GameObject go = new GameObject(name);
        go.transform.parent = holder.transform;
        T screen = go.AddComponent<T>();
        setup?.Invoke(screen);
        Wire(screen, ScreenDepth, madeByCode);
        // RootPanelManager shows each screen once it has set it up.
        go.SetActive(typeof(T) == typeof(RootPanelManager));
        return screen;
    }

    /// <summary>
    /// What the views find by name or index beside their fields, as their scene or prefab holds
    /// it: a pop-up starts hidden; a list has its rows; a group shows its label.
    /// </summary>
    private static readonly Dictionary<Type, Action<Component>> s_layouts = new Dictionary<Type, Action<Component>>
    {
        { typeof(NoticeView), Hidden },
        { typeof(GameOverView), Hidden },
        { typeof(SubView), c =>
            {
                // The ready and rank pages sit side by side in the grid that the swipe moves.
                SubView sub = (SubView)c;
                Hidden(sub);
                RankAndReadyTouchView swipe = sub.rankAndReadyTouchView;
                foreach (Component page in new Component[] { sub.ReadyView, sub.RankView, swipe })
                {
                    page.transform.parent = sub.Grid.transform;
                    page.gameObject.SetActive(true);
                }
                sub.RankView.transform.localPosition = new Vector3(640, 0, 0);
                swipe.MoveObject = sub.Grid.transform;
                swipe._ReadyView = sub.ReadyView.gameObject;
                swipe._RankView = sub.RankView.gameObject;
            } },
        { typeof(ShopView), c =>
            {
                ShopView shop = (ShopView)c;
                Wire(shop.SelectModel.AddComponent<SelectModelView>(), ScreenDepth);
                Wire(shop.PetModel.AddComponent<PetmodelView>(), ScreenDepth);
                Wire(shop.AvatarModel.AddComponent<AvatarmodelView>(), ScreenDepth);
                Wire(shop.GrowingModel.AddComponent<GrowingModelView>(), ScreenDepth);
                // RootPanelManager shows the tab that it switches to.
                Array.ForEach(new[] { shop.SelectModel, shop.PetModel, shop.AvatarModel, shop.GrowingModel }, m => m.SetActive(false));
            } },
        { typeof(PetmodelView), c =>
            {
                PetmodelView pet = (PetmodelView)c;
                Child(pet.EggObject, "EggBreakAni");
                Child(pet.EggObject, "Egg").AddComponent<UITexture>();
                Child(pet.PriceObject, "icon").AddComponent<UISprite>();
            } },
        { typeof(AvatarmodelView), c =>
            {
                AvatarmodelView avatar = (AvatarmodelView)c;
                Child(avatar.PriceGroup, "icon").AddComponent<UISprite>();
                foreach (GameObject group in new[] { avatar.SelectGroup, avatar.PriceGroup, avatar.Skill1, avatar.skill2, avatar.ScoreAdd })
                {
                    Child(group, "lable").AddComponent<UILabel>();
                }
            } },
        { typeof(DaylyFeverView), c => ((DaylyFeverView)c).m_daylyItemList = Rows<DaylyItemView>(c, 7) },
        { typeof(GuidesManager), c => ((GuidesManager)c).Guides = Array.ConvertAll(Enum.GetNames(typeof(GuideTypes)), n => Child(c.gameObject, n)) },
        { typeof(ChallengeTaskView), c =>
            {
                ((ChallengeTaskView)c).ComButton.gameObject.AddComponent<UILabel>();
                ((ChallengeTaskView)c).ComButton.gameObject.AddComponent<UISprite>();
            } },
        { typeof(GamingView), c =>
            {
                // The letters collected show by name; the run's item icons are named after their types.
                GamingView gaming = (GamingView)c;
                gaming.BONUS = Array.ConvertAll("BONUS".ToCharArray(), l => Child(c.gameObject, l.ToString()).AddComponent<UISprite>());
                Array.ForEach(gaming.BONUS, l => l.gameObject.AddComponent<TweenScale>());
                Child(gaming.WarmingTag, "Flag").AddComponent<UISprite>();
                GamingViewItems items = Child(c.gameObject, "Items").AddComponent<GamingViewItems>();
                items.Items = new List<GameObject>(Array.ConvertAll(Enum.GetNames(typeof(ItemTypes)), n => Child(items.gameObject, n)));
                items.Items.ForEach(i => i.animation.clip = new AnimationClip());
                Wire(items);
            } },
        { typeof(SettingView), c => Wire(Child(c.gameObject, "Sensitivity").AddComponent<SensitivityController>()) },
        { typeof(HelpView), c => ((HelpView)c).DragPanel.gameObject.AddComponent<UIDraggablePanel>() },
    };

    /// <summary>The panels of a screen start hidden: RootPanelManager shows the one it switches to.</summary>
    private static void Hidden(Component screen)
    {
        foreach (Transform panel in screen.transform)
        {
            panel.gameObject.SetActive(false);
        }
    }

    /// <summary>Rows of a list: a wired view on a child each.</summary>
    private static T[] Rows<T>(Component list, int count) where T : Component
    {
        T[] rows = new T[count];
        for (int i = 0; i < count; i++)
        {
            rows[i] = Child(list.gameObject, typeof(T).Name + (i + 1)).AddComponent<T>();
            Wire(rows[i], ScreenDepth);
        }
        return rows;
    }
}

/*
 * Holds public references to secondary views and two plain GameObjects, with no logic of its own;
 * Unity serializes these fields for Inspector assignment, and nothing here assigns or null-checks
 * them.
 */
using UnityEngine;

public class SubView : MonoBehaviour
{
    public MissionView MissionView;
    public RankView RankView;
    public ReadyView ReadyView;
    public RankAndReadyTouchView rankAndReadyTouchView;
    /// <summary>
    /// Grid and BGObject are plain GameObjects, so callers only get GameObject members such as
    /// SetActive.
    /// </summary>
    public GameObject Grid;
    public SettingView SettingView;
    public ShopView ShopView;
    public MainView MainView;
    public MessageView MessageView;
    public BuyEnegyView BuyEnegyView;
    public BuyCoinView BuyCoinView;
    public BuyCreamView buyCreamView;
    public DiamondShopView DiamondShopView;
    public PersonalInfoView PersonalInfoView;
    public GetEnergyFromFrdView GetEnergyFromFrdView;
    public HelpView HelpView;
    public PropagandaView PropagandaView;
    public DaylyFeverView DaylyFeverView;
    public NearByView NearByView;
    public invitationView InvitationView;
    public GameObject BGObject;
}

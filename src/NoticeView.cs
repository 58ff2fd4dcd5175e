/*
 * Holds inspector-assigned references to each popup panel, such as pause, confirmations, loading
 * screens, sharing, rescue, diamond shop, toast and real-money payment, so other code can reach
 * them through one view.
 */
using UnityEngine;

public class NoticeView : View
{
    public GamePauseView GamePause;
    public OneButtonNoticeView OneButtonNoticeView;
    public LoadingView LoadingView;
    public QuitConfirmView QuitConfirmView;
    public TwoButtonConfirmView TwoButtonConfirmView;
    public WarningView WarmingView;
    public LoadingWithPetView LoadingWithPetView;
    public ShareTipsView ShareTipsView;
    public GetGeographyView GetGeographPos;
    public ShareView ShareView;
    public ChallengeTaskView ChallengeTaskView;
    public Rescue RescueNoticView;
    public GameDiamondShopView diamondShopView;
    public ToastView toastView;
    public RMBPayView rmbPayView;
}

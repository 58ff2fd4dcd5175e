/// <summary>
/// Numbers the pop-up notice states from 1 to 30 with no member for 0, so a default-initialized
/// field holds a value outside the list; many show states have a matching Close member.
/// </summary>
public enum UINoticeStatus
{
	GamePause = 1,
	OneButtonNotice = 2,
	Close = 3,
	Loading = 4,
	QuitConfirm = 5,
	GetAPet = 6,
	PetLevelUp = 7,
	TwoButtonConfirm = 8,
	CloseLoading = 9,
	Warming = 10,
	WarmingClose = 11,
	CloseQuiteConfirm = 12,
	LoadingWithPet = 13,
	CloseLoadingWithPet = 14,
	CloseTwoButton = 15,
	CloseOneButton = 16,
	ShareTips = 17,
	GetGeographyPos = 18,
	Share = 19,
	CloseShare = 20,
	Fangchenmi = 21,
	CloseFangchenmi = 22,
	ChallengeTask = 23,
	CloseChallengeTask = 24,
	Rescue = 25,
	CloseRescue = 26,
	GameDiamondShop = 27,
    CloseGameDiamondShop = 28,
    ShowToast = 29,
    ShowRMBPayNotice = 30
}

/*
 * Handles the guide's return button: it shows a loading notice, resets the clear count, leaves
 * guide mode and sends the guide-end request through ServiceManager.
 */
using UnityEngine;
using System.Threading;

public class GuideOverView :MonoBehaviour{

	
	
	
	void MyReturnButton(){
SceneManager.UINotice(UINoticeStatus.Loading, string.Empty, string.Empty);
        ObjectManager.MyMeldaraModel.ClearTimes = 0;
		PlayerSetting.IsGuide = false;
        ServiceManager.Instance.Request(new ParameterizedThreadStart(ServiceManager.Instance._GamePlayService.NewGuideEndAction), string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
	}
}

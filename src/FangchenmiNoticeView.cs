/*
 * The OK button quits the application when Galobaldata.Instance.NogameTime is set, and otherwise
 * closes this notice.
 */
using UnityEngine;

public class FangchenmiNoticeView : MonoBehaviour {
	
	public UILabel NoticeLable;
	//按钮事件
	private void MyOKButton(){
		if(Galobaldata.Instance.NogameTime){
			Application.Quit();
		}else{
			SceneManager.UINotice(UINoticeStatus.CloseFangchenmi, string.Empty, string.Empty);
		}
	}
}

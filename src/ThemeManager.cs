/*
 * Switches which background layer the background camera draws and plays the scripted camera and
 * character animations for entering and leaving fever and for moving to the next world. Awake
 * stores the singleton, shows the ground background and hides the animation camera. EnterFever and
 * ExitFever each start a coroutine: it hides or restores the background camera, plays the two
 * character animations and the camera animation, waits a fixed time, then hides the characters.
 * ChangeTheme moves CrtBGLayer one step forward and starts a similar coroutine, which raises
 * EventChangeThemeOK when it ends.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
public class ThemeManager : MonoBehaviour {
	#region Fields
	/// <summary>
	/// Each background is matched by its GameObject name against the BGLayer enum name; ShowBG
	/// turns on only the one whose name equals layer.ToString().
	/// </summary>
	public List<GameObject> BGs;

	public List<GameObject> MyAvatars;
	public GameObject AnimMeldaraMale;
	public GameObject AnimMeldaraFemale;
	public GameObject AnimCamera;

	public GameObject ThemeFever;
	public GameObject ThemeWorld;

	public Camera CameraTheme;
	public Camera CameraBG;

    /// <summary>
    /// Current layer; ShowNextTheme and ChangeTheme switch on it, and ShowBG is the only place that
    /// normally updates it.
    /// </summary>
    public BGLayer CrtBGLayer;

	/// <summary>
	/// Set in Awake, so Instance is null until this component has woken.
	/// </summary>
	private static ThemeManager m_instance;
	#endregion

	#region Properties
	/// <summary>
	/// Seconds IEEnterFever waits before hiding the two character animations.
	/// </summary>
	public float EnterFeverTime {
		get{
			return 2.35f;
		}
	}

	public float ExitFeverTime {
		get{
			return 1.733f;
		}
	}

	public static ThemeManager Instance {
		get{
			return m_instance;
		}
	}
	#endregion

	#region Methods
	void Awake(){
		m_instance = this;
        ShowBG(BGLayer.BG_Ground);
		AnimCamera.SetActive(false);
	}

    public void ShowBG(BGLayer layer) {

        CrtBGLayer = layer;
        // The enum value is cast straight into the culling mask, so its numeric value acts as a
        // layer bit mask; bit 14 is then always added, so layer 14 stays visible for every
        // background.
        CameraBG.cullingMask = (int)layer;
        CameraBG.cullingMask |= 1 << 14;

		CommonTools.ApplyAllItem<GameObject>(BGs,
		(item) =>{
			if(item.name == layer.ToString()){
				item.SetActive(true);
			}else{
				item.SetActive(false);
			}
		});
	}

    /// <summary>
    /// Turns every avatar off, then turns on only the one named after the model's current Type; if
    /// no name matches, no avatar is shown.
    /// </summary>
    void ChangeType() {
        string avatarName = ObjectManager.MyMeldaraModel.Type.ToString();
		CommonTools.ApplyAllItem<GameObject>(MyAvatars,
		(item) =>{
			item.SetActive(false);
			if(item.name == avatarName){
				item.SetActive(true);
			}
		});
	}

    public void EnterFever() {

        // The avatar is picked before the coroutine starts, so the animation shows the character's
        // current type.
        ChangeType();
		StartCoroutine(IEEnterFever());
    }

	IEnumerator IEEnterFever(){

		ThemeFever.SetActive(true);
		ThemeWorld.SetActive(false);

		CameraBG.gameObject.SetActive(false);

		AnimMeldaraMale.SetActive(true);
		AnimMeldaraFemale.SetActive(true);
		AnimCamera.SetActive(true);

		// Play starts CameraHide and Blend mixes MoveAway in alongside it instead of replacing it.
		AnimCamera.animation.Play("CameraHide");
		AnimCamera.animation.Blend("MoveAway");
		AnimMeldaraMale.animation.Play("MoveAway");
		AnimMeldaraFemale.animation.Play("MoveAway");
		yield return new WaitForSeconds(EnterFeverTime);

		AnimMeldaraMale.SetActive(false);
		AnimMeldaraFemale.SetActive(false);

	}

    public void ExitFever() {

		StartCoroutine(IEExitFever());
    }

	/// <summary>
	/// Does not call ChangeType or touch ThemeFever and ThemeWorld, so it reuses whatever
	/// IEEnterFever left active.
	/// </summary>
	IEnumerator IEExitFever(){

		AnimMeldaraMale.SetActive(true);
		AnimMeldaraFemale.SetActive(true);

		AnimCamera.animation.Play("MoveBack");
		AnimCamera.animation.Blend("CameraShow");
		AnimMeldaraMale.animation.Play("MoveBack");
		AnimMeldaraFemale.animation.Play("MoveBack");
		yield return new WaitForSeconds(ExitFeverTime);

		AnimMeldaraMale.SetActive(false);
		AnimMeldaraFemale.SetActive(false);
		// The animation camera is hidden only here, not at the end of IEEnterFever, so it stays
		// active for the whole fever.
		AnimCamera.SetActive(false);

		CameraBG.gameObject.SetActive(true);
	}

    /// <summary>
    /// Only Ground to Island and Island to Block are handled; from Block or any other layer nothing
    /// changes.
    /// </summary>
    public void ShowNextTheme() {
        switch (CrtBGLayer) {
            case BGLayer.BG_Ground:
                ShowBG(BGLayer.BG_Island);
                break;
            case BGLayer.BG_Island:
                ShowBG(BGLayer.BG_Block);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Returns how long the transition lasts in seconds so callers can wait for it. For example,
    /// from Ground it shows Island and returns 6.833. From any layer other than Ground or Island it
    /// returns 0 and starts no coroutine.
    /// </summary>
    public float  ChangeTheme() {

		float time = 0;
		string animName = string.Empty;

		CameraTheme.farClipPlane = 500f;

        switch (CrtBGLayer) {
            case BGLayer.BG_Ground:
				animName = "MoveIsland";
                // The new background is chosen at once, but the coroutine hides CameraBG until the
                // animation ends.
                ShowBG(BGLayer.BG_Island);
				time = 6.833f;
                break;
            case BGLayer.BG_Island:
				animName = "MoveBlock";
                ShowBG(BGLayer.BG_Block);
				time = 6.733f;
                break;
        }

		// animName stays empty for every layer without a case above.
		if(animName != string.Empty){
			StartCoroutine(IEChangeTheme(time, animName));
		}

		return time;
    }

	/// <summary>
	/// Public iterator, so it only runs when passed to StartCoroutine; calling it on its own does
	/// nothing.
	/// </summary>
	public IEnumerator IEChangeTheme(float time, string animName){

		ChangeType();
		ThemeFever.SetActive(false);
		ThemeWorld.SetActive(true);
		
		CameraBG.gameObject.SetActive(false);
		AnimCamera.SetActive(true);
		
		AnimMeldaraMale.SetActive(true);
		AnimMeldaraFemale.SetActive(true);
		AnimMeldaraMale.animation.Play(animName);
		AnimMeldaraFemale.animation.Play(animName);
		AnimCamera.animation.Play(animName);
		
		yield return new WaitForSeconds(time);
		
		CameraBG.gameObject.SetActive(true);
		AnimMeldaraMale.SetActive(false);
		AnimMeldaraFemale.SetActive(false);
		AnimCamera.SetActive(false);

        // Raised only after all animation objects are hidden and the background camera is back;
        // FanAbility clears its fan list on this event.
        NotifyManager.RaiseEvent(NotifyEventTypes.EventChangeThemeOK.ToString(), null);
	}

	public void FlyInGame(){

		// The main camera is turned off here and is not turned back on anywhere in this class.
		Camera.main.gameObject.SetActive(false);
		CameraBG.gameObject.SetActive(false);

		float time = 6.833f;
		string animName = "MoveIsland";
		CameraTheme.farClipPlane = 500f;

		ShowBG(BGLayer.BG_Island);
		// ShowBG(Island) has just set CrtBGLayer to Island, so it is reset to Ground.
		// StartCoroutine runs IEChangeTheme up to its first yield right away. The final
		// ShowBG(Ground) then leaves the ground background in place for when CameraBG returns.
		CrtBGLayer = BGLayer.BG_Ground;
		StartCoroutine(IEChangeTheme(time, animName));
		ShowBG(BGLayer.BG_Ground);

	}
	#endregion

}

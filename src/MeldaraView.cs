/*
 * Drives the on-screen player character from a MeldaraModel. Unless the model is stopped, each
 * frame Update ticks timed abilities, reacts to rising or falling, turns the body, tracks level
 * and height milestones, sums fan forces, applies gravity, moves the CharacterController and then
 * has the camera follow. Changes to the model's State, Type and AdditionState reach BindModel
 * handlers, which swap animations, face materials and effect objects. InitModel must be called
 * before Start, because Start's Init reads the model to place the body, bind handlers, spawn pets
 * and raise boost events. Velocity is stored on the model and changed here every frame, while fan
 * force and the rise or fall phase live in view fields shared by the per-frame checks.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MeldaraView : View
{
    /// <summary>
    /// Set by InitModel. Every handler and per-frame step dereferences it, so it must be assigned
    /// before Start runs.
    /// </summary>
    private MeldaraModel m_meldaraModel;

    /// <summary>
    /// A single reused args object. OnControllerColliderHit overwrites TargetView on each hit
    /// instead of allocating a new one.
    /// </summary>
    private PhyItemArgs m_phyItemArgs;

    /// <summary>
    /// Fetched in InitCamera. Update calls Folloing on it last, after the body has moved for the
    /// frame.
    /// </summary>
    private CameraMainManager m_cameraMain;

    /// <summary>
    /// Vertical phase recorded by CheckDrop, so the rise, stop and fall reactions fire once per
    /// transition rather than every frame.
    /// </summary>
    private enum SpeedState
    {
        Raise,
        Drop,
        Stay
    }

    private SpeedState m_speedState;

    /// <summary>
    /// Holds the local offsets for the surround pets. InitSurroundPets indexes m_poses by clone
    /// number, so CloneNum must not exceed the four entries here.
    /// </summary>
    public MeldaraView()
        : base()
    {
        m_poses = new Vector3[] { new Vector3(-20, 0), new Vector3(20, 0), new Vector3(-40, 0), new Vector3(40, 0) };

        m_pets = new List<PetViewEffect>();

        m_phyItemArgs = new PhyItemArgs();
    }

    private Vector3 m_posRecord;

    /// <summary>
    /// Object that carries the legacy Animation component. AnimRush deactivates it and AnimRushEnd
    /// or the fever and theme animations reactivate it.
    /// </summary>
    public GameObject Animator;

    /// <summary>
    /// Absolute horizontal speed captured when the Stand state arrives. AnimStand compares it to
    /// exactly 0, 50 and 100.
    /// </summary>
    private float m_speedStandAbs;

    /// <summary>
    /// Family of the last animation started. AnimStand and AnimDJump branch on it to choose
    /// transition clips.
    /// </summary>
    private AnimTypes m_animType;

    /// <summary>
    /// Random pick made in AnimSpring's neutral branch. AnimDJump reads it later so the double jump
    /// continues the same clip variant.
    /// </summary>
    private bool m_jumpAnim;

    //各种状态
    public GameObject Parachute;
    public GameObject Rocket;
    public GameObject Magnet;
    public GameObject Antimagnet;
    public GameObject FlyTexiao;
    public GameObject Shield;

    public GameObject DustPos;
    public GameObject FootPos;

    public GameObject SpringFever;   

    public GameObject TailL;
	public GameObject TailR;

    public GameObject Rescue;
    public GameObject RescueEnd;
    public GameObject Struggle;

    /// <summary>
    /// Turned off in the last second of fever by Gravity and turned back on by ExitFeverTime and
    /// AnimRescueEnd.
    /// </summary>
    public GameObject BodyCollision;

    /// <summary>
    /// ChooseAvatar shows only the entries whose GameObject name matches the requested type name.
    /// </summary>
    public GameObject[] MyAvatars;

    public Material MtrFaceNormal;
    public Material MtrFaceFear;
    public Material MtrFaceHappy;
    public Material MtrFaceSad;
    public GameObject MeldaraFace;
    private FaceTypes m_faceType;

    public void InitModel(MeldaraModel meldaraModel)
    {
        m_meldaraModel = meldaraModel;
    }

    /// <summary>
    /// InitCamera needs m_myTransform, which InitMovingData sets, so InitCamera must run after
    /// InitMovingData. InitAvatar runs first so effect objects start hidden before any handler can
    /// show them.
    /// </summary>
    void Init()
    {
        InitAvatar();

        InitMovingData();

        RegisterEventHandler();

        InitPet();

        InitBoost();

        InitSurroundPets();

        InitCamera();

    }

    void Start()
    {
        Init();
    }

    /// <summary>
    /// CheckDrop reads m_fanSpeed before GetFanSpeed recomputes it, so it sees the previous frame's
    /// fan force. Gravity then folds this frame's fan force into the velocity, Moving applies it,
    /// and the camera follows the final position.
    /// </summary>
    void Update()
    {
        // While stopped, no ability timing, physics, movement or camera follow happens.
        if (m_meldaraModel.Stop)
            return;

        CommonTools.ApplyAllItem(m_meldaraModel.TimelyAbilities, delegate(TimelyAbility item) { item.Timing(); });

        CheckDrop();

        BodyRotate();

        CheckLevel();

        CheckPos();

        GetFanSpeed();

        Gravity();

        Moving();

        m_cameraMain.Folloing();
    }



    #region 相机设置
    /// <summary>
    /// 相机设置
    /// </summary>
    void InitCamera()
    {
        m_cameraMain = Camera.main.GetComponent<CameraMainManager>();
        m_cameraMain.InitPos(m_myTransform);
    }
    #endregion

    void InitBoost()
    {
        // Raises one OperateBoost event per boost ID, in list order. An empty list raises nothing.
        if (m_meldaraModel.BoostIDs.Count != 0)
        {
            CommonTools.ApplyAllItem<int>(m_meldaraModel.BoostIDs, delegate(int item)
                       {
                           RaiseEvent(NotifyEventTypes.OperateBoost.ToString(), new BoostArgs { BoostID = item });
                       });
        }
    }

    /// <summary>
    /// Hits are ignored during Rush. Otherwise the PhyItemView is read from the hit collider's
    /// parent, so colliders tagged PhyItem must be children of an object that carries PhyItemView.
    /// </summary>
    void OnControllerColliderHit(ControllerColliderHit hit)
    {
        if (m_meldaraModel.State != MeldaraStates.Rush && hit.gameObject.CompareTag("PhyItem"))
        {
            GameObject parent = hit.transform.parent.gameObject;

            PhyItemView phyItemView = parent.GetComponent<PhyItemView>();

            phyItemView.OnTrigger();

            m_phyItemArgs.TargetView = phyItemView;

            RaiseEvent(NotifyEventTypes.EventHitPhyItem.ToString(), m_phyItemArgs);
        }
    }

    #region 各种状态改变后做出相应改变
    /// <summary>
    /// Runs on every State change. FlyTexiao is visible only while in TJump. States with no case
    /// below, such as Walk, leave the current animation running.
    /// </summary>
    void StateChangeHandle(NotifyArgs e)
    {
        if (m_meldaraModel.State == MeldaraStates.TJump)
        {
            FlyTexiao.SetActive(true);
        }
        else if (FlyTexiao.activeSelf)
        {

            FlyTexiao.SetActive(false);

        }

        switch (m_meldaraModel.State)
        {
            case MeldaraStates.Jump:
                AnimJump();
                break;
            case MeldaraStates.Spring:
                AnimSpring();
                break;
            case MeldaraStates.DJump:
                AnimDJump();
                break;
            case MeldaraStates.TJump:
                AnimTJump();
                break;
            case MeldaraStates.Drop:
                AnimDrop();
                break;
            case MeldaraStates.Glide:
                AnimGlide();
                break;
            case MeldaraStates.GlideEnd:
                AnimGlideEnd();
                break;
            case MeldaraStates.Rush:
                AnimRush();
                break;
            case MeldaraStates.RushEnd:
                AnimRushEnd();
                break;
            case MeldaraStates.Parachute:
                AnimParachute();
                break;
            case MeldaraStates.ParachuteEnd:
                AnimParachuteEnd();
                break;
            case MeldaraStates.Stand:
                AnimStand();
                break;
            // Entering PrepareFeverTime also cancels a PrepareTheme coroutine that is still
            // running.
            case MeldaraStates.PrepareFeverTime:
                AnimPrepareFever();
                ActionPrepareFever();
                break;
            case MeldaraStates.EnterFeverTime:
                ActionFeverTime();
                break;
            // Parks the body, shows the tails and starts the timed display of the surround pets.
            case MeldaraStates.InFeverTime:
                AnimInFever();
                InFeverTime();
                ShowSurroundPets();
                break;
            case MeldaraStates.ExitFeverTime:
                ExitFeverTime();
                break;
            case MeldaraStates.OutFeverTime:
                AnimOutFeverTime();
                break;
            case MeldaraStates.Dying:
                AnimDying();
                break;
            case MeldaraStates.Struggle:
                AnimStruggle();
                break;
            case MeldaraStates.Rescue:
                AnimRescue();
                break;
            case MeldaraStates.RescueEnd:
                AnimRescueEnd();
                break;
            case MeldaraStates.PrepareTheme:
                ActionPrepareTheme();
                break;
            case MeldaraStates.ChangeTheme:
                ActionChangeTheme();
                break;
        }
    }

    /// <summary>
    /// Uses the text of the Type value as the avatar name, so each avatar GameObject must be named
    /// exactly as a Type value.
    /// </summary>
    void TypeChangeHandle(NotifyArgs e)
    {
        ChooseAvatar(m_meldaraModel.Type.ToString());
    }

    /// <summary>
    /// Reacts only to the latest change in AdditionChange, not to the full set. Cases with no
    /// action here get their effects elsewhere: the gravity variants in Gravity, and the parachute
    /// and tails through AnimParachute and AnimSuperJump.
    /// </summary>
    void AdditionStateChangeHandle(NotifyArgs e)
    {
        switch (m_meldaraModel.AdditionChange)
        {
            case MeldaraAdditionState.None:
                break;
            case MeldaraAdditionState.Magnet:
                Magnet.SetActive(true);
                break;
            case MeldaraAdditionState.CancelMagnet:
                Magnet.SetActive(false);
                break;
            case MeldaraAdditionState.AntiMagnet:
                Antimagnet.SetActive(true);
                break;
            case MeldaraAdditionState.CancelAntiMagnet:
                Antimagnet.SetActive(false);
                break;
            case MeldaraAdditionState.SuperGravity:
                break;
            case MeldaraAdditionState.CancelSuperGravity:
                break;
            case MeldaraAdditionState.LittleGravity:
                break;
            case MeldaraAdditionState.CancelLittleGravity:
                Parachute.SetActive(false);
                break;
            case MeldaraAdditionState.SuperJump:
                break;
            case MeldaraAdditionState.CancelSuperJump:
                TailL.SetActive(false);
                TailR.SetActive(false);
                break;
            case MeldaraAdditionState.WithShield:
                Shield.SetActive(true);
                break;
            case MeldaraAdditionState.CancelShield:

                Shield.SetActive(false);
                break;
            case MeldaraAdditionState.GetHurt:
                AnimGetHurt();
                break;
            case MeldaraAdditionState.CancelGetHurt:
       
                break;
            case MeldaraAdditionState.HurtAfter:
                break;
            case MeldaraAdditionState.CancelHurtAfter:
                break;
        }
    }
    #endregion

    /// <summary>
    /// The string names decide which model property change goes to which handler.
    /// </summary>
    void RegisterEventHandler()
    {
        BindModel(m_meldaraModel, "Type", TypeChangeHandle);
        BindModel(m_meldaraModel, "AdditionState", AdditionStateChangeHandle);
        BindModel(m_meldaraModel, "State", StateChangeHandle);
    }

    #region 取消Lucas身体对象
    /// <summary>
    /// Stopping by name only affects coroutines started through the string overload, which is how
    /// ActionPrepareTheme starts PrepareTheme.
    /// </summary>
    void ActionPrepareFever()
    {
        StopCoroutine("PrepareTheme");
    }

    void ActionFeverTime()
    {
        SpringFever.SetActive(false);
    }

    /// <summary>
    /// Moves the body to (0, 0, -1000) for the whole fever. ExitFeverTime puts it back at a height
    /// derived from LevelGroup.
    /// </summary>
    void InFeverTime()
    {
        m_myTransform.position = new Vector3(0, 0, -1000);

        TailL.SetActive(true);
        TailR.SetActive(true);
    }

    void ExitFeverTime()
    {
        BodyCollision.SetActive(true);
        m_posRecord = Vector3.zero;
        // Example: LevelGroup 3 gives 3 * 384 + 96 - 85 = 1163. x and z are reset to zero.
        m_posRecord.y = m_meldaraModel.LevelGroup * 384 + 96 - 85;
        m_myTransform.position = m_posRecord;

        TailL.SetActive(false);
        TailR.SetActive(false);
    }

    void ActionPrepareTheme()
    {
        StartCoroutine("PrepareTheme");
    }

    /// <summary>
    /// Tweens to ThemePos over one second, waits that same second, then plays the prepare pose.
    /// </summary>
    IEnumerator PrepareTheme()
    {
        TweenPosition.Begin(gameObject, 1, m_meldaraModel.ThemePos);
        yield return new WaitForSeconds(1);
        AnimPrepareTheme();
    }

    void ActionChangeTheme()
    {
        PlanetView.Instance.DelLevel(m_meldaraModel.LevelGroup);
        Vector3 pos = Vector3.zero;
        // Example: LevelGroup 3 gives 4 * 384 + 96 - 75 = 1557, which places the body one group
        // above the level just removed.
        pos.y = (m_meldaraModel.LevelGroup + 1) * 24 * 8 * 2 + 96 - 75;
        transform.position = pos;
    }
    #endregion
    #region 状态转换动画
    void AnimStand()
    {
        // The landing sound and dust play only when arriving from an airborne or special
        // animation, not from None, Stand, Walk or Run.
        if (m_animType != AnimTypes.None && m_animType != AnimTypes.Stand && m_animType != AnimTypes.Walk && m_animType != AnimTypes.Run)
        {
            AudioManager.Instance.Play(AudioTypes.Landed);
            MeldaraEffectFactory.Instance.ShowDust(DustPos.transform.position);
        }

        m_speedStandAbs = Mathf.Abs(m_meldaraModel.MovingSpeed.x);

        // At zero speed, a landing from any non-stand animation plays a matching transition clip
        // once. After that, each time nothing is playing, an idle clip is chosen: Random.Range(0,
        // 30) returns 0 to 29, so Stand2, Stand3 and Stand4 each have a 1 in 30 chance and Stand1
        // has 27 in 30.
        if (m_speedStandAbs == 0)
        {
            if (m_animType != AnimTypes.None && m_animType != AnimTypes.Stand)   //non standing state
            {
                if (m_animType == AnimTypes.Walk || m_animType == AnimTypes.Run)//running state = stop running
                    Animator.animation.Play("Stand1");
                else if (m_animType == AnimTypes.Glide)
                {
                    Animator.animation.Play("Glide4");
                    Animator.animation.PlayQueued("Stand1");
                }
                else if (m_animType == AnimTypes.Parachute)
                {
                    Animator.animation.Play("Parachute05");
                }
                else//is falling
                {
                    Animator.animation.Play("Jump0_5");
                    Animator.animation.PlayQueued("Stand1");
                }

                m_animType = AnimTypes.Stand;
            }
            else if (!Animator.animation.isPlaying)
            {
                int r = Random.Range(0, 30);

                switch (r)
                {
                    case 1:
                        Animator.animation.Play("Stand2");
                        break;
                    case 2:
                        Animator.animation.Play("Stand3");
                        break;
                    case 3:
                        Animator.animation.Play("Stand4");
                        break;
                    default:
                        Animator.animation.Play("Stand1");
                        break;
                }
            }
        }

        // The comparisons are exact: only speeds of exactly 50 or 100 start Walk or Run. Any other
        // non-zero speed leaves the current clip playing.
        if (m_speedStandAbs == 50 && m_animType != AnimTypes.Walk)
        {
            Animator.animation.Play("Walk");

            m_animType = AnimTypes.Walk;
        }

        if (m_speedStandAbs == 100 && m_animType != AnimTypes.Run)
        {
            Animator.animation.Play("Run");

            m_animType = AnimTypes.Run;
        }
    }

    /// <summary>
    /// Queues rise, apex and fall clips. Sets Jump1 so a following double jump picks the Jump2_1
    /// pair.
    /// </summary>
    void AnimJump()
    {
        Animator.animation.Play("Jump1_1");
        Animator.animation.PlayQueued("Jump1_3");

        Animator.animation.PlayQueued("Jump0_4");

        m_animType = AnimTypes.Jump1;
    }

    void AnimSpring()
    {
        // Strong upward speed above 440 takes precedence, then horizontal speed beyond ±100.
        // Otherwise Random.Range(0, 10) >= 3 holds for 3 to 9, so the Jump1 variant is chosen 7
        // times in 10.
        if (m_meldaraModel.MovingSpeed.y > 440)
        {
            Animator.animation.Play("Jump2_1_1");
            Animator.animation.PlayQueued("Jump2_1_2");
        }
        else if (m_meldaraModel.MovingSpeed.x > 100)
        {
            Animator.animation.Play("Jump2_3");
            Animator.animation.PlayQueued("Jump0_4");
        }
        else if (m_meldaraModel.MovingSpeed.x < -100)
        {
            Animator.animation.Play("Jump2_4");
            Animator.animation.PlayQueued("Jump0_4");
        }
        else
        {
            m_jumpAnim = Random.Range(0, 10) >= 3;

            if (m_jumpAnim)
            {
                Animator.animation.Play("Jump1_1");
                Animator.animation.PlayQueued("Jump1_3");
            }
            else
            {
                Animator.animation.Play("Jump2_1_1");
                Animator.animation.PlayQueued("Jump2_1_2");
            }

            Animator.animation.PlayQueued("Jump0_4");
        }

        m_animType = AnimTypes.Spring;
    }

    /// <summary>
    /// Coming from Jump1, the Jump2_1 pair always plays. Coming from Spring, the pair is picked
    /// from m_jumpAnim. From any other animation, only the queued fall clip is added.
    /// </summary>
    void AnimDJump()
    {
        if (m_animType == AnimTypes.Jump1)
        {
            Animator.animation.Play("Jump2_1_1");
            Animator.animation.PlayQueued("Jump2_1_2");
        }

        if (m_animType == AnimTypes.Spring)
        {
            if (m_jumpAnim)
            {
                Animator.animation.Play("Jump2_1_1");
                Animator.animation.PlayQueued("Jump2_1_2");
            }
            else
            {
                Animator.animation.Play("Jump2_2_1");
                Animator.animation.PlayQueued("Jump2_2_2");
            }
        }

        Animator.animation.PlayQueued("Jump0_4");

        m_animType = AnimTypes.Jump2;

        MeldaraEffectFactory.Instance.ShowDTJump(FootPos.transform.position);
    }

    /// <summary>
    /// Plays the triple-jump clip and shows the same foot effect as the double jump.
    /// </summary>
    void AnimTJump()
    {
        Animator.animation.Play("Jump3");
        Animator.animation.PlayQueued("Jump0_4");

        m_animType = AnimTypes.Jump3;

        MeldaraEffectFactory.Instance.ShowDTJump(FootPos.transform.position);
    }

    void AnimDrop()
    {
        Animator.animation.Play("Jump0_4");

        m_animType = AnimTypes.Drop;
    }

    void AnimParachute()
    {
        // The parachute shows only while LittleGravity is held. CheckDrop also calls this method
        // when a fall begins.
        if (m_meldaraModel.IsHaveAdditionState(MeldaraAdditionState.LittleGravity))
        {
            Parachute.SetActive(true);
            Animator.animation.Play("Parachute4");

            m_animType = AnimTypes.Parachute;
        }
    }

    void AnimParachuteEnd()
    {
        Parachute.SetActive(false);
    }

    void AnimGlide()
    {
        Animator.animation.Play("Glide1");
        Animator.animation.PlayQueued("Glide2");

        m_animType = AnimTypes.Glide;
    }

    void AnimGlideEnd()
    {
        Animator.animation.Play("Glide3");
        Animator.animation.PlayQueued("Jump0_4");
    }

    void AnimRush()
    {
        // Samples Stand1 at time zero before hiding, so the body reappears in a neutral pose when
        // AnimRushEnd reactivates it.
        Animator.animation.Stop();
        Animator.SampleAnimation(Animator.animation.GetClip("Stand1"), 0);
        Animator.SetActive(false);
        Rocket.SetActive(true);
    }

    /// <summary>
    /// Swaps the rocket back for the body and continues straight into the falling clip.
    /// </summary>
    void AnimRushEnd()
    {
        Rocket.SetActive(false);
        Animator.SetActive(true);
        AnimDrop();
    }

    /// <summary>
    /// Gravity calls this every frame once fever time is within 1.3 seconds of its end.
    /// </summary>
    void AnimAddSpeed()
    {
        Animator.animation.Play("Fly2");
        Animator.animation.PlayQueued("Fly3");
    }

    void AnimGetHurt()
    {
        ChangeFace(FaceTypes.Sad);
        // Sends HurtFlicker with the current Type to the components on this GameObject.
        SendMessage("HurtFlicker", m_meldaraModel.Type);
    }

    void AnimDying()
    {
        ChangeFace(FaceTypes.Sad);
        Animator.animation.Play("Dying");
    }

    void AnimStruggle()
    {
        Struggle.SetActive(true);
        // Struggle and Rescue both shift the body down 210 units on entry.
        m_myTransform.position += new Vector3(0, -210, 0);
        Animator.animation.Play("Fly2");
        ChangeFace(FaceTypes.Happy);
    }

    void AnimRescue()
    {
        Rescue.SetActive(true);
        m_myTransform.position += new Vector3(0, -210, 0);
        Animator.animation.Play("Fly2");
        ChangeFace(FaceTypes.Happy);
    }

    void AnimRescueEnd()
    {
        // Raises RescueEnd before collision is restored and the end effect is shown.
        RaiseEvent(NotifyEventTypes.RescueEnd.ToString(),null);
        BodyCollision.SetActive(true);
        Rescue.SetActive(false);
        RescueEnd.SetActive(true);
    }

    void AnimPrepareFever()
    {
        Rocket.SetActive(false);
        Animator.SetActive(true);
        SpringFever.SetActive(true);
        ChangeFace(FaceTypes.Normal);
        Animator.animation.Play("Fly0");

        // Setting FeverTime means a later AnimStand treats the landing as airborne: it plays the
        // landing sound and dust, then Jump0_5 followed by Stand1.
        m_animType = AnimTypes.FeverTime;
    }

    void AnimInFever()
    {
        ChangeFace(FaceTypes.Normal);
        Animator.animation.Play("Fly1");
        Animator.animation.PlayQueued("Fly3");
    }

    void AnimOutFeverTime()
    {
        Animator.animation.Play("Landed");
    }

    void AnimPrepareTheme()
    {
        Rocket.SetActive(false);
        Animator.SetActive(true);
        ChangeFace(FaceTypes.Normal);
        Animator.animation.Play("Fly0");

        m_animType = AnimTypes.FeverTime;
    }
    #region 特效
    void AnimSuperJump()
    {
        // Called when a rise begins. The tails appear only if SuperJump is held.
        if (m_meldaraModel.IsHaveAdditionState(MeldaraAdditionState.SuperJump))
		{
			TailL.SetActive(true);
			TailR.SetActive(true);
		}
	}

    void AnimSuperJumpEnd()
    {
        // Hides the tails only while SuperJump is still held. Once it is cancelled,
        // AdditionStateChangeHandle hides them instead.
        if (m_meldaraModel.IsHaveAdditionState(MeldaraAdditionState.SuperJump))
        {
			TailL.SetActive(false);
			TailR.SetActive(false);
        }
    }
    #endregion

    /// <summary>
    /// Plays each named clip in turn, waiting the full length of each clip before starting the
    /// next.
    /// </summary>
    IEnumerator PlayAnimQueue(params string[] animNames)
    {
        for (int i = 0; i < animNames.Length; i++)
        {
            Animator.animation.Play(animNames[i]);
            yield return new WaitForSeconds(Animator.animation[animNames[i]].length);
        }
    }
    #endregion

    #region 化身设置
    /// <summary>
    /// Hides every effect object so that only state handlers bring them up, then shows the starting
    /// avatar.
    /// </summary>
    void InitAvatar()
    {
        Parachute.SetActive(false);
        Rocket.SetActive(false);
        Magnet.SetActive(false);
        Antimagnet.SetActive(false);
        TailL.SetActive(false);
        TailR.SetActive(false);
        FlyTexiao.SetActive(false);
        Shield.SetActive(false);

        Rescue.SetActive(false);
        RescueEnd.SetActive(false);
        Struggle.SetActive(false);
        SpringFever.SetActive(false);
        ChooseAvatar(m_meldaraModel.InitAvatarName);
    }

    /// <summary>
    /// Deactivates every avatar, then reactivates those whose name matches. If no name matches,
    /// every avatar stays hidden.
    /// </summary>
    void ChooseAvatar(string typeName)
    {
        CommonTools.ApplyAllItem<GameObject>(MyAvatars, delegate(GameObject item)
        {
            item.SetActive(false);
            if (item.name == typeName)
                item.SetActive(true);
        });
    }

    /// <summary>
    /// Assigns a material only when the face type actually changes, so per-frame calls from
    /// CheckDrop are cheap.
    /// </summary>
    void ChangeFace(FaceTypes type)
    {
        if (m_faceType != type)
        {
            m_faceType = type;
            switch (m_faceType)
            {
                case FaceTypes.Normal:
                    MeldaraFace.renderer.material = MtrFaceNormal;
                    break;
                case FaceTypes.Fear:
                    MeldaraFace.renderer.material = MtrFaceFear;
                    break;
                case FaceTypes.Happy:
                    MeldaraFace.renderer.material = MtrFaceHappy;
                    break;
                case FaceTypes.Sad:
                    MeldaraFace.renderer.material = MtrFaceSad;
                    break;
            }

        }
    }
    #endregion

    #region 移动设置
    private Transform m_myTransform;

    private CharacterController m_myController;

    /// <summary>
    /// Places the body at the model's Position. It also creates the commands and args that
    /// CheckLevel and CheckPos use, so it must run before the first Update.
    /// </summary>
    void InitMovingData()
    {
        m_myController = GetComponent<CharacterController>();

        m_myTransform = transform;

        m_myTransform.position = m_meldaraModel.Position;

        m_levelChangeCommand = new LevelChangeCommand();

        m_feverChangeCommand = new FeverChangeCommand();

        m_meldaraPosChange = new MeldaraPosChangeArgs();
    }

    /// <summary>
    /// Vertical motion always goes through the CharacterController, so it collides. Horizontal
    /// motion collides only in Walk; in other states the position is written directly and passes
    /// through obstacles.
    /// </summary>
    void Moving()
    {
        if (!m_meldaraModel.IsMoving)
            return;

        Vector3 speedY = Vector3.zero;

        speedY.y = m_meldaraModel.MovingSpeed.y;

        // Converts speed in units per second into this frame's displacement.
        speedY.y *= Time.deltaTime;

        Vector3 speedX = Vector3.zero;

        speedX.x = m_meldaraModel.MovingSpeed.x;

        // Spring and fan side forces only apply in states ordered before PrepareFeverTime. This
        // relies on the MeldaraStates enum order.
        if (m_meldaraModel.State < MeldaraStates.PrepareFeverTime)
        {
            speedX.x += m_meldaraModel.SpringSpeed.x;

            speedX.x += m_fanSpeed.x;
        }

        // After scaling, the clamp below keeps x within -50 to 50. Example: at x 45, a step of +10
        // becomes 5 and the body ends at 50.
        speedX.x *= Time.deltaTime;

        //限制X位置
        speedX.x = Mathf.Clamp(speedX.x, -50 - m_myTransform.position.x,  //左限制
                                            50 - m_myTransform.position.x); //右限制

        m_myController.Move(speedY);

        if (m_meldaraModel.State == MeldaraStates.Walk)
        {
            m_myController.Move(speedX);
        }
        else 
        {
            m_myTransform.position += speedX;
        }    
    }
    #endregion

    #region 动力参数设置
    /// <summary>
    /// During fever, elapsed time accumulates. With MyFeverTime 8, the speed-up clip starts from
    /// 6.7 seconds, and from 7 seconds collision is turned off and upward speed grows by 1000 per
    /// second. In Rescue, velocity is left unchanged.
    /// </summary>
    void Gravity()
    {
        if (m_meldaraModel.State == MeldaraStates.InFeverTime)
        {
            m_meldaraModel.InFeverTime += Time.deltaTime;
            if (m_meldaraModel.InFeverTime >= m_meldaraModel.MyFeverTime - 1.3f)
                AnimAddSpeed();
            if (m_meldaraModel.InFeverTime >= m_meldaraModel.MyFeverTime - 1)
            {
                BodyCollision.SetActive(false);
                m_meldaraModel.MovingSpeed.y += 1000 * Time.deltaTime;
            }
        }
        else if (m_meldaraModel.State != MeldaraStates.Rescue)
        {
            m_meldaraModel.MovingSpeed.y -= m_meldaraModel.Gravity * Time.deltaTime;
            // Extra gravity applies only while falling: SuperGravity doubles it, while
            // LittleGravity adds back half, for a net of 0.5 times gravity.
            if (m_meldaraModel.MovingSpeed.y < 0)
            {
                if (m_meldaraModel.IsHaveAdditionState(MeldaraAdditionState.SuperGravity))
                {
                    m_meldaraModel.MovingSpeed.y -= m_meldaraModel.Gravity * Time.deltaTime;
                }
                else if (m_meldaraModel.IsHaveAdditionState(MeldaraAdditionState.LittleGravity))
                {
                    m_meldaraModel.MovingSpeed.y += 0.5f * m_meldaraModel.Gravity * Time.deltaTime;
                }
            }

            if (m_meldaraModel.Gravity != 0)
            {
                // Linear drag that pulls speed toward zero. Example: speed -300 with deltaTime
                // 0.02 becomes -300 + 18 = -282. Falling with plain gravity G settles where -G -
                // 3v = 0, at v = -G / 3.
                m_meldaraModel.MovingSpeed.y -= 3 * m_meldaraModel.MovingSpeed.y * Time.deltaTime;
            }

            if (m_fanSpeed.y != 0)
            {
                // Fan lift is added and the result is capped at 500 upward, but the cap applies
                // only on frames with a vertical fan force.
                m_meldaraModel.MovingSpeed.y += m_fanSpeed.y * Time.deltaTime;
                m_meldaraModel.MovingSpeed.y = Mathf.Min(m_meldaraModel.MovingSpeed.y, 500);
            }

            // Horizontal spring speed decays toward zero at 200 per second and never crosses zero.
            // Example: 300 reaches zero after 1.5 seconds.
            if (m_meldaraModel.SpringSpeed.x > 0)
            {
                m_meldaraModel.SpringSpeed.x -= 200 * Time.deltaTime;
                if (m_meldaraModel.SpringSpeed.x < 0)
                    m_meldaraModel.SpringSpeed.x = 0;
            }
            if (m_meldaraModel.SpringSpeed.x < 0)
            {
                m_meldaraModel.SpringSpeed.x += 200 * Time.deltaTime;

                if (m_meldaraModel.SpringSpeed.x > 0)
                    m_meldaraModel.SpringSpeed.x = 0;
            }
        }
    }
    #endregion

    #region 摆动与倾斜角度
    private Vector3 m_angel;

    void BodyRotate()
    {

        // Rotation is frozen while the game is paused, so no tweens start at time scale zero.
        if (Time.timeScale == 0)
            return;
        // While walking, the body turns to face its direction of travel, or faces forward when
        // stopped.
        if (m_meldaraModel.State == MeldaraStates.Walk)
        {
            if (m_meldaraModel.MovingSpeed.x > 0)
            {
                if (m_angel.y != -90)
                {
                    m_angel.y = -90;
                    TweenRotation.Begin(Animator, 0.3f, Quaternion.Euler(m_angel));
                }
            }
            else if (m_meldaraModel.MovingSpeed.x < 0)
            {
                if (m_angel.y != 90)
                {
                    m_angel.y = 90;
                    TweenRotation.Begin(Animator, 0.3f, Quaternion.Euler(m_angel));
                }
            }
            else if (m_angel.y != 0)
            {
                m_angel.y = 0;
                TweenRotation.Begin(Animator, 0.3f, Quaternion.Euler(m_angel));
            }
        }
        else if (m_meldaraModel.State == MeldaraStates.Rush)
        {
            // Converts the speed ratio from radians to degrees. Example: x 0 gives -90, the middle
            // of the clamp range, and x equal to y gives -45, which is clamped to -60.
            float angel = 57.29578f * Mathf.Atan(m_meldaraModel.MovingSpeed.x / (m_meldaraModel.MovingSpeed.y));//ΔX/ΔY

            angel -= 90;

            Rocket.transform.localEulerAngles = new Vector3(Mathf.Clamp(angel, -120, -60), -90, -90);
        }
        else
        {
            // Lean is -45 for speed above 30 and 45 for speed below -30. It straightens only when
            // speed drops under 20 in magnitude, so between 20 and 30 the current lean is kept.
            if (m_meldaraModel.MovingSpeed.x > 30.000002f)
            {
                if (m_angel.y != -60)
                {
                    m_angel.y = -45;
                    TweenRotation.Begin(Animator, 0.3f, Quaternion.Euler(m_angel));
                }
            }
            if (m_meldaraModel.MovingSpeed.x < -30.000002f)
            {
                if (m_angel.y != 60)
                {
                    m_angel.y = 45;
                    TweenRotation.Begin(Animator, 0.3f, Quaternion.Euler(m_angel));
                }
            }
            if (Mathf.Abs(m_meldaraModel.MovingSpeed.x) < 20)
            {
                if (m_angel.y != 0)
                {
                    m_angel.y = 0;
                    TweenRotation.Begin(Animator, 0.3f, Quaternion.Euler(m_angel));
                }
            }
        }
    }
    #endregion

    #region 获取风扇效果
    private Vector3 m_fanSpeed;

    void GetFanSpeed()
    {
        // Rebuilt from zero on every call, so fans that leave the model's list stop pushing at
        // once. Fans have no effect during Rush and Rescue.
        m_fanSpeed = Vector3.zero;

        if (m_meldaraModel.State != MeldaraStates.Rush && m_meldaraModel.FanViews.Count > 0 && m_meldaraModel.State != MeldaraStates.Rescue)
        {
            CommonTools.ApplyAllItem<FanView>(m_meldaraModel.FanViews, delegate(FanView item)
                       {
                           Vector3 dis = m_myTransform.position - item.transform.position;
                           Vector3 speed = Vector3.zero;
                           FanModel fanModel = item.PhyItemModel as FanModel;
                           if (fanModel.FanSpeed.x != 0)
                           {
                               // Example: FanSpeed.x 100 with SpeedAttenuation -2 gives 40 at a
                               // distance of 3. At a distance of 6 it would give -20, which the
                               // next check zeroes so the push never reverses.
                               speed.x = fanModel.FanSpeed.x + Mathf.Abs(dis.x) * 10 * fanModel.SpeedAttenuation;

                               if (speed.x * fanModel.FanSpeed.x < 0)
                                   speed.x = 0;
                           }

                           if (fanModel.FanSpeed.y != 0)
                           {
                               speed.y = fanModel.FanSpeed.y + dis.y * 10 * fanModel.SpeedAttenuation;

                               // Multiplies by 1 plus the fractional part of Time.time, so the
                               // vertical push ramps from 1 to nearly 2 times its value within
                               // each second.
                               speed.y *= (Time.time - Mathf.Floor(Time.time) + 1);
                           }



                           m_fanSpeed += speed;
                       });
        }
    }
    #endregion

    #region 各种动作的检查
    /// <summary>
    /// Speeds between -10 and 10 that are not exactly zero change nothing. A rise above 10 shows a
    /// happy face only above 200 when no fan acts; with a fan it shows fear and the falling clip.
    /// Zero speed resets the face every frame. A fall below -10 fires once per fall and raises
    /// EventDropBegin.
    /// </summary>
    void CheckDrop()
    {
        if (!m_meldaraModel.IsMoving)
            return;

        if (m_meldaraModel.MovingSpeed.y > 10 && m_speedState != SpeedState.Raise)
        {
            if (m_fanSpeed.y == 0)
            {
                if (m_meldaraModel.MovingSpeed.y > 200)
                    ChangeFace(FaceTypes.Happy);
            }
            else
            {
                ChangeFace(FaceTypes.Fear);
                AnimDrop();
            }

            m_speedState = SpeedState.Raise;
            AnimSuperJump();
            AnimParachuteEnd();
        }

        if (m_meldaraModel.MovingSpeed.y == 0)
        {
            ChangeFace(FaceTypes.Normal);
            if (m_speedState != SpeedState.Stay)
            {
                m_speedState = SpeedState.Stay;
                AnimSuperJumpEnd();
                AnimParachuteEnd();
            }
        }

        if (m_meldaraModel.MovingSpeed.y < -10 && m_speedState != SpeedState.Drop)
        {   
            ChangeFace(FaceTypes.Fear);

            m_speedState = SpeedState.Drop;
            AnimSuperJumpEnd();
            AnimParachute();
            RaiseEvent(NotifyEventTypes.EventDropBegin.ToString(), null);
        }
    }

    LevelChangeCommand m_levelChangeCommand;

    FeverChangeCommand m_feverChangeCommand;

    void CheckLevel()
    {
        // The cast happens before the division, so the result truncates toward zero. Example: y
        // 1000 gives 828 / 384 = 2, and any y between -212 and 555 gives 0.
        int level = (int)(m_myTransform.position.y - 172) / (24 * 8 * 2);

        // Groups only ever increase here. Normal play tracks LevelGroup and fever tracks
        // FeverGroup, each triggering its command once per new group.
        if (m_meldaraModel.State < MeldaraStates.PrepareFeverTime)
        {
            if (level > m_meldaraModel.LevelGroup)
            {
                m_meldaraModel.LevelGroup = level;
                m_levelChangeCommand.Execute(level);
            }
        }
        else if (m_meldaraModel.State == MeldaraStates.InFeverTime)
        {
            if (level > m_meldaraModel.FeverGroup)
            {
                m_meldaraModel.FeverGroup = level;
                m_feverChangeCommand.Execute(level);
            }
        }
    }

    MeldaraPosChangeArgs m_meldaraPosChange;

    void CheckPos()
    {
        if (PlayerSetting.IsGuide)
            return;

        // Runs only in states ordered at or before Stand, and never in the guide.
        if (m_meldaraModel.State <= MeldaraStates.Stand)
        {
            int meldaraYCeil = Mathf.CeilToInt(m_myTransform.position.y);

            // Advances at most one step per frame. Example: with PosLevel 10 the threshold is 480,
            // so a y of 480.2 rounds up to 481 and the event reports 528.
            if (meldaraYCeil > m_meldaraModel.PosLevel * 48)
            {
                m_meldaraModel.PosLevel++;

                m_meldaraPosChange.MeldaraPos = m_meldaraModel.PosLevel * 48;

                RaiseEvent(NotifyEventTypes.EventMeldaraPosChange.ToString(), m_meldaraPosChange);
            }

            // Example: with PosLevel 11, any y whose ceiling is below 228 raises EventSeeDeath on
            // every frame until the state changes to Dying.
            if (meldaraYCeil < m_meldaraModel.PosLevel * 48 - 300 && m_meldaraModel.State != MeldaraStates.Dying)
            {
                RaiseEvent(NotifyEventTypes.EventSeeDeath.ToString(), null);
            }
        }
    }

    #endregion

    #region 宠物设置
    void InitPet()
    {
        // Creates the main pet parented to this body. Without a PetModel, no pets exist and
        // ShowSurroundPets does nothing.
        if (m_meldaraModel.PetModel != null)
            PetViewFactory.Instance.CreatPet(m_meldaraModel.PetModel, transform);
    }

    Vector3[] m_poses;

    List<PetViewEffect> m_pets;

    void InitSurroundPets()
    {
        int posesIndex = 0;

        if (m_meldaraModel.PetModel != null)
        {
            // Creates CloneNum clones, each at the next offset in m_poses, and turns off the first
            // child when it carries a ParticleSystem. This means each pet object must have at
            // least one child.
            while (m_meldaraModel.PetModel.CloneNum > posesIndex)
            {
                GameObject petObj = PetViewFactory.Instance.CreatPet(m_meldaraModel.PetModel);

                Transform petTrans = petObj.transform;

                PetViewEffect petViewEffect = PetViewFactory.Instance.AddEffect(petObj);

                petTrans.parent = transform;
                petTrans.localPosition = m_poses[posesIndex];
                petTrans.localEulerAngles = new Vector3(15, 180, 0);

                GameObject ball = petTrans.GetChild(0).gameObject;
                ParticleSystem particle = ball.GetComponent<ParticleSystem>();
                if (particle != null)
                    ball.SetActive(false);

                m_pets.Add(petViewEffect);

                posesIndex++;
            }
        }
    }

    void ShowSurroundPets()
    {
        if (m_meldaraModel.PetModel != null)
            StartCoroutine(HideDelay());
    }

    IEnumerator HideDelay()
    {
        // Example: CloneTimePct 0.5 with MyFeverTime 10 shows the clones for 5 seconds before
        // hiding them. The coroutine starts again each time InFeverTime is entered.
        float cloneTime = m_meldaraModel.PetModel.CloneTimePct * m_meldaraModel.MyFeverTime;

        CommonTools.ApplyAllItem<PetViewEffect>(m_pets, delegate(PetViewEffect item) { item.ShowSelf(); });

        yield return new WaitForSeconds(cloneTime);

        CommonTools.ApplyAllItem<PetViewEffect>(m_pets, delegate(PetViewEffect item) { item.HideSelf(); });
    }
    #endregion
}

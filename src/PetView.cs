/*
 * Drives a pet that trails a target transform and now and then fetches an item for it. FixedUpdate
 * records the target's positions into a queue, and Update moves the pet toward positions taken
 * from that queue about m_count points later. Clocking starts the DoWork coroutine when both the
 * time gap and the level gap are met. DoWork swims away, makes an item, comes back and throws the
 * item to the target, then follows again. Fever and theme events pause the pet and hide it; the
 * matching resume events place it back beside the target.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PetView : View
{

    public GameObject Mod;

    //-------- protected --------
    protected PetModel m_petModel;

    /// <summary>
    /// Trail of target positions that the pet follows with a delay.
    /// </summary>
    protected Queue<Vector3> m_targetPosQueue;
    protected Transform m_targetTransform;
    protected Transform m_myTransform;

    /// <summary>
    /// Offset from the target where the pet appears and where it returns.
    /// </summary>
    protected Vector3 m_startPos;

    protected bool m_isFollowing = false;
    
    //控制生成道具
    int m_lastLevel;
    int m_currentLevel;
    private float m_currentTime;

    bool m_isComingBack;
    ItemView m_itemView;

    /// <summary>
    /// Following speed in units per second.
    /// </summary>
    float m_speed = 150;
    /// <summary>
    /// 记录距离
    /// </summary>
    float m_recordDist = 0.1f;
    /// <summary>
    /// 追踪队列大小
    /// </summary>
    int m_count = 20;

    Vector3 m_lastPos;
    Vector3 m_targetPos;

    /// <summary>
    /// 游出去的距离
    /// </summary>
    Vector3 m_distance = new Vector3(0,50,600);

    /// <summary>
    /// Yaw 180 turns the model to face the player; zero turns it away.
    /// </summary>
    Vector3 m_fontAngle = new Vector3(0,180,0);
    Vector3 m_backAngle = Vector3.zero;

    /// <summary>
    /// Must be called before Start, which reads m_targetTransform.
    /// </summary>
    public virtual void Init(PetModel petModel,Transform targetTransform)
    {
        m_petModel = petModel;

        m_targetTransform = targetTransform;

        m_targetPosQueue = new Queue<Vector3>();
        m_startPos = new Vector3(-20, 20, 0);
        m_lastLevel = 0;
        m_currentLevel = 0;
        m_isFollowing = true;
    }

    protected void Start()
    {
        // In guide mode the model starts hidden, and the guide flag is cleared.
        if (ObjectManager.MyMeldaraModel.IsGuide)
        {
            Mod.SetActive(false);
            ObjectManager.MyMeldaraModel.IsGuide = false;
        }
        m_myTransform = transform;
        m_myTransform.position = m_targetTransform.position + m_startPos;
        StartFollow();

        RegistEventHandler();

        var emitters = m_myTransform.GetComponentsInChildren<ParticleSystem>();
        foreach (var emitter in emitters)
        {
            // Child particle systems go to layer 0. Start size is multiplied by 100, and speed and
            // gravity by 10.
            emitter.gameObject.layer = 0;
            emitter.startSize *= 100;
            emitter.startSpeed *= 10;
            emitter.gravityModifier *= 10;
        }
    }

    protected void FixedUpdate()
    {
        if (m_isFollowing)
        {
            RecordTargetPos();
        }
    }

    protected void Update()
    {
        if (m_isFollowing)
        {
            FollowTargetPos();
            Clocking();
        }

        if (m_isComingBack)
        {
            ComingBack();
        }
    }

    #region 核心功能0:追踪
    /// <summary>
    /// 记录位置
    /// </summary>
    void RecordTargetPos()
    {
        Vector3 pos = m_targetTransform.position;
        // A position is stored only when the target has moved more than 0.1, compared squared
        // (0.01), so standing still adds nothing.
        if ((pos - m_lastPos).sqrMagnitude > m_recordDist * m_recordDist)
        {
            m_lastPos = pos;
            m_targetPosQueue.Enqueue(pos);
        }
    }

    void FollowTargetPos()
    {
        // A point is dequeued only while more than m_count are stored, which keeps the lag steady.
        if (m_targetPosQueue.Count > m_count)
        {
            m_targetPos = m_targetPosQueue.Dequeue();
        }

        Vector3 pos = m_myTransform.position;
        if ((m_targetPos - pos).sqrMagnitude > m_recordDist * m_recordDist)
        {
            // At 60 fps one step is 150/60 = 2.5 units.
            m_myTransform.position = Vector3.MoveTowards(pos, m_targetPos, m_speed * Time.deltaTime);

        }
    }

    void EventPauseHandle(NotifyArgs e)
    {
        // Stops a DoWork run partway, so that coroutine may be left before GiveItem.
        StopAllCoroutines();
        TweenPosition tween = GetComponent<TweenPosition>();
        if (tween != null) tween.enabled = false;
        m_isFollowing = false;
        m_isComingBack = false;
        m_targetPosQueue.Clear();

        gameObject.SetActive(false);
    }

    void EventResumeHandle(NotifyArgs e)
    {
        Mod.transform.localEulerAngles = m_fontAngle;
        m_myTransform.position = m_targetTransform.position + m_startPos;
        StartFollow();

        gameObject.SetActive(true);

        Mod.animation.Play("Idle");

        // An item made by an interrupted DoWork is returned to the factory.
        if (m_itemView != null)
        {
            LevelViewFactory.Instance.RecycleItemView(m_itemView);
            m_itemView = null;
        }
    }

    void EventMeldaraPosChangeHandle(NotifyArgs e)
    {
        MeldaraPosChangeArgs args = e as MeldaraPosChangeArgs;

        // Integer division maps position to a level number, e.g. MeldaraPos 100 gives level 2.
        m_currentLevel = args.MeldaraPos / 48;
    }

    void EventMakePetEnvisiableHandel(NotifyArgs e)
    {

    }

    void EventMakepetVisiableHandel(NotifyArgs e)
    {
        PetViewEffect effect = PetViewFactory.Instance.AddEffect(gameObject);
        effect.Show();
    }

    void StartFollow()
    {
        // Unparenting lets the pet move in world space, apart from whatever it was attached to.
        m_myTransform.parent = null;

        for (int i = 0; i < m_count; i++)
        {
            // Fills the queue with a straight path from the pet to the target. With 20 points, i=0
            // is the pet's own position and i=19 is 95% of the way there.
            m_targetPosQueue.Enqueue(Vector3.Lerp(m_myTransform.position, m_targetTransform.position, (float)i / m_count));
        }

        m_isFollowing = true;
    }
    #endregion

    #region 核心功能1:定时爆道具
    /// <summary>
    /// 控制
    /// </summary>
    void Clocking()
    {
        //每多少秒生成一个
        if (m_currentTime >= m_petModel.DeltaTime)
        {
            //多跨多少关卡
            if (m_currentLevel >= m_lastLevel + m_petModel.DeltaLevel)
            {
                // For example, with DeltaLevel 3 and last level 2, the pet fires once it reaches
                // level 5; the timer then starts again from zero.
                m_lastLevel = m_currentLevel;
                m_currentTime = 0;
                StartCoroutine(DoWork());
            }
        }
        else
        {
            // Time builds up only until it reaches DeltaTime; after that the pet waits for enough
            // levels to pass.
            m_currentTime += Time.deltaTime;
        }
    }

    /// <summary>
    /// Timeline: swim out over 1.5 s, make the item at 1.5 s, turn back at 2.5 s, give the item at
    /// 4.0 s, follow again at 5.0 s. Clocking pauses during this because m_isFollowing is false.
    /// </summary>
    IEnumerator DoWork()
    {
        GoAway();

        yield return new WaitForSeconds(1.5f);

        CreatItem();

        yield return new WaitForSeconds(1f);

        ComeBack();

        yield return new WaitForSeconds(1.5f);

        GiveItem();

        yield return new WaitForSeconds(1f);

        StartFollow();
    }

    void GoAway()
    {
        m_isFollowing = false;
        // Clearing the queue lets StartFollow rebuild the path later from wherever the pet is.
        m_targetPosQueue.Clear();
        Mod.transform.localEulerAngles = m_backAngle;
        TweenPosition.Begin(gameObject, 1.5f, m_myTransform.position + m_distance);
    }

    void CreatItem()
    {
        ItemModel itemModel = m_petModel.GetItemModel();
        m_itemView = LevelViewFactory.Instance.GetItemView(itemModel);
        m_itemView.transform.parent = transform;
        m_itemView.transform.localScale = Vector3.one;
        // The item rides with the pet, 20 units above it.
        m_itemView.transform.localPosition = new Vector3(0, 20, 0);
    }

    void ComeBack()
    {
        Mod.transform.localEulerAngles = m_fontAngle;
        m_isComingBack = true;
    }

    void ComingBack()
    {
        // Moves back at 400 units per second toward the usual offset beside the target.
        m_myTransform.position = Vector3.MoveTowards(m_myTransform.position, m_targetTransform.position + m_startPos, 400 * Time.deltaTime);
    }

    void GiveItem()
    {
        m_isComingBack = false;
        Mod.animation.Play("Collect");
        Mod.animation.PlayQueued("Idle");
        // The item is moved under the factory and sent to the target over about a third of a
        // second. The reference is then cleared so a later resume does not recycle it.
        m_itemView.transform.parent = LevelViewFactory.Instance.transform;
        FollowTarget.Follow(m_itemView.gameObject, m_targetTransform.gameObject, 0.3333f);
        AudioManager.Instance.Play(AudioTypes.PetThrowItem);
        m_itemView = null;
    }
    #endregion

    #region 辅助功能
    void RegistEventHandler()
    {
        AddEventHandler(NotifyEventTypes.EventFeverEnter.ToString(), EventPauseHandle);
        AddEventHandler(NotifyEventTypes.EventFeverOut.ToString(), EventResumeHandle);
        AddEventHandler(NotifyEventTypes.EventChangeTheme.ToString(), EventPauseHandle);
        AddEventHandler(NotifyEventTypes.EventChangeThemeOK.ToString(), EventResumeHandle);
        AddEventHandler(NotifyEventTypes.EventMeldaraPosChange.ToString(), EventMeldaraPosChangeHandle);
        AddEventHandler(NotifyEventTypes.EventMakePetInvisiable.ToString(), EventMakePetEnvisiableHandel);
        AddEventHandler(NotifyEventTypes.EventMakepetVisiable.ToString(), EventMakepetVisiableHandel);
    }
    #endregion
}

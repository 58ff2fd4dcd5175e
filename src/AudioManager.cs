/*
 * A Unity component that plays the background music and the one-shot sounds. Start gets or adds an
 * AudioSource, sets it to loop the room music, publishes this component as the static instance and
 * registers the event handlers. The handlers swap the music clip on game start, settlement, fever
 * in and out, dying, rescue and the music toggle, and each acts only while IsMusic is on. The Play
 * overloads look up a clip by the enum name in Audios or UIAudios and play it at this object's
 * position, but only while IsSound is on.
 */
using System;
using System.Linq;

using UnityEngine;

public class AudioManager : View
{
    public AudioClip MusicRoom;
    public AudioClip FeverTime;
    public AudioClip[] MusicsGame;
    public AudioClip[] Audios;
    public AudioClip[] UIAudios;
    public AudioSource Reward;
    /// <summary>
    /// The rocket sound has its own AudioSource, which is why Stop can halt it part way through.
    /// </summary>
    public AudioSource Rocket;
    private AudioSource m_myAudioSource;

    private int m_getRewardIndex = 0;

    /// <summary>
    /// This field is set only in Start, so Instance returns null until this component's Start has
    /// run.
    /// </summary>
    private static AudioManager m_instance;
    public static AudioManager Instance
    {
        get
        {
            return m_instance;
        }
    }

    void Start()
    {
        // Uses an AudioSource already on this object or adds one, so the music always has a source
        // to play through.
        m_myAudioSource = gameObject.GetComponent<AudioSource>();
        if (m_myAudioSource == null)
        {
            m_myAudioSource = gameObject.AddComponent<AudioSource>();
        }
        m_myAudioSource.clip = MusicRoom;
        m_myAudioSource.playOnAwake = false;
        m_myAudioSource.loop = true;
        if (PlayerSetting.IsMusic)
        {
            m_myAudioSource.Play();
        }
        m_instance = this;

        RegistEventHandler();
    }

    public void Play(AudioTypes audioType)
    {
        // The sound setting gates only these one-shot sounds; the music is governed by IsMusic in
        // the handlers below.
        if (!PlayerSetting.IsSound)
        {
            return;
        }

        if (audioType == AudioTypes.Rocket)
        {
            Rocket.Play();
        }
        else if (audioType == AudioTypes.GetReward)
        {
            m_getRewardIndex++;

            // Cycles the clip suffix: starting from 0, the first call gives 1, the seventh gives 7
            // and the eighth gives 0, so the names run from GetReward0 to GetReward7.
            m_getRewardIndex%=8;

            AudioClip audioClip = null;
            
            string audioName = System.Enum.GetName(typeof(AudioTypes), audioType) + m_getRewardIndex.ToString();

            // A linear scan by asset name; if several clips share the name the last one wins, and
            // if none match, audioClip stays null.
            for (int i = 0, count = Audios.Length; i < count; i++)
            {
                if (Audios[i].name == audioName)
                {
                    audioClip = Audios[i];
                }
            }
            
            // Reward clips play at half volume, while the other clips below use PlayClipAtPoint's
            // default full volume.
            AudioSource.PlayClipAtPoint(audioClip, transform.position, 0.5f);
        }
        else
        {
            AudioClip audioClip = null;

            string audioName = System.Enum.GetName(typeof(AudioTypes), audioType);

            for (int i = 0, count = Audios.Length; i < count; i++)
            {
                if (Audios[i].name == audioName)
                {
                    audioClip = Audios[i];
                }
            }
            AudioSource.PlayClipAtPoint(audioClip, transform.position);
        }
    }
    public void Play(UIAudioTypes uiAudioType)
    {
        if (!PlayerSetting.IsSound)
        {
            return;
        }

        // First throws when no UI clip is named after the enum value, whereas the loops in the
        // other overload leave the clip null instead.
        AudioClip audioClip = UIAudios.First(item => item.name == uiAudioType.ToString());
        AudioSource.PlayClipAtPoint(audioClip, transform.position);
    }

    /// <summary>
    /// Only the rocket can be stopped, because the other sounds go through PlayClipAtPoint and no
    /// source is kept for them here; other types are ignored.
    /// </summary>
    public void Stop(AudioTypes audioType)
    {
        if (audioType == AudioTypes.Rocket)
        {
            Rocket.Stop();
        }
    }
    #region 接受别人的请求
    //游戏开始
    private void GameStartHandle(NotifyArgs e)
    { 
        if (PlayerSetting.IsMusic)
        {
            m_myAudioSource.Stop();
            // Random.Range with int bounds excludes the upper bound, so any index from 0 to
            // Length-1 can be picked.
            m_myAudioSource.clip = MusicsGame[UnityEngine.Random.Range(0, MusicsGame.Length)];
            m_myAudioSource.Play();
        }        
    }

    //战斗数据结算完毕
    private void ActionSettleOverHandle(NotifyArgs e)
    {
        if (PlayerSetting.IsMusic)
        {
            m_myAudioSource.Stop();
            m_myAudioSource.clip = MusicRoom;
            m_myAudioSource.Play();
        }
    }

    //音乐重新启用
    private void MusicChangeHandle(NotifyArgs e)
    {
        if (PlayerSetting.IsMusic)
        {
            // Resumes the clip already assigned instead of choosing a new one.
            m_myAudioSource.Play();
        }
        else
        {
            m_myAudioSource.Stop();
        }
    }

    //狂热模式
    private void EventFeverInHandle(NotifyArgs e)
    {
        if (PlayerSetting.IsMusic)
        {
            m_myAudioSource.Stop();
            m_myAudioSource.clip = FeverTime;
            m_myAudioSource.Play();
        }
    }

    //退出狂热
    private void EventFeverExitHandle(NotifyArgs e)
    {
        if (PlayerSetting.IsMusic)
        {
            m_myAudioSource.Stop();
            m_myAudioSource.clip = MusicsGame[UnityEngine.Random.Range(0, MusicsGame.Length)];
            m_myAudioSource.Play();
        }
    }
    //危急事件触发
    private void EventDyingHandle(NotifyArgs e)
    { 
        if (PlayerSetting.IsMusic)
        {
            // Only stops playback; the rescue handler later assigns a fresh random game track.
            m_myAudioSource.Stop();
        }
    }
    //执行了危急转移
    private void EventRescueHandle(NotifyArgs e)
    { 
        //重新任意选取一段音乐
        if (PlayerSetting.IsMusic)
        {
            m_myAudioSource.clip = MusicsGame[UnityEngine.Random.Range(0, MusicsGame.Length)];
            m_myAudioSource.Play();
        }
    }

    #endregion



    private void RegistEventHandler()
    {
        // Handlers are keyed by the event enum's name string, so whoever raises an event must use
        // the same enum value's ToString.
        AddEventHandler(NotifyEventTypes.GameStart.ToString(), GameStartHandle);
        AddEventHandler(NotifyEventTypes.ActionSettleOver.ToString(), ActionSettleOverHandle);
        AddEventHandler(NotifyEventTypes.MusicChange.ToString(), MusicChangeHandle);
        AddEventHandler(NotifyEventTypes.EventFeverIn.ToString(), EventFeverInHandle);
        AddEventHandler(NotifyEventTypes.EventFeverExit.ToString(), EventFeverExitHandle);
        AddEventHandler(NotifyEventTypes.EventDying.ToString(), EventDyingHandle);
        AddEventHandler(NotifyEventTypes.EventRescue.ToString(), EventRescueHandle);
    }
}

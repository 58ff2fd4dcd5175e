/*
 * Downloads images over the network one at a time and keeps them as textures for the UI.
 * AddPicLoading queues a name and URL. Update polls the current WWW request, and each success goes
 * through PicLoadOk, which stores the texture by name and raises ActionPicLoadOK. LoadNext starts
 * the next name that is not finished yet. A name that is already done raises the event at once
 * when it is queued again. Pause stops the polling, and Resume starts it again.
 */
using UnityEngine;
using System.Collections.Generic;

public class AssetLoadingManager : MonoBehaviour
{
	/// <summary>
	/// Holds finished textures, keyed by the name given to AddPicLoading, which PicLoadOk also
	/// assigns to the texture.
	/// </summary>
	public Dictionary<string, Texture> NetTextrueCollection = new Dictionary<string, Texture>();
	
	/// <summary>
	/// Set in Start, so Instance returns null until this component has started.
	/// </summary>
	private static AssetLoadingManager m_instance;
	
	private UIAtlas	m_netAtlas;
	private List<Texture> m_netTextures;
	private WWW m_www;
	
	//待下载资源
	private Dictionary<string, string> m_sourceToLoad;
	//已下载资源
	private List<string> m_sourceDone;
	//代下载资源名称
	private string m_sourceLoadingName;
	//PicLoadOk事件参数
	private PicLoadOKArgs m_picLoadOKArgs;
	//下载状态
	private bool m_isLoading;
	//暂停状态
	private bool m_isPause;
	
	//===================== lifecycle event start ====================
	
	private void Start ()
	{
		m_instance = this;
		
		m_sourceToLoad = new Dictionary<string, string>();
		m_sourceDone = new List<string>();
		
		m_isLoading = false;
		m_isPause = false;
		
		m_netTextures = new List<Texture>();
		m_netAtlas = CreatAtlas.CreatNewAtlas(transform);
		m_picLoadOKArgs = new PicLoadOKArgs();
		
		
	}
	
	private void Update ()
	{
		// While paused, finished requests are not collected and no new request starts.
		if (m_isPause)
		{
			return;
		}
		
		if (m_isLoading && m_www.isDone)
		{
			try
			{
				if (m_www != null)
				{
					if (string.IsNullOrEmpty(m_www.error))
					{
						Texture2D texture = m_www.texture;
						texture.name = m_sourceLoadingName;
						PicLoadOk(texture);
					}
					else
					{
						m_sourceToLoad.Remove(m_sourceLoadingName);
						// There is still work while more names are queued than finished.
						if (m_sourceToLoad.Count > m_sourceDone.Count)
						{
							LoadNext();
						}
					}
				}
			}
			catch{}
		}
		if (!m_isLoading && m_sourceToLoad.Count > m_sourceDone.Count)
		{
			LoadNext();
		}
	}
	
	//======================= lifecycle event end =====================
	#region=== 核心功能1:加载 =====
	
	private void PicLoadOk(Texture2D texture)
	{
		m_isLoading = false;
		m_netTextures.Add(texture);
		m_sourceDone.Add(texture.name);
		m_picLoadOKArgs.Atlas = m_netAtlas;
		m_picLoadOKArgs.Name = texture.name;
		// Dictionary.Add throws if the name is already present; the try/catch in Update absorbs
		// it.
		NetTextrueCollection.Add(texture.name, texture);
		NotifyManager.RaiseEvent(NotifyEventTypes.ActionPicLoadOK.ToString(), m_picLoadOKArgs);
		
		if (m_sourceToLoad.Count > m_sourceDone.Count)
		{
			LoadNext();
		}
	}
	
	/// <summary>
	/// 加入网络图片下载队列.
	/// </summary>
	/// <param name="name">Name.</param>
	/// <param name="url">URL.</param>
	public void AddPicLoading(string name, string url)
	{
		
		if (string.IsNullOrEmpty(url))
		{
			return;
		}
		
		// A second call with the same name keeps the first URL.
		if (!m_sourceToLoad.ContainsKey(name))
		{
			m_sourceToLoad.Add(name, url);
		}
		
		// A name that is already downloaded is not fetched again; its listeners are told straight
		// away, using the shared atlas.
		if (m_sourceDone.Contains(name))
		{
			m_picLoadOKArgs.Atlas = m_netAtlas;
			m_picLoadOKArgs.Name = name;
			NotifyManager.RaiseEvent(NotifyEventTypes.ActionPicLoadOK.ToString(), m_picLoadOKArgs);
		}
	}
	
	public void Pause()
	{
		m_isPause = true;
	}
	
	public void Resume()
	{
		m_isPause = false;
	}
	
	public UIAtlas NetAtlas
	{
		get
		{
			return m_netAtlas;
		}
	}

    public static AssetLoadingManager Instance
    {
        get
        {
            return m_instance;
        }
    }
	#endregion
	
	private void LoadNext()
	{
		// Starts a request for the first unfinished key and keeps it in m_www.
		foreach (string key in m_sourceToLoad.Keys)
		{
			if (!m_sourceDone.Contains(key))
			{
				try
				{
					m_isLoading = true;
					m_sourceLoadingName = key;
					m_www = new WWW(m_sourceToLoad[key]);
				}
				catch{}
				break;
			}
		}
	}
}

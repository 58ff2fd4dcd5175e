/*
 * Keeps a row of dot sprites, one per page, and marks one of them as selected. Dots are created
 * from a prefab loaded in Awake, stored by index and reused across Init calls. Init shows count
 * dots and centres the row. SetIndex swaps sprite names so that only the given index shows the
 * selected sprite.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 点控制器
/// </summary>
public class PointPanelController : MonoBehaviour {

	/// <summary>
	/// 容器
	/// </summary>
	public UIGrid m_grid;
	private GameObject m_backgroundPoint;
	private Dictionary<int, GameObject> m_backpointList;

	private void Awake()
	{
		m_backgroundPoint = Resources.Load("Prefabs/UIPrefabs/Buttons/BackgroundPoint") as GameObject;
		m_backpointList = new Dictionary<int, GameObject>();
	}

	/// <summary>
	/// 初始化点的状态
	/// </summary>
	/// <param name="count"></param>
	public void Init(int count)
	{
		if (count > 0)
		{
			// With 2 dots stored and count 4, dots 0 and 1 are shown again and dots 2 and 3 are
			// created. With 5 stored and count 3, dots 3 and 4 are hidden but kept.
			if (m_backpointList.Count <= count)
			{
				for (int i = 0; i < count; i++)
				{
					if (i < m_backpointList.Count)
					{
						m_backpointList[i].SetActive(true);
					}
					else
					{
						InitBackPoint(i);
					}
				}
			}
			else
			{
				for (int i = 0; i < count; i++)
				{
					m_backpointList[i].SetActive(true);
				}
				for (int i = count; i < m_backpointList.Count; i++)
				{
					m_backpointList[i].SetActive(false);
				}
			}

			// Shifts the grid left by 15 per gap to centre the row: 4 dots give x = -45, and 1 dot
			// gives x = 0.
			m_grid.transform.localPosition = new Vector3((float)(-30 * (count - 1) / 2), 0, 0);
		}
	}

	/// <summary>
	/// 设置选中点
	/// </summary>
	/// <param name="index"></param>
	public void SetIndex(int index)
	{
		// An index with no dot leaves every sprite unchanged. Hidden dots get their sprite reset
		// as well.
		if (m_backpointList.ContainsKey(index))
		{
			foreach (int keyIndex in m_backpointList.Keys)
			{
				if (keyIndex == index)
				{
					GameObject tempGO = m_backpointList[keyIndex];
					UISprite tempSprite = tempGO.GetComponent<UISprite>();
					tempSprite.spriteName = "icon_baidian";
					tempSprite.MakePixelPerfect();
				}
				else
				{
					GameObject tempGO = m_backpointList[keyIndex];
					UISprite tempSprite = tempGO.GetComponent<UISprite>();
					tempSprite.spriteName = "icon_heidian";
					tempSprite.MakePixelPerfect();
				}
			}
		}
	}

	private void InitBackPoint(int index)
	{
		if (m_backgroundPoint != null)
		{
			GameObject tempLabelInfo = Instantiate(m_backgroundPoint) as GameObject;
			tempLabelInfo.transform.parent = m_grid.transform;
			tempLabelInfo.transform.localPosition = Vector3.zero;
			tempLabelInfo.transform.localScale = new Vector3(13, 13, 1);
			tempLabelInfo.transform.name = index.ToString();
			m_backpointList.Add(index, tempLabelInfo);
		}

		m_grid.Reposition();
	}
}

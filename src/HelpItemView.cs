using Common;
using UnityEngine;

/// <summary>
/// 新手教学界面
/// </summary>
public class HelpItemView : MonoBehaviour
{
	/// <summary>
	/// 图标
	/// </summary>
	public UISprite m_icon;
	/// <summary>
	/// 名称
	/// </summary>
	public UILabel m_name;
	/// <summary>
	/// 内容
	/// </summary>
	public UILabel m_content;
	/// <summary>
	/// 图片
	/// </summary>
	public UISprite m_picture;

	/// <summary>
	/// The icon is resized to its sprite's pixel size, while the picture keeps its existing size.
	/// </summary>
	public void SetData(HelpConfigData data)
	{
		m_icon.spriteName = data.IconName;
		m_icon.MakePixelPerfect();

		m_picture.spriteName = data.PictureName;
		m_name.text = data.Name;
		m_content.text = data.Contents;
	}
}

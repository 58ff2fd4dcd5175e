/*
 * Toast popup that hides itself 2.167 seconds after each enable; SetContent lays out the text with
 * or without an icon.
 */
using UnityEngine;
using System.Collections;

public class ToastView : MonoBehaviour
{
    [SerializeField]
    private UISprite spring;
    [SerializeField]
    private UILabel lable;

    private void OnEnable()
    {
        StartCoroutine("OnAnimationEnd");
    }

    IEnumerator OnAnimationEnd()
    {
        yield return new WaitForSeconds(2.167f);
        gameObject.SetActive(false);
    }

    public void SetContent(string springName, string ContentText)
    {
        // With no sprite name, the icon is hidden and the text is centered at 470 wide; with one,
        // the icon shows and left-aligned text starts at x -165, 430 wide.
        if (string.IsNullOrEmpty(springName))
        {
            lable.pivot = UIWidget.Pivot.Center;
            spring.gameObject.SetActive(false);
            lable.transform.localPosition = new Vector3(0, 0, -10);
            lable.lineWidth = 470;
        }
        else
        {
            lable.pivot = UIWidget.Pivot.Left;
            spring.gameObject.SetActive(true);
            spring.spriteName = springName;
            lable.transform.localPosition = new Vector3(-165, 0, -10);
            lable.lineWidth = 430;
        }

        lable.text = ContentText;
    }
}

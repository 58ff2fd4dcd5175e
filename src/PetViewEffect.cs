/*
 * Shows and hides a pet model with effects, using coroutines. The show effect plays first and the
 * model appears 0.3 s later. ShowSelf waits m_showDelay seconds before this, and Show does not.
 * HideSelf waits m_showDelay, hides the model, plays the hide effect for 1 s, then turns
 * everything off along with this object.
 */
using UnityEngine;
using System.Collections;

public class PetViewEffect : View
{
    public GameObject Mod;
    public GameObject EffectShow;
    public GameObject EffectHide;
    public GameObject Trigger;

    private int m_showDelay = 2;

    public void ShowSelf()
    {
        gameObject.SetActive(true);
        StartCoroutine(DelayShow());
    }

    public void Show()
    {
        gameObject.SetActive(true);
        StartCoroutine(SyncShow());
    }

    IEnumerator SyncShow()
    {
        EffectShow.SetActive(true);
        yield return new WaitForSeconds(0.3f);
        Mod.SetActive(true);
    }

    IEnumerator DelayShow()
    {
        yield return new WaitForSeconds(m_showDelay);
        EffectShow.SetActive(true);
        yield return new WaitForSeconds(0.3f);
        Mod.SetActive(true);
    }

    public void HideSelf()
    {
        StartCoroutine(DelayHide());
    }

    IEnumerator DelayHide()
    {
        yield return new WaitForSeconds(m_showDelay);
        Mod.SetActive(false);
        EffectHide.SetActive(true);
        yield return new WaitForSeconds(1f);
        EffectHide.SetActive(false);
        EffectShow.SetActive(false);
        gameObject.SetActive(false);

    }
}

/*
 * Shows the player's effects in a run: the dust of a landing and the burst of a double or triple
 * jump. Each effect is a pooled copy of its prefab, kept for a second.
 */
using System.Collections;
using UnityEngine;

public class MeldaraEffectFactory : MonoBehaviour
{
    public GameObject DustPref;
    public GameObject DTJumpPref;

    /// <summary>
    /// Seconds that an effect is shown.
    /// </summary>
    private float m_showTime = 1f;

    private static MeldaraEffectFactory m_instance;

    private void Awake()
    {
        m_instance = this;
    }

    public static MeldaraEffectFactory Instance
    {
        get
        {
            return m_instance;
        }
    }

    public void ShowDust(Vector3 position)
    {
        ShowEffect(DustPref, position);
    }

    public void ShowDTJump(Vector3 position)
    {
        ShowEffect(DTJumpPref, position);
    }

    private void ShowEffect(GameObject prefab, Vector3 position)
    {
        GameObject effect = GOPool.Instance.AcquireLocal(prefab, position, prefab.transform.rotation);
        StartCoroutine(ReleaseDelay(effect));
    }

    private IEnumerator ReleaseDelay(GameObject effect)
    {
        yield return new WaitForSeconds(m_showTime);
        GOPool.Instance.Release(effect);
    }
}

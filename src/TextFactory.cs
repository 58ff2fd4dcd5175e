/*
 * Shows the numbers that float up where coins, score and cleared groups are collected. Each number
 * is a pooled copy of its kind's prefab, kept for a second.
 */
using System.Collections;
using UnityEngine;

public class TextFactory : MonoBehaviour
{
    /// <summary>
    /// Number prefabs by EffectTypes value (clear, coin, score); each holds a TextLabel.
    /// </summary>
    public GameObject[] TextPrefs;

    /// <summary>
    /// Seconds that a number is shown.
    /// </summary>
    private float m_showTime = 1f;

    private static TextFactory m_instance;

    private void Awake()
    {
        m_instance = this;
    }

    public static TextFactory Instance
    {
        get
        {
            return m_instance;
        }
    }

    public void ShowTextEffect(int value, Vector3 position, EffectTypes type)
    {
        GameObject prefab = TextPrefs[(int)type];
        GameObject text = GOPool.Instance.AcquireLocal(prefab, position, prefab.transform.rotation);
        text.GetComponentInChildren<TextLabel>().SetText(value);
        StartCoroutine(ReleaseDelay(text));
    }

    private IEnumerator ReleaseDelay(GameObject text)
    {
        yield return new WaitForSeconds(m_showTime);
        GOPool.Instance.Release(text);
    }
}

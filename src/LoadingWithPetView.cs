/*
 * Loading screen that picks a random tip on each enable, briefly hides the pet artwork, and
 * animates trailing dots on the loading text.
 */
using UnityEngine;
using System.Collections;

public class LoadingWithPetView : MonoBehaviour
{

    public UILabel LoadingWords;
    public UILabel TipsWords;

    public GameObject PetAndWords;

    private float m_deltaTime = 0.3f;
    private float m_time = 0.3f;
    private int m_codeCount = 3;

    private void OnEnable()
    {
        // Random.Range with ints excludes the upper bound, so any row can be picked; the tips
        // table needs at least one row.
        TipsWords.text = ConfigManager.Instance.TipsDB._dataTable[Random.Range(0, ConfigManager.Instance.TipsDB._dataTable.Length)].Content;
        StartCoroutine(ShowPet());
    }


    IEnumerator ShowPet()
    {
        PetAndWords.SetActive(false);
        yield return new WaitForSeconds(0.2f);
        PetAndWords.SetActive(true);
    }

    private void Update()
    {
        if (m_time > 0)
        {
            m_time -= Time.deltaTime;
        }
        else
        {
            // Every 0.3 seconds the count steps 1, 2, 3, 4 and then wraps to 1; it starts at 3, so
            // the first tick shows 4.
            if (m_codeCount <= 3)
            {
                m_codeCount++;
            }
            else
            {
                m_codeCount = 1;
            }
            m_time = m_deltaTime;
        }
        switch (m_codeCount)
        {
            case 1: LoadingWords.text = "正在拼命加载中.";
                break;
            case 2: LoadingWords.text = "正在拼命加载中..";
                break;
            case 3: LoadingWords.text = "正在拼命加载中...";
                break;
            // Count 4 lands here and shows the text with no dots, which completes the cycle.
            default: LoadingWords.text = "正在拼命加载中";
                break;
        }
    }
}

/*
 * Moves an object onto a moving target in a given time, as a pet throws an item to the player.
 */
using UnityEngine;

public class FollowTarget : MonoBehaviour
{
    private Transform m_target;
    private Vector3 m_startPos;
    private float m_time;
    private float m_elapsed;

    /// <summary>
    /// Sends the follower from where it is to the target, which it reaches after time seconds
    /// wherever the target has moved meanwhile.
    /// </summary>
    public static void Follow(GameObject follower, GameObject target, float time)
    {
        // A pooled follower keeps its component from an earlier throw.
        FollowTarget followTarget = follower.GetComponent<FollowTarget>();
        if (followTarget == null)
        {
            followTarget = follower.AddComponent<FollowTarget>();
        }
        followTarget.m_target = target.transform;
        followTarget.m_startPos = follower.transform.position;
        followTarget.m_time = time;
        followTarget.m_elapsed = 0f;
        followTarget.enabled = true;
    }

    private void Update()
    {
        m_elapsed += Time.deltaTime;
        float t = Mathf.Min(m_elapsed / m_time, 1f);
        transform.position = Vector3.Lerp(m_startPos, m_target.position, t);
        if (t >= 1f)
        {
            enabled = false;
        }
    }
}

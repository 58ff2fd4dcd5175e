/*
 * Animates a UILabel counting between two integers over a set time. Roll attaches or reuses the
 * component on the label's GameObject and stores the start, end, rate and start time. Update then
 * writes the interpolated value each frame, clamps it at the end and disables itself.
 */
using UnityEngine;

public class NumRoll : MonoBehaviour
{
    public UILabel UILabel;
    public int NumStart;
    public int NumEnd;
    public float TimeBegin;
    public float RollSpeed;

    public static void Roll(UILabel label, int numStart, int numEnd, float time)
    {
        NumRoll Item;
        
        Item =  label.gameObject.GetComponent<NumRoll>();
        if (Item == null)
        {
            Item = label.gameObject.AddComponent<NumRoll>();
        }
        Item.UILabel = label;
        Item.NumStart = numStart;
        Item.NumEnd = numEnd;
        // Integer difference over float time gives units per second, e.g. 0 to 100 in 2 seconds
        // gives 50.
        Item.RollSpeed = (numEnd - numStart) / time;
        Item.TimeBegin = Time.time;
        Item.enabled = true;
    }

    void Update()
    {
        int v = Mathf.RoundToInt(NumStart + RollSpeed * (Time.time - TimeBegin));
        // The direction of the rate picks the stop test, so counting down stops once the value
        // falls to NumEnd.
        if (RollSpeed > 0 && v >= NumEnd || RollSpeed < 0 && v <= NumEnd)
        {
           v = NumEnd;
           this.enabled = false;
        }
        UILabel.text = v.ToString();
    }
}

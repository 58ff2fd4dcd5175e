/*
 * Rescue prompt whose buttons call the ok and cancel delegates. SetText splits on '#', so
 * "12#text" puts "12" in ZuanshiLable; the input needs at least one '#'.
 */
using System;
using UnityEngine;

public class Rescue : View
{
    public UILabel ZuanshiLable;
    public UILabel NoticeLable;
    public OKButton ok;
    public CancelButton cancel;
    private void OnCanelButtonClick()
    {
        cancel();
    }

    private void OnRescueButtonClick()
    {
        ok();
    }

    public void SetText(string s)
    {
        string[] temp = s.Split('#');
        ZuanshiLable.text = temp[0];
        NoticeLable.text = temp[1];
    }
}

/*
 * Letter item: the letter comes from the constructor or setter; InitData applies the shared config
 * and sets type Letter.
 */
using UnityEngine;

public class LetterModel : ItemModel
{
    private string m_letter;
    public LetterModel(string letter)
    {
        m_letter = letter;
    }

    public string Letter
    {
        get { return m_letter; }
        set { m_letter = value; }
    }

    public override void InitData(ItemData data)
    {
        base.InitData(data);
        m_type = ItemTypes.Letter;
    }
}

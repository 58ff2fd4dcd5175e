/*
 * ScriptableObject asset storing all MailInfoConfigData rows in its _dataTable array.
 */
using UnityEngine;

public class MailInfoConfigDataBase : ScriptableObject
{
    public MailInfoConfigData[] _dataTable;
}

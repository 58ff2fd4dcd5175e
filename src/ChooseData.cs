/*
 * What the player chose for a run on the Ready screen: the boost items to use.
 */
using System.Collections.Generic;

public class ChooseData
{
    public List<int> BoostIDs;
}

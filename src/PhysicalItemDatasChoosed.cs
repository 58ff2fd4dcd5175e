/*
 * Pairs a set of physical item table data with an index.
 */
using UnityEngine;

internal class PhysicalItemDatasChoosed
{
    public PhysicalItemAccestDatas _PhysicalItemAccestDatas;
    public int index;
}

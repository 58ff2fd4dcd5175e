/*
 * Shows a loading notice, collects the data IDs of the selected items in their selection order,
 * and sends them as a JSON list to the game-play prepare action.
 */
using System.Collections.Generic;

public class GamePrepareCommand : Command
{
    public void Excute()
    {
        SceneManager.UINotice(UINoticeStatus.Loading, string.Empty, string.Empty);

        List<int> SelectedItemIDList = new List<int>();

        foreach (SelectObject selectItem in SceneManager.m_selectedItem)
        {
            SelectedItemIDList.Add(selectItem.MyData.ID);
        }

        string itemIDListJson = JsonConvertor<List<int>>.Object2Json(SelectedItemIDList);
        ServiceManager.Instance.Request(ServiceManager.Instance._GamePlayService.GamePrepareAction, itemIDListJson);
    }
}

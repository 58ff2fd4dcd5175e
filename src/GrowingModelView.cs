/*
 * Fills a table with one growing item per entry in the package model's skill list, the first time
 * the panel is enabled after net data has loaded; later enables leave the items as they are, and
 * the close button goes back through SceneManager.Back.
 */
using UnityEngine;
using System.Collections.Generic;

public class GrowingModelView : MonoBehaviour
{
    public UIPanel GrowingDragPanel;
    public UITable GrowingTable;
    
    private bool m_hasRigist = false;
    private bool m_hasInitShopData = false;
    

     public List<ShopViewGrowingItem> GrowingItems = new List<ShopViewGrowingItem>();

     private void OnEnable()
     {

         if (m_hasRigist == false)
         {
             RigistEventHandllers();
             m_hasRigist = true;
         }

         if (Service.HasLoadNetData)
         {
             if (m_hasInitShopData == false)
             {
                 for (int i = 0; i < ObjectManager.MyPkgModel.SkillList.Count; i++)
                 {
                     CreateAGrowingItem(ObjectManager.MyPkgModel.SkillList[i]);
                 }

                 m_hasInitShopData = true;
             }
         }  
     }        

     private void CreateAGrowingItem(SkillData myData)
     {
         // Each item is made from the prefab, parented under the table and given MyData before
         // SetData is called, so SetData can read it; its controller is also kept in GrowingItems.
         GameObject itemGO = (GameObject)Instantiate(Resources.Load("Prefabs/UIPrefabs/Buttons/ShopViewGrowingItem"));
         itemGO.transform.parent = GrowingTable.transform;
         itemGO.transform.localPosition = new Vector3(133.44f, 0, 0);

         itemGO.transform.localScale = new Vector3(1, 1, 1);

         itemGO.name = myData.SkillName;

         ShopViewGrowingItem event_controller = itemGO.GetComponent<ShopViewGrowingItem>();
         event_controller.MyData = myData;
         GrowingItems.Add(event_controller);
         event_controller.SetData();
     }

     /// 关闭按钮响应
     void CloseButton()
     {
         SceneManager.Back();

     }

     /// 设置订阅事件的消息类型
     void RigistEventHandllers()
     {

     }



}

/*
 * Static and extension helpers shared across game scripts: subtree search and child removal on
 * Transforms, per-item actions, a weighted random index pick, fixed-width line breaking, recursive
 * layer changes, GB2312-to-Big5 text conversion, string-to-int parsing and lit/gray star toggling.
 * They also build share texts from config. The helpers stand alone, except that GetShareContext
 * reads the shared StaticScore field and RecursiveObjectExist goes through the private depth-first
 * FindObject.
 */
using Microsoft.Win32;

using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Text;


using UnityEngine;

public static class CommonTools
{
    /// <summary>
    /// Read by GetShareContext to fill the Countting share text.
    /// </summary>
    public static float StaticScore = 0;

    /// <summary>
    ///   场景中包含Hierachy下对象的通用方法
    /// </summary>
    public static bool RecursiveObjectExist(this Transform sourceGameObject, string targetName)
    {
        // Searches every descendant but never compares the source Transform itself, so a name
        // matching only the source returns false.
        Transform targetObj = FindObject(sourceGameObject, targetName);
        return targetObj == null ? false : true;
    }

    /// <summary>
    /// 使用C#链式查询方式应用在列表一组数据上面
    /// </summary>
    /// <typeparam name="TKey">类型</typeparam>
    /// <param name="collection">列表数据</param>
    /// <param name="action">要进行的操作，参考C#关于Lambada表达式的范例</param>
    public static void ApplyAllItem<TKey>(this IEnumerable<TKey> collection, Action<TKey> action)
    {
        // Runs eagerly, in the collection's enumeration order.
        foreach (TKey item in collection)
        {
            action(item);
        }
    }

    /// <summary>
    /// 删除传进来sourceGameObject的直接子对象
    /// </summary>
    /// <param name="sourceGameObject"></param>
    public static void ClearChild(this Transform sourceGameObject)
    {
        int childCount = sourceGameObject.childCount;

        if (childCount > 0)
        {
            // Walks from the last child to the first, so each index stays valid even if a child
            // leaves the list during the loop. Destroy takes effect later in the frame, so the
            // children are still present right after this returns.
            for (int child = childCount - 1; child >= 0; child--)
            {
                UnityEngine.Object.Destroy(sourceGameObject.GetChild(child).gameObject);
            }
        }
    }

    /// <summary>
    /// 删除某个指定名字的对象
    /// </summary>
    /// <param name="sourceGameObject">父对象</param>
    /// <param name="childName">子对象名</param>
    public static void ClearChild(this Transform sourceGameObject, string childName)
    {
        int childCount = sourceGameObject.childCount;

        if (childCount > 0)
        {
            for (int child = childCount - 1; child >= 0; child--)
            {
                Transform sourceChild = sourceGameObject.GetChild(child);
                // Every direct child with the name is destroyed, not just the first, and
                // grandchildren are not examined.
                if (sourceChild.name == childName)
                {
                    UnityEngine.Object.Destroy(sourceChild.gameObject);
                }
            }
        }
    }

    /// <summary>
    /// 递归查找对象
    /// </summary>
    /// <param name="parent">递归的父对象</param>
    /// <param name="targetName">要查找的对象名</param>
    /// <returns>返回对象对应的Transform</returns>
    private static Transform FindObject(Transform parent, string targetName)
    {
        Transform obj = null;
        // Depth-first: each child's name is checked, then its whole subtree is searched before the
        // next sibling, and the first match found wins. Returns null when nothing matches.
        foreach (Transform child in parent)
        {
            if (child.name == targetName)
            {
                obj = child;
                break;
            }
            else
            {
                obj = FindObject(child, targetName);
                if (obj != null)
                {
                    break;
                }
            }
        }
        return obj;
    }

    /// <summary>
    /// 按列表中各项的权重随机取得一个序列号
    /// </summary>
    public static int GetRandomIndexByValue(this List<int> collection)
    {
        int total = 0;

        foreach (int value in collection)
        {
            total += value;
        }

        int randomIndex = 0;

        // The integer Range excludes its maximum, so the draw is in 0..total-1. For weights
        // [3,0,2] the total is 5, and a draw of 3 goes 3-3=0, then 0-0=0, then 0-2=-2, picking
        // index 2. A zero weight is never picked, and an empty or all-zero list returns 0.
        int randomValue = UnityEngine.Random.Range(0, total);

        for (int i = 0; i < collection.Count; i++)
        {
            randomValue -= collection[i];

            if (randomValue < 0)
            {
                randomIndex = i;
                break;
            }
        }

        return randomIndex;
    }

    /// <summary>
    /// 按每行的字数换行，最多分成三行
    /// </summary>
    /// <param name="content"></param>
    /// <param name="lineNum"></param>
    /// <returns></returns>
    public static string SwitchLine(string content, int lineNum)
    {
        string newContent = content;

        // Only the first two lines are capped. With lineNum 4, "abcdefghij" (10 > 8) becomes
        // "abcd\nefgh\nij", and the third line takes all of the rest however long it is. A
        // 6-character text becomes "abcd\nef", and text no longer than lineNum is returned
        // unchanged.
        if (newContent.Length > lineNum * 2)
        {
            newContent = newContent.Substring(0, lineNum) + "\n" +
                         newContent.Substring(lineNum, lineNum) + "\n" +
                         newContent.Substring(lineNum * 2);
        }
        else if (newContent.Length > lineNum)
        {
            newContent = newContent.Substring(0, lineNum) + "\n" +
                         newContent.Substring(lineNum);
        }

        return newContent;
    }

    /// <summary>
    /// 改变GameObject及其字物体的Layer
    /// </summary>
    /// <param name="OBJ">目标GameObject</param>
    /// <param name="layerName">Layer的名字</param>
    public static void ChangeGameObjectAndItsChildLayer(GameObject OBJ, string layerName)
    {
        int childCount = OBJ.transform.childCount;

        // Recurses into children before setting this object's layer, so the whole subtree ends on
        // the same layer.
        for (int i = 0; i < childCount; i++)
        {
            ChangeGameObjectAndItsChildLayer(OBJ.transform.GetChild(i).gameObject, layerName);
        }

        OBJ.layer = LayerMask.NameToLayer(layerName);
    }

    /// <summary>
    /// 将文字按大5进行编码
    /// </summary>
    /// <param name="words"></param>
    /// <returns></returns>
    public static string EncodeWords(string words)
    {
        Encoding b5 = Encoding.GetEncoding("big5");
        Encoding gb2312 = Encoding.GetEncoding("gb2312");

        // Characters that GB2312 cannot represent are replaced at this step, before the Big5
        // conversion.
        byte[] gb = gb2312.GetBytes(words);

        byte[] b5b = Encoding.Convert(gb2312, b5, gb);

        string b5s = b5.GetString(b5b);

        return b5s;
    }

    /// <summary>
    /// 把语言枚举类型转换成所对应的语言文字
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public static string LanguageEnumToContentString(LanguageType type)
    {
        // The enum's integer value, as a decimal string, is the lookup ID.
        string ret = PackageFactory.GetContentByID(((int)type).ToString());

        return ret;
    }

    /// <summary>
    /// 将string[]转换成int[]
    /// </summary>
    /// <param name="theData"></param>
    /// <returns></returns>
    public static int[] StringArrayToInArray(string[] theData)
    {
        int[] thenIntData = new int[theData.Length];

        for (int i = 0; i < theData.Length; i++)
        {
            // A non-numeric or out-of-range entry makes int.Parse throw, and no partial array is
            // returned.
            thenIntData[i] = int.Parse(theData[i]);
        }

        return thenIntData;
    }

    /// <summary>
    /// 公用的通过数量点亮星星方法
    /// </summary>
    /// <param name="num">数量</param>
    /// <param name="star">亮星星Array</param>
    /// <param name="starBG">灰星星Array</param>
    public static void StarNum(int num, GameObject[] star, GameObject[] starBG)
    {
        // The loop length comes from star, so starBG must be at least as long. With num 2 and
        // three stars the result is lit, lit, gray. A num of zero or less grays all of them, and a
        // num at or above the length lights all of them.
        for (int i = 0; i < star.Length; i++)
        {
            if (i < num)
            {
                star[i].SetActive(true);
                starBG[i].SetActive(false);
            }
            else
            {
                star[i].SetActive(false);
                starBG[i].SetActive(true);
            }
        }
    }

    /// <summary>
    /// 取得分享文本
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public static string GetShareContext(ShareType type)
    {
        // SingleOrDefault throws when more than one row has the ID. When no row matches, it yields
        // null and reading Context throws, so exactly one row must match.
        string context = ConfigManager.Instance.ShareDB._dataTable.SingleOrDefault(item => item.ID == ((int)type).ToString()).Context;

        // Only LevelUp and Countting fill the {0} placeholder; every other type is returned as
        // stored.
        if (type == ShareType.LevelUp)
        {
            context = context.Replace("{0}", ObjectManager.MyPkgModel.Level.ToString());
        }
        else if (type == ShareType.Countting)
        {
            context = context.Replace("{0}", CommonTools.StaticScore.ToString());
        }

        return context;
    }
}

/*
 * Shows the tooth group being brushed. setTeethGroup stores the group and title, and shows the
 * frame only for groups between TM_UL_Molar_Out and TM_DR_Molar_Out in enum order. The indicator
 * methods show the current group's mask green, or a given group's mask red.
 */
using System.Collections;
using UnityEngine;

/// <summary>
///  牙齿模型
/// </summary>
public class TeethModel : MonoBehaviour
{
    public TextMesh meshTitle;
    public GameObject TeethFrame;
    /// <summary>
    /// Indexed by the ToothFaceType numeric value, so its order must match the enum.
    /// </summary>
    public GameObject[] masks;

    internal ToothFaceType curGroupId;
    internal Hashtable IndicatorPos;

    void Start()
    {
        activeIndicating(false);
        for (int i = 0; i < masks.Length; i++)
        {
            masks[i].SetActive(false);
        }
    }

    void Update()
    {
    }

    public void setTeethGroup(ToothFaceType groupId, string title)
    {
            
        curGroupId = groupId;
        meshTitle.text = title;

        if(curGroupId >= ToothFaceType.TM_UL_Molar_Out && curGroupId <= ToothFaceType.TM_DR_Molar_Out){
           TeethFrame.SetActive(true);
        }else{
           TeethFrame.SetActive(false);
        }
    }
    public void activeIndicating(bool flag)
    {
        masks[(int)curGroupId].GetComponent<SpriteRenderer>().color = Color.green;
        masks[(int)curGroupId].SetActive(flag);
    }
    public void activeInvalidToothIndicating(ToothFaceType groupId, bool flag)
    {
        masks[(int)groupId].GetComponent<SpriteRenderer>().color = Color.red;
        masks[(int)groupId].SetActive(flag);
    }
}

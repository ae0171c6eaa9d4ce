/*
 * Serializable data behind hints: a HintsData asset holds one HintDataList per action, which
 * HintManager reads as hintDataList[action index], each made of HintItemData frames whose
 * cameraInd points into the shared cameraData list of camera positions.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using static Items;

[Serializable]
public class IndicatorItem
{
    public string indicatorName;
    public Vector3 indicatorPos;
    /// <summary>
    /// Applied as a world rotation by HintManager, while indicatorPos is applied as a local
    /// position.
    /// </summary>
    public Quaternion indicatprRot;
}

[Serializable]
public class HintItemData
{
    public int cameraInd;
    public bool needUseItem;
    public gameItems itemToUse;

    public List<IndicatorItem> indicatorItem = new List<IndicatorItem>();

    public bool needShowCanavsPanel;
    public GameObject canvasPanelPrefab;
    public string canvasPanelName;
}




[Serializable]
public class HintDataList
{
    public int currAcctionIndex;
    public string actionDescription;
    public List<HintItemData> hintItemData = new List<HintItemData>();
}




[Serializable]
public class CameraItemDataHint
{
    public Vector3 pos;
    public Quaternion rot;
}


[CreateAssetMenu(menuName = "HintsDataAsset", fileName = "hintsData.asset")]
public class HintsData : ScriptableObject
{
    /// <summary>
    /// The three fields are hidden from the default Inspector.
    /// </summary>
    [HideInInspector]
    public int cameraCount;
    [HideInInspector]
    public List<HintDataList> hintDataList = new List<HintDataList>();
    [HideInInspector]
    public List<CameraItemDataHint> cameraData = new List<CameraItemDataHint>();
}

using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One text in every language, indexed by MenuMain.getCurrLang().
/// </summary>
[System.Serializable]
public class TextDataItem
{
    public List<string> textItems = new List<string>();
}

/// <summary>
/// The game's texts, read by index.
/// </summary>
[CreateAssetMenu(menuName = "TextDataAsset", fileName = "textData.asset")]
public class TextDataSO : ScriptableObject
{
    public List<TextDataItem> textItems = new List<TextDataItem>();
}

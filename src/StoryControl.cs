/*
 * Parses three JSON story assets into lists of character-and-text entries when the scene starts.
 * It then hands the list chosen by index to a dialog and passes on skip, hide and show requests.
 * SetStory must come after Start, because the lists are unset until then.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class StoryControl : MonoBehaviour {
    public DialogClass m_Dialog;
    public TextAsset M1_Json;
    public TextAsset M2_Json;
    public TextAsset M3_Json;

    List<StoryData> M1_StoryData_List;
    List<StoryData> M2_StoryData_List;
    List<StoryData> M3_StoryData_List;


    void Start () {
        M1_StoryData_List = JsonMapper.ToObject<List<StoryData>>(M1_Json.text);
        M2_StoryData_List = JsonMapper.ToObject<List<StoryData>>(M2_Json.text);
        M3_StoryData_List = JsonMapper.ToObject<List<StoryData>>(M3_Json.text);
    }
	
    public void SetStory(int _Index)
    {
        // An index other than 0, 1 or 2 starts nothing.
        switch (_Index)
        {
            case 0:
                m_Dialog.StoryStart(M1_StoryData_List);
                break;
            case 1:
                m_Dialog.StoryStart(M2_StoryData_List);
                break;
            case 2:
                m_Dialog.StoryStart(M3_StoryData_List);
                break;
        }
    }

    public void skip()
    {
        m_Dialog.Skip();
    }
    public void HideDialog()
    {
        m_Dialog.Hide();
    }

    public void show()
    {
        m_Dialog.show();
    }
}
/// <summary>
/// LitJson maps by member name, so these field names must match the JSON keys.
/// </summary>
[System.Serializable]
public class StoryData
{
    public string Characther;
    public string Info;
}

/*
 * Types out story lines one character at a time, 0.025 seconds apart, with a blip sound for each
 * character. Before typing, it inserts line breaks so each row stays near 36 UTF-8 bytes. Skip
 * first finishes the current line, and on the next call moves to the next entry. On the last
 * entry, Skip hides the text instead. StoryJumpTo resets the typing position and rebuilds the
 * wrapped target string.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LitJson;
using UnityEngine;
public class StoryDialog : DialogClass
{
    public GameObject NextPoint;
    public TextMesh Txt;
    public string Target_Str;
    public string Current_Str;

    int Index;
    int Str_Index;
    float timer = 0;
    float interval = 0.025f;

    public override void StoryStart(List<StoryData> _Data)
    {
        Init();
        StoryList = _Data;
        StoryJumpTo(0);
        Txt.gameObject.SetActive(true);
        NextPoint.gameObject.SetActive(false);
    }

    public void Update()
    {
        timer += Time.deltaTime;
        // The timer keeps growing while a line is fully shown, so the first character of the next
        // entry appears on the very next frame.
        if(timer >= interval && Str_Index < Target_Str.Length)
        {
            Current_Str += Target_Str[Str_Index];
            Txt.text = Current_Str;
            Str_Index++;
            timer = 0;
            SE.PlayAudio("Blip_Select3");
        }
    }

    public override void Hide()
    {
        Txt.gameObject.SetActive(false);
        Txt.text = string.Empty;
    }

    public override void show()
    {
        Txt.gameObject.SetActive(true);
    }

    public override void Skip()
    {
        if(Index >= StoryList.Count-1)
        {
            print("劇情已結束");
            Txt.gameObject.SetActive(false);
        }
        else
        {
            if(Str_Index < Target_Str.Length)
            {
                Txt.text = Target_Str;
                // Moving Str_Index to the end stops Update from typing any more of this line.
                Str_Index = Target_Str.Length;
            }
            else
            {
                Index++;
                StoryJumpTo(Index);
            }
        }
    }

    public void StoryJumpTo(int _Index)
    {
        NextPoint.SetActive(false);
        Index = _Index;
        Str_Index = 0;
        GetNextStory();
    }

    void GetNextStory()
    {
        Current_Str = string.Empty;
        string wrapped = string.Empty;
        string seg = string.Empty;
        Target_Str = StoryList[Index].Info;
        for (int i = 0; i < Target_Str.Length; i++)
        {
            wrapped += Target_Str[i];
            seg += Target_Str[i];
            // Example: CJK characters take 3 UTF-8 bytes each, so a break comes after every 12 of
            // them, while ASCII letters take 1 byte, so a break comes after every 36.
            if (Encoding.UTF8.GetBytes(seg).Length >= 36)
            {
                wrapped += "\n";
                seg = string.Empty;
            }
        }
        Target_Str = wrapped;
    }
}

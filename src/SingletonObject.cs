/*
 * Keeps this object alive across scene loads and turns its children on one at a time, 0.3 seconds
 * apart, so other code can poll IsLoadOver to learn when every child is active.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SingletonObject : MonoBehaviour {
    public int All_Index;
    public int Current_Index;
    // Use this for initialization
    private void Awake()
    {
        DontDestroyOnLoad(gameObject);
        // A value of -1 stops the screen from dimming while the game runs.
        Screen.sleepTimeout = -1;
        Application.targetFrameRate = 60;
    }

    void Start(){
        All_Index = transform.childCount;
        Current_Index = 0;
        StartCoroutine(LoadData());
    }

    IEnumerator LoadData(){
        yield return new WaitForSeconds(0.3f);
        transform.GetChild(Current_Index).gameObject.SetActive(true);
        Current_Index++;
        if(Current_Index < All_Index){
            StartCoroutine(LoadData());
        }
    }

    public bool IsLoadOver(){
        return Current_Index == All_Index;
    }
}

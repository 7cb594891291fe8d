/*
 * Holds the UI parts of one calendar day cell; clicking its button asks the MainMenu on the
 * EventSystem object to show this day's labelStr.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class Day : MonoBehaviour
{
    public GameObject mine;
    public Text day;
    public Text label;
    public Button btn;
    public string ID;
    public string labelStr;
    public DateTime date;

    GameObject EventSystem;

    void Start()
    {
        EventSystem = GameObject.Find("EventSystem");
        btn.onClick.AddListener(() => 
        {
            EventSystem.GetComponent<MainMenu>().labelShow(labelStr);
        }
        );
    }

}

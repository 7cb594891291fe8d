/*
 * Drives one label button: Start shows the label's name in its colour, and a click copies its ID,
 * name, remarks and colour index into the LabelSetting component of the object found by name, so
 * that panel shows this label.
 */
using UnityEngine;
using UnityEngine.UI;

public class LabelButton : MonoBehaviour
{
    public int ID;
    public string name;
    public string remarks;
    public Color color;
    public int colorNum;

    GameObject EventSystem;
    GameObject BiaoQianSheDing;

    string[] colNames;
    string[] colValues;

    void Start()
    {
        EventSystem = GameObject.Find("EventSystem");
        Button but = GetComponent<Button>();
        but.onClick.AddListener(OnClick);
        GetComponentInChildren<Text>().text = name;
        GetComponentInChildren<Text>().color = color;

        colNames = new string[] { "name", "remarks", "color" };
        // colorNum is kept as text so that all three values follow the column order of colNames.
        colValues = new string[] { name, remarks, colorNum.ToString() };
    }

    public void OnClick()
    {
        // GameObject.Find only returns active objects, so the settings object must be active when
        // the button is clicked.
        BiaoQianSheDing = GameObject.Find("标签设定");
        Debug.Log("设定页面ID:" + BiaoQianSheDing.GetComponent<LabelSetting>().ID + "按钮ID:" + ID);
        BiaoQianSheDing.GetComponent<LabelSetting>().ID = ID;
        BiaoQianSheDing.GetComponent<LabelSetting>().LabelName.text = name;
        BiaoQianSheDing.GetComponent<LabelSetting>().LabelRemarks.text = remarks;
        BiaoQianSheDing.GetComponent<LabelSetting>().ColorDrop.value = colorNum;
    }


}

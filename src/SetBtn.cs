/*
 * On Start, shows the button's name in its child Text, tinted with its colour, and packs name,
 * remarks and colour code into colNames and colValues.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetBtn : MonoBehaviour
{
    public int ID;
    public string name;
    public string remarks;
    public Color color;
    public int colorNum;


    private GameObject EventSystem;//CreateDB组件
 
    private GameObject BiaoQianSheDing;
    private string[] colNames;
    private string[] colValues;
    // Use this for initialization

    void Start()
    {
        // Found by object name when Start runs.
        EventSystem = GameObject.Find("EventSystem");
        Button buttonSetting = this.GetComponent<Button>();
        buttonSetting.GetComponentInChildren<Text>().text = name;
        buttonSetting.GetComponentInChildren<Text>().color = color;
        colNames = new string[] { "name", "remarks", "color" };
        colValues = new string[] { name, remarks, colorNum.ToString() };

    }
}

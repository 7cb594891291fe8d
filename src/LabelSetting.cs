/*
 * Edits the label table "round" that the calendar's rotation refers to. Show loads the switch row
 * and label rows through CreateDBScript on the EventSystem object and adds one SetPre button per
 * row under ZhanShi. The ID field holds the selected label, with 0 meaning none. UpdLabel,
 * DelLabel and RestLabel write to the database and then rebuild the whole button list, while
 * AddLabel appends a single button.
 */
using UnityEngine;
using UnityEngine.UI;

public class LabelSetting : MonoBehaviour
{

    public InputField LabelName;
    public InputField LabelRemarks;
    public Dropdown ColorDrop;

    public Transform ZhanShi;
    public GameObject SetPre;
    public GameObject EventSystem;

    public int ID;

    private GameObject Pre;
    private GameObject[] Labels;
    private Color color;
    private string[] switchDB;
    private string[] strArray;
    private string[,] labelDB;
    private string[] colNames;
    private string[] colValues;
    /// <summary>
    /// Reused insert buffer holding ID, name, remarks and colour code, in the same order as the
    /// default rows in RestLabel.
    /// </summary>
    private string[] colValue = new string[4];

    // Use this for initialization
    void Start ()
    {
        Show();
	}

    private void Show()
    {
        // Rows are read fresh on every call, so Show reflects writes made just before it.
        switchDB = EventSystem.GetComponent<CreateDBScript>().GetSwitch();

        strArray = switchDB[3].Split('_');

        labelDB = EventSystem.GetComponent<CreateDBScript>().GetLabel();

        LabelShow(labelDB);
    }

    public void UpdLabel()
    {
        // An empty name or ID 0 means no label has been picked above, so nothing is written and a
        // toast asks the user to choose one first.
        if(string.IsNullOrEmpty(LabelName.text) || ID == 0)
        {
            EventSystem.GetComponent<MainMenu>().ShowToast("请选择上方标签\r\n更改标签的简称或备注后\r\n再点击确认更新");
        }
        else
        {
            colNames = new string[3] { "name", "remarks", "color" };
            // The colour column stores the dropdown index, the same 0..4 code that GetColor maps.
            colValues = new string[3] { EventSystem.GetComponent<MainMenu>().JiaGongStr(LabelName.text), EventSystem.GetComponent<MainMenu>().JiaGongStr(LabelRemarks.text), ColorDrop.value.ToString() };
            // Updates the row whose ID is the one last selected, then rebuilds the list so the
            // buttons show the stored values.
            EventSystem.GetComponent<CreateDBScript>().UpdateTicket("round", colNames, colValues, "ID", ID.ToString());
            // Destroy is deferred to the end of the frame, so children stay in place while this
            // loop walks them by index. Old buttons and those added by Show coexist until then.
            for (int i = 0; i < ZhanShi.childCount; i++)
            {
                Destroy(ZhanShi.GetChild(i).gameObject);
            }
            Show();
        }

    }

    public void AddLabel()
    {

        // An empty name only logs a message, and nothing is inserted.
        if (!string.IsNullOrEmpty(LabelName.text))
        {
            // The first value is the literal NULL, as in RestLabel's default rows, leaving the ID
            // to the database.
            colValue[0] = "NULL";
            colValue[1] = EventSystem.GetComponent<MainMenu>().JiaGongStr(LabelName.text);
            colValue[2] = EventSystem.GetComponent<MainMenu>().JiaGongStr(LabelRemarks.text);
            colValue[3] = ColorDrop.value.ToString();

            // The new button is built from the raw input text, not the processed values, and gets
            // the ID that the database gave its row.
            Pre = Instantiate(SetPre);
            Pre.GetComponent<LabelButton>().name = LabelName.text;
            Pre.GetComponent<LabelButton>().remarks = LabelRemarks.text;
            Pre.GetComponent<LabelButton>().color = GetColor(ColorDrop.value);
            Pre.GetComponent<LabelButton>().colorNum = ColorDrop.value;
            EventSystem.GetComponent<CreateDBScript>().InsertLabel(colValue);
            // The lookup must follow InsertLabel; it finds the new row by its name, remarks and
            // colour values.
            Pre.GetComponent<LabelButton>().ID = EventSystem.GetComponent<CreateDBScript>().GetIDByTecket("round", new string[] { "name", "remarks", "color" }, new string[] { colValue[1], colValue[2], colValue[3] });
            Debug.Log("添加标签：" + LabelName.text + "/颜色：" + ColorDrop.value + "/标注：" + LabelRemarks.text);
            Pre.transform.SetParent(ZhanShi.transform, false);
            
        }
        else
        {
            Debug.Log("标签不能为空");
        }

    }


    ///////////////////在开关中将此使用的标签ID抹除，并将所有位置标签-1，最后更新并重新读取显示标签////////////////////
    public void DelLabel()
    {
        // Deletes the selected row, clears the rotation, then closes the gap so that IDs stay
        // consecutive. ID 0 means no label is selected, so nothing is done.
        if (ID == 0)
        {
            return;
        }
        // colNames names the ID column. After the delete, it also serves as the column that the
        // renumbering update sets.
        colNames = new string[] { "ID" };
        colValues = new string[] { ID.ToString() };
        EventSystem.GetComponent<CreateDBScript>().DelOneLabel("round", colNames, colValues);
        EventSystem.GetComponent<CreateDBScript>().ClearSwitch();
        colValues[0] = ID.ToString();
        labelDB = EventSystem.GetComponent<CreateDBScript>().GetLabel();

        // Each later row shifts down one, chained through ID. Example: deleting 3 from rows 1, 2,
        // 4, 5 moves 4 to 3 (ID becomes 4), then 5 to 4. The chain continues only if GetLabel
        // returns rows in ascending ID order.
        for (int i = 0; i < labelDB.GetLength(0); i++)
        {
            if (int.Parse(labelDB[i, 0]) - 1 == ID)
            {
                ID++;
                colValues[0] = (ID - 1).ToString();
                EventSystem.GetComponent<CreateDBScript>().UpdateTicket("round", colNames, colValues, "ID", ID.ToString());
            }
        }
        // The deleted label was the selection, so none is selected now.
        ID = 0;


        Labels = new GameObject[ZhanShi.childCount];
        for (int i = 0; i < ZhanShi.childCount; i++)
        {
            Labels[i] = ZhanShi.GetChild(i).gameObject;
        }

        if (Labels != null)
        {
            for (int i = 0; i < Labels.Length; i++)
            {
                Destroy(Labels[i]);
            }
            Labels = null;
        }

        Show();
    }

    //////////////////////////初始化标签////////////////////////
    public void RestLabel()
    {
        EventSystem.GetComponent<CreateDBScript>().DeleteLabel("round");
        // Eight default rows. Text values already carry SQL single quotes, and colour codes 1 and
        // 4 map to red and green.
        string[,] mokuai = new string[8, 4] { { "NULL", "'值班'", "'设置中标签设定可添加备注'", "1" },
                { "NULL", "'休息'", "'设置中标签设定可添加备注'", "4" },
                { "NULL", "'白班'", "'设置中标签设定可添加备注'", "1" },
                { "NULL", "'夜班'", "'设置中标签设定可添加备注'", "1" },
                { "NULL", "'上午'", "'设置中标签设定可添加备注'", "1" },
                { "NULL", "'下午'", "'设置中标签设定可添加备注'", "1" },
                { "NULL", "'前夜'", "'设置中标签设定可添加备注'", "1" },
                { "NULL", "'后夜'", "'设置中标签设定可添加备注'", "1" }, };

        for (int i = 0; i < mokuai.GetLength(0); i++)
        {
            string[] value = new string[mokuai.GetLength(1)];
            for (int j = 0; j < mokuai.GetLength(1); j++)
            {
                value[j] = mokuai[i, j];
            }
            EventSystem.GetComponent<CreateDBScript>().InsertLabel(value);
        }

        // The list is rebuilt from the defaults, and MainMenu refreshes the rotation page.
        for (int i = 0; i < ZhanShi.childCount; i++)
        {
            Destroy(ZhanShi.GetChild(i).gameObject);
        }
        Show();
        EventSystem.GetComponent<MainMenu>().RestLabel();
    }



    //////////////////////显示全部标签////////////////////////////////
    private void LabelShow(string[,] labelDB)
    {
        for (int i = 0; i < labelDB.GetLength(0); i++)
        {
            Pre = Instantiate(SetPre);
            // Columns are ID, name, remarks and colour code. Columns 0 and 3 go through int.Parse,
            // so non-numeric values throw.
            Pre.GetComponent<LabelButton>().ID = int.Parse(labelDB[i, 0]);
            Pre.GetComponent<LabelButton>().name = labelDB[i, 1];
            Pre.GetComponent<LabelButton>().remarks = labelDB[i, 2];
            Pre.GetComponent<LabelButton>().color = GetColor(int.Parse(labelDB[i, 3]));
            Pre.GetComponent<LabelButton>().colorNum = int.Parse(labelDB[i, 3]);
            Pre.transform.SetParent(ZhanShi.transform, false);
        }
    }


    ////////////////////////颜色设置///////////////////////
    private Color GetColor(int i)
    {
        // Same mapping as in Calendar: 0..4 give black, red, yellow, blue and green, and other
        // codes return the last stored colour.
        switch (i)
        {
            case 0:
                color = Color.black;
                break;
            case 1:
                color = Color.red;
                break;
            case 2:
                color = Color.yellow;
                break;
            case 3:
                color = Color.blue;
                break;
            case 4:
                color = Color.green;
                break;
            default:
                break;
        }

        return color;
    }
    
}

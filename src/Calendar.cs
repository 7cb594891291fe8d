/*
 * Renders a month calendar into a 6-by-7 grid of prefab cells and tags each cell with a shift
 * label from a repeating rotation stored in the database. Start builds the 42 cells once with
 * GetDates, then AddMonths fills in day numbers and colours. The month and year buttons call
 * AddMonths with offsets that add up in the now field. AddMonths calls SwitchShow, which reads the
 * rotation and label table through CreateDBScript on FangFa and finds where the cycle stands at
 * the grid's first cell. Update runs a one-shot three-second timer for ChaKanLianWang and a
 * double-press back-to-quit on Android.
 */
using SQLite4Unity3d;
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Calendar : MonoBehaviour
{
    //////////////////////////部分属性的获取//////////////////////////////
    public MainMenu FangFa;
    public Text DateShow;
    public Transform DatesShow;
    public GameObject datePro;
    public Button addMonthButton;
    public Button JianYue;
    public Button JiaNian;
    public Button JianNian;
    public GameObject tiShi;
    public Text GuangGaoTiShi;

    /// <summary>
    /// Parallel arrays over the same 42 cells, all indexed alike: Dates holds the cell objects,
    /// while Days and SheDings hold the day and label Text of each cell's Day component.
    /// </summary>
    private GameObject[] Dates;
    private Text[] Days;
    private Text[] SheDings;
    /// <summary>
    /// The month being shown; AddMonths shifts it in place, so offsets pile up across button
    /// presses.
    /// </summary>
    private System.DateTime now;
    /// <summary>
    /// Date shown in grid cell 0, set by AddMonths and used by SwitchShow as the reference for the
    /// rotation.
    /// </summary>
    private System.DateTime First;
    /// <summary>
    /// xunHuan is the switch row from the database, strArray its underscore-split rotation IDs, and
    /// switchs the label rows (ID, name, remark, colour code).
    /// </summary>
    private string[] xunHuan;
    private string[] strArray;
    private string[,] switchs;
    private int cha;
    /// <summary>
    /// Seconds left before ChaKanLianWang runs; isOn makes it fire only once.
    /// </summary>
    private double time;
    private bool isOn;
    /// <summary>
    /// Shared by GetColor, which returns this stored colour unchanged for codes it does not map.
    /// </summary>
    private Color color;
    
    //关闭判断
    private bool isClose = false;
    /// <summary>
    /// Seconds since the first back-key press; a second press counts only while this is at most 1.
    /// </summary>
    private double closeTime = 0.0;

    void Start()
    {
        GameObject.Find("EventSystem").GetComponent<Example>().LoadExpressBannerAd();
        time = 3f;
        isOn = true;
        now = System.DateTime.Now;
        DateShow = GameObject.Find("RiQi").GetComponent<Text>();
        // GetDates must run before AddMonths, which writes into the Dates, Days and SheDings
        // arrays it creates.
        GetDates();
        AddMonths(0, 0);
    }

    void Update()
    {
      
        if (isOn)
        {
            time -= Time.deltaTime;
            if (time <= 0)
            {
                isOn = false;
                ChaKanLianWang();
            }
          
        }

        if((Application.platform == RuntimePlatform.Android) && Input.GetKeyDown(KeyCode.Escape))
        {
            // A second press within one second of the first quits. After the window closes, Update
            // resets isClose, so the next press starts a new window.
            if (isClose == true && closeTime <= 1f)
            {
                Application.Quit();
            } 
            else if (!isClose)
            {
                isClose = true;
                tiShi.SetActive(true);
            }
        }

        if(isClose)
        {
            closeTime += Time.deltaTime;
            if (closeTime > 1)
            {
                tiShi.SetActive(false);
                isClose = false;
                closeTime = 0;
            }

        }
    }

    public void OnAddMonth()
    {
        AddMonths(1);
}

    public void OnSubtractMonth()
    {
        AddMonths(-1);
    }

    public void JiaNianBtn()
    {
        AddMonths(0,1);
    }

    public void JianNianBtn()
    {
        AddMonths(0,-1);
    }

    public void GetDates()
    {
        // Old children are removed with DestroyImmediate so they are gone before the GetChild(i)
        // lookups below. A deferred Destroy would keep them until the frame ends, and indices
        // 0..41 would still reach the old cells.
        Dates = new GameObject[DatesShow.childCount];
        for (int i = 0; i < DatesShow.childCount; i++)
        {
            Dates[i] = DatesShow.GetChild(i).gameObject;
        }

        if (Dates != null)
        {
            for(int i = 0; i < Dates.Length; i++)
            {
                DestroyImmediate(Dates[i]);
            }

            Dates = null;
        }
        GameObject newDate;
        // 42 cells give six rows of seven, enough for any month plus its leading and trailing
        // days.
        for (int i = 0; i < 42; i++)
        {
            newDate = Instantiate(datePro);
           
            newDate.transform.SetParent(DatesShow.transform,false);
        }

        Dates = new GameObject[42];
        Days = new Text[42];
        SheDings = new Text[42];
        for (int i = 0; i < 42; i++)
        {
            Dates[i] = DatesShow.GetChild(i).gameObject;
            Days[i] = DatesShow.GetChild(i).gameObject.GetComponent<Day>().day;
            SheDings[i] = DatesShow.GetChild(i).gameObject.GetComponent<Day>().label;
        }
    }
    public void AddMonths(int shiftDate = 0,int shiftYear = 0)
    {
        // Year is shifted before month. DateTime clamps the day, so 31 January plus one month
        // becomes the last day of February, and now keeps that smaller day afterwards.
        now = now.AddYears(shiftYear);
        now = now.AddMonths(shiftDate);
        DateShow.text = now.Year + "年" + now.Month + "月";
        DateTime dt_this = new DateTime(now.Year, now.Month, 1);
        DateTime dt_that = dt_this;
        // WeekByDay gives Monday 1 through Sunday 7, which is also the number of leading
        // previous-month cells. A month starting on Monday gets one, and one starting on Sunday
        // gets a full row, so column 0 is Sunday.
        int first_week = WeekByDay(dt_this.DayOfWeek);//获取当月一号星期几
        // c_days is the index of the month's last cell. Example: a 31-day month starting on Friday
        // has first_week 5, so days 1..31 sit at indices 5..35 and indices 36..41 take 1..6 of the
        // next month.
        int c_days = DateTime.DaysInMonth(now.Year, now.Month) + first_week - 1;//加上前部的size
        int the_month = 1;
        int thismonthday = 1;
        int lastmonth = -1;

         for (int i = 0; i < Days.Length; i++)
        {
            if (i < first_week)
            {
                if (i == 0)
                {
                    // For i 0 this is the 1st minus first_week days, the date in cell 0; the
                    // branch at i == first_week computes the same value.
                    First = dt_this.AddDays(-i + lastmonth - first_week + 1);
                }
                // Leading cells fill backwards: i 0 puts the day before the 1st at index
                // first_week-1, and i 1 puts the day before that one index to the left.
                Days[first_week - 1 - i].text = dt_this.AddDays(-i + lastmonth).Day.ToString();  //日
                Days[first_week - 1 - i].color = new Color(1, 0, 0,0.5f);
                Days[first_week - 1 - i].GetComponentInParent<Image>().color = new Color(0.9f, 0.9f, 0.9f, 0.9f);
            }
            else
            {
                if (i == first_week)
                {
                    First = dt_that.AddDays(thismonthday - 1 - first_week);
                }

                if (i <= c_days)
                {
                    Days[i].color = Color.black;
                    Days[i].text = dt_that.AddDays(thismonthday - 1).Day.ToString();

                    // This compares against the real current date, not the shown month. Only
                    // today's cell gets the yellow background; the other in-month cells are light
                    // cyan.
                    if (dt_that.AddDays(thismonthday - 1).Year == System.DateTime.Now.Year)
                    {
                        if (dt_that.AddDays(thismonthday - 1).Month == System.DateTime.Now.Month)
                        {
                            if (dt_that.AddDays(thismonthday - 1).Day == System.DateTime.Now.Day)
                            {
                                Days[i].GetComponentInParent<Image>().color = new Color(1, 1, 0, 1.0f);

                            }
                            else
                            {
                                Days[i].GetComponentInParent<Image>().color = new Color(0.7f, 1, 1, 1.0f);
                            }
                        }
                        else
                        {
                            Days[i].GetComponentInParent<Image>().color = new Color(0.7f, 1, 1, 1.0f);
                        }
                    }
                    else
                    {
                        Days[i].GetComponentInParent<Image>().color = new Color(0.7f, 1, 1, 1.0f);
                    }
                    thismonthday++;
                }
                else
                {
                    Days[i].color = new Color(0, 0, 1, 0.5f);
                    Days[i].GetComponentInParent<Image>().color = new Color(0.9f, 0.9f, 0.9f, 0.9f);
                    // Trailing cells count the next month from 1.
                    Days[i].text = the_month.ToString();
                    the_month++;
                }
            }
        }
        // cha is the rotation step for cell 0; each cell advances it, wrapping at the rotation
        // length.
        cha = SwitchShow();
        for (int i = 0; i < SheDings.Length; i++)
        {
            // Each cell's label fields are cleared first, so a cell with no matching label row
            // keeps nothing from the previous render.
            Dates[i].GetComponent<Day>().ID = null;
            Dates[i].GetComponent<Day>().label.text = string.Empty;
            Dates[i].GetComponent<Day>().labelStr = null;

            for (int j = 0; j < switchs.GetLength(0); j++)
            {
                // A cell whose rotation ID has no label row, or an empty rotation, is left without
                // a label.
                if (switchs[j, 0] == strArray[cha])
                {
                    Dates[i].GetComponent<Day>().ID = switchs[j, 0];
                    Dates[i].GetComponent<Day>().label.text = switchs[j, 1];
                    Dates[i].GetComponent<Day>().labelStr = switchs[j, 2];
                    // Column 3 goes through int.Parse, so a non-numeric colour code throws here.
                    Dates[i].GetComponent<Day>().label.color = GetColor(int.Parse(switchs[j,3]));
                    break;
                }
            }
            cha++;
            // BiJiao resets cha to 0 when it reaches the rotation length, so cells cycle through
            // strArray. Example: with length 4 and cha 2 at cell 0, cells use indices 2, 3, 0, 1,
            // 2 and so on.
            BiJiao(cha);
        }

    }

    private void BiJiao(int i)
    {
        if (i == strArray.Length)
        {
            cha = 0;
        }
    }

    private int WeekByDay(DayOfWeek day)
    {
        switch (day)
        {
            case DayOfWeek.Sunday://0
                return 7;
            case DayOfWeek.Monday://1
                return 1;
            case DayOfWeek.Tuesday://2
                return 2;
            case DayOfWeek.Wednesday://3
                return 3;
            case DayOfWeek.Thursday://4
                return 4;
            case DayOfWeek.Friday://5
                return 5;
            case DayOfWeek.Saturday://6
                return 6;
            default:
                throw new System.Exception("意外的星期: " + day);
        }
    }


    ///////////开关班显示////////////////
    public int SwitchShow()
    {
        // Switch row layout: entries 0, 1 and 2 are the year, month and day of the rotation's
        // start date, and entry 3 holds the rotation IDs joined by underscores. ChaKanLianWang
        // later reads entry 5.
        int changer = 0;
        xunHuan = FangFa.GetComponent<CreateDBScript>().GetSwitch();

        strArray = xunHuan[3].Split('_');

        switchs = FangFa.GetComponent<CreateDBScript>().GetLabel();
        if (xunHuan != null)
        {
            System.DateTime dt = Convert.ToDateTime(xunHuan[0] + "-" + xunHuan[1] + "-" + xunHuan[2]);
            // The whole days from the start date to cell 0, reduced modulo the rotation length and
            // made non-negative. Example: length 4 and a start ten days after First give -10; -10
            // % 4 is -2 in C#, plus 4 gives 2, so cell 0 shows strArray[2].
            changer = First.Subtract(dt).Days;
            changer %= strArray.Length;
            if (changer < 0)
            {
                changer = strArray.Length + changer;
            }
        }
        return changer;
    }


    //////////////////////颜色设置///////////////////////
    private Color GetColor(int i)
    {
        // Codes 0..4 map to black, red, yellow, blue and green; any other code returns the last
        // colour this method stored.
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

    private void ChaKanLianWang()
    {
        // Runs once, three seconds after Start. The remaining count comes from entry 5 of the
        // switch row loaded by the last SwitchShow, so AddMonths must have run first.
        GameObject.Find("EventSystem").GetComponent<Example>().ShowExpressBannerAd();
        string[] lianWang = new string[1];
        // When the prompt equals the fixed status string, a count of 0 or less quits; otherwise
        // the count is shown and saved back one lower, for example 3 becomes 2. Any other prompt
        // text saves the count as 3.
        if (GuangGaoTiShi.text == "无联网状态 " && int.Parse(xunHuan[5]) <= 0)
        {
            GuangGaoTiShi.text += "即将退出";
            Application.Quit();
        }
        else if(GuangGaoTiShi.text == "无联网状态 " && int.Parse(xunHuan[5]) > 0)
        {
            GuangGaoTiShi.text += "还可使用"+ xunHuan[5] +"次";
            lianWang[0] = (int.Parse(xunHuan[5]) - 1).ToString();
            FangFa.GetComponent<CreateDBScript>().LianWangGengXin(lianWang);
        }
        else
        {
            lianWang[0] = "3";
            FangFa.GetComponent<CreateDBScript>().LianWangGengXin(lianWang);
        }
    }
}

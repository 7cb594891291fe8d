/*
 * Builds a duty-rotation setup screen from data read through CreateDBScript. Each label row
 * becomes a button in AnJianZhanShi, and the stored rotation IDs become buttons in ZhanShi.
 * Clicking a selection button appends a copy of it to ZhanShi, and clicking a ZhanShi button shows
 * its remarks. Confirming checks the day count, saves a start date and the joined ZhanShi IDs,
 * then rebuilds the display.
 */
using UnityEngine;
using UnityEngine.UI;

public class ZhiBanSheDing : MonoBehaviour {
    //设定值班登录预制
    public GameObject SheDingPre;
    public InputField Tian;
    public MainMenu FangFa;
    //总备值班上样
    public Transform ZhanShi;
    //总备值班选择样
    public Transform AnJianZhanShi;
    /// <summary>
    /// Written by GetColor; it keeps its last value between calls.
    /// </summary>
    private Color color;
    private Button[] ZhiBan;
    private GameObject[] SheDingZu;
    private string zhiBanStr;
    private System.DateTime JinTian;
    /// <summary>
    /// Row i is expected to hold the entry whose ID is i + 1, with ID, name, remarks and color code
    /// in columns 0 to 3.
    /// </summary>
    private string [,] labelDB;
    private string[] switchDB;
    public GameObject EventSystem;
	// Use this for initialization
    void Start() {
        RestShow();
    }


    public void RestShow()
    {
        switchDB = EventSystem.GetComponent<CreateDBScript>().GetSwitch();
        labelDB = EventSystem.GetComponent<CreateDBScript>().GetLabel();
        LabelShow();
        SwitchShow();

    }



    /// <summary>
    /// 确定循环值班表
    /// </summary>
    public void QueDingXunHuan()
    {
        // The day count must lie in 1..ZhanShi.childCount; with 4 buttons, 0 and 5 are rejected,
        // and at least one button is guaranteed for addStr.
        if (!int.TryParse(Tian.text, out int tian) || tian <= 0 || tian > ZhanShi.childCount)
        {
            FangFa.ShowToast("输入天数有误");
            return;
        }

        XunHuanCunChu();
        FangFa.ShowToast("设定成功");
        RestShow();
    
    }

    /// <summary>
    /// 清空已选中项
    /// </summary>
    public void QingKongXunHuan() {

        // Children are copied out first; Destroy takes effect at frame end, so childCount stays
        // steady during the loop.
        SheDingZu = new GameObject[ZhanShi.childCount];
        for (int i = 0; i < ZhanShi.childCount; i++)
        {
            SheDingZu[i] = ZhanShi.GetChild(i).gameObject;
        }
        
        if (SheDingZu != null)
        {
            for (int i = 0; i < SheDingZu.Length; i++)
            {
                Destroy(SheDingZu[i]);
            }
            SheDingZu = null;

            
        }

        zhiBanStr = string.Empty;
    }



    public void QingKongZhanShi() {

        SheDingZu = new GameObject[AnJianZhanShi.childCount];
        for (int i = 0; i < AnJianZhanShi.childCount; i++)
        {
            SheDingZu[i] = AnJianZhanShi.GetChild(i).gameObject;
        }

        if (SheDingZu != null)
        {
            for (int i = 0; i < SheDingZu.Length; i++)
            {
                Destroy(SheDingZu[i]);
            }
            SheDingZu = null;


        }

        zhiBanStr = string.Empty;
    }


    /// <summary>
    /// 清空未显示按钮
    /// </summary>
    public void QingKongLabel() {
        // Like QingKongXunHuan, but zhiBanStr is left unchanged.
        SheDingZu = new GameObject[ZhanShi.childCount];
        for (int i = 0; i < ZhanShi.childCount; i++)
        {
            SheDingZu[i] = ZhanShi.GetChild(i).gameObject;
        }

        if (SheDingZu != null)
        {
            for (int i = 0; i < SheDingZu.Length; i++)
            {
                Destroy(SheDingZu[i]);
            }
            SheDingZu = null;


        }
    }


    /// <summary>
    /// 添加值班人员
    /// </summary>
    void LabelShow() {

        for (int i = 0; i < labelDB.GetLength(0); i++)
        {
            BtnShow(int.Parse(labelDB[i, 0]),true);
        }

    
    
    }





    /// <summary>
    /// 添加循环值班上限
    /// </summary>

    void SwitchShow() {


        // Index 3 holds IDs joined by underscores, so 3_1_4 adds buttons 3, 1 and 4 to ZhanShi in
        // that order; a non-numeric part makes int.Parse throw.
        string[] liu = switchDB[3].Split('_');
        zhiBanStr = switchDB[3];
        Debug.Log(zhiBanStr);
        for (int i = 0; i < liu.Length; i++)
        {

            
            BtnShow(int.Parse(liu[i]), false);
        }
        

    }








    /// <summary>
    /// 添加按钮
    /// </summary>
    /// <param name="id">ID</param>
    void BtnShow(int id, bool isLable) {

        // Both branches read data row id - 1, so ID 3 reads row 2; the lambda reads ID or remarks
        // from SetBtn at click time.
        if (isLable)
        {
            //AddPre(ID，名字,备注,颜色) str[0~3]  ;
            GameObject gameObj = AddPre(GetStrAraay(id - 1));
            //设置父类
            gameObj.transform.SetParent(AnJianZhanShi.transform, false);
            //事件

            gameObj.GetComponent<Button>().onClick.AddListener(() => { AddBtnOnClick(gameObj.GetComponent<SetBtn>().ID); });

        }

        else
        {
            //AddPre(ID，名字,备注,颜色) str[0~3]  ;
            GameObject gameObj = AddPre(GetStrAraay(id - 1));
            //设置父类
            gameObj.transform.SetParent(ZhanShi.transform, false);
            //事件

            gameObj.GetComponent<Button>().onClick.AddListener(() => { BtnOnClick(gameObj.GetComponent<SetBtn>().remarks); });

        }



    }
    /// <summary>
    /// 开始日期
    /// </summary>
    private void XunHuanCunChu()
    {
        // Today moves back by the day count minus one, so entering 3 on the 10th gives the 8th,
        // making today day 3.
        JinTian = System.DateTime.Now.AddDays(-(int.Parse(Tian.text) - 1));
        string[] liu = new string[]{ JinTian.Year.ToString(), JinTian.Month.ToString(), JinTian.Day.ToString(),addStr()};

        // The save goes through the CreateDBScript on FangFa's object, while RestShow reads from
        // the one on EventSystem.
        FangFa.GetComponent<CreateDBScript>().XunHuanGengXin(liu);
    }
    /// <summary>
    /// 颜色
    /// </summary>
    /// <param name="i"></param>
    /// <returns></returns>
    private Color GetColor(int i) {

        // Any code outside 0 to 4 returns whatever color the previous call left.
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


        }

        return color;

    }
    /// <summary>
    /// 添加预制
    /// </summary>
    /// <param name="str">ID、名字、备注、颜色</param>
    private GameObject AddPre(string[] str) {


        //实例化预制
        GameObject gameObj = Instantiate(SheDingPre);
        //设设定中的数据
        gameObj.GetComponent<SetBtn>().ID = int.Parse(str[0]);
        gameObj.GetComponent<SetBtn>().name = str[1];
        gameObj.GetComponent<SetBtn>().remarks = str[2];
        gameObj.GetComponent<SetBtn>().color = GetColor(int.Parse(str[3]));

        gameObj.GetComponent<SetBtn>().colorNum = int.Parse(str[3]);

        return gameObj;



    }


    private string[] GetStrAraay(int i) {
        string[] str = new string[labelDB.GetLength(1)];

        for (int j = 0; j < labelDB.GetLength(1); j++)
        {
            str[j] = labelDB[i, j];
        }

        return str;
    
    }



    /// <summary>
    /// 循环值班按钮点击事件
    /// </summary>
    void AddBtnOnClick(int id)
    {

        // Appends another button for the same ID to ZhanShi, so an ID can appear more than once.
        BtnShow(id, false);
    }

    /// <summary>
    ///值班登录按钮点击事件 
    /// </summary>
    /// <param name="str"></param>
    void BtnOnClick(string str) {

        
        EventSystem.GetComponent<MainMenu>().ShowToast(str);
    }

    private string addStr() {

        // IDs are read in child order; IDs 2, 5 and 1 give '2_5_1', quotes included.
        string[] str = new string[ZhanShi.childCount];
        
        for (int i = 0; i < ZhanShi.childCount; i++)
        {
            str[i] = ZhanShi.GetChild(i).gameObject.GetComponent<SetBtn>().ID.ToString();
        }

        string strOne = string.Empty;

        for (int i = 0; i < str.Length-1; i++)
        {
            strOne = strOne + str[i] + "_";
        }
        strOne = strOne + str[str.Length-1];
        Debug.Log(strOne);
        return "'"+strOne+"'";
    
    }

    

    
	

}

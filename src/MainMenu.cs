/*
 * Serves as the shared UI hub on the EventSystem object: it refreshes the calendar, resets the
 * duty settings view, shows toast and label popups on the top page, and quotes text for SQL. The
 * ad methods pass their calls on to the Example component found on the EventSystem object.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour
{
    public GameObject FangFa;
    public GameObject RiLiNeiRong;
    public GameObject ShangCengYeMian;
    public GameObject MyImage;
    public GameObject labels;
    public GameObject LabelSet;
    GameObject pre;
    string http;
    public void RiLiZhanShi()
    {
        RiLiNeiRong.GetComponent<Calendar>().GetDates();
        RiLiNeiRong.GetComponent<Calendar>().AddMonths(0, 0);
    }

    public void RestLabel()
    {
        LabelSet.GetComponent<ZhiBanSheDing>().RestShow();
    }

    public void ShowToast(string str)
    {
        // Each toast is a new copy of MyImage and is destroyed after two seconds. pre is
        // overwritten on every call, so it refers only to the latest popup.
        pre = Instantiate(MyImage);
        pre.transform.SetParent(ShangCengYeMian.transform, false);
        pre.GetComponentInChildren<Text>().text = str;
        Destroy(pre, 2.0f);
    }

    public void labelShow(string str)
    {
        // Label popups are not destroyed by this method, unlike toasts.
        pre = Instantiate(labels);
        pre.transform.SetParent(ShangCengYeMian.transform, false);
        pre.GetComponentInChildren<mylabel>().text.text = str;
    }

    public string JiaGongStr(string str) {
        // Doubles single quotes and wraps the result in quotes: "it's" gives 'it''s', and null
        // gives ''.
        return "'" + str?.Replace("'", "''") + "'";
    }

    #region 退出游戏
    public void Quit()
    {
        Application.Quit();
    }
    #endregion

    #region 原生
    public void YuanSheng()
    {
        GameObject.Find("EventSystem").GetComponent<Example>().LoadSplashAd();
        
    }
    #endregion

    #region 模板
    public void LoadExpressSplashAd2()
    {
        GameObject.Find("EventSystem").GetComponent<Example>().LoadExpressSplashAd();
    }
    #endregion

    #region 加载
    public void LoadExpressBannerAd2()
    {
        GameObject.Find("EventSystem").GetComponent<Example>().LoadExpressBannerAd();
    }
    #endregion

    #region 展示
    public void ZhanShi()
    {
        GameObject.Find("EventSystem").GetComponent<Example>().ShowExpressBannerAd();
    }
    #endregion
}

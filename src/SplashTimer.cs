/*
 * Splash countdown that loads a splash ad and, after seven seconds, loads scene 1 asynchronously.
 * The scene change also needs entry 4 of the switch row to be "2". Ticking the toggle writes "2"
 * through IsTrueClean, and the row is re-read every frame.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class SplashTimer : MonoBehaviour {
    public Text timeText;
    public GameObject EventSystem;
    public Toggle toggle;

    private bool isOK = false;
    private string[] switchDB;
    private double time = 7;
    private int timeTemp = 7;


    // Use this for initialization
    void Start ()
    {
        GameObject.Find("EventSystem").GetComponent<Example>().LoadSplashAd();
        switchDB = EventSystem.GetComponent<CreateDBScript>().GetSwitch();
    }

    // Update is called once per frame
    void Update ()
    {
        switchDB = EventSystem.GetComponent<CreateDBScript>().GetSwitch();
        time -= Time.deltaTime;
        // Steps the shown number once per whole elapsed second. After 1.1 s, time is 5.9 and 7 −
        // 5.9 ≥ 1, so 6 is shown; the display stops at 0.
        if(timeTemp - time >= 1)
        {
            timeTemp--;
            if (timeTemp >= 0)
            {
                timeText.text = timeTemp.ToString();
            }
            else
            {
                timeText.text = "0";
            }
        }

        if(toggle.isOn)
        {
            IsTrue(true);
            switchDB = EventSystem.GetComponent<CreateDBScript>().GetSwitch();
        }

        if (time <= 0 && !isOK && switchDB[4] == "2")
        {
            // isOK keeps LoadSceneAsync from starting again on later frames.
            isOK = true;
            InNewScene(1);
        }
        else
        {
            switchDB = EventSystem.GetComponent<CreateDBScript>().GetSwitch();
        }
	}

    //显示开关
    private void IsTrue(bool isTrue)
    {
        string[] upd = new string[1];
        if (isTrue)
        {
            upd[0] = "2";
        }
        else
        {
            upd[0] = "1";
        }

        EventSystem.GetComponent<CreateDBScript>().IsTrueClean(upd);
    }

    public void InNewScene(int sceneNum)
    {
        Debug.Log("更新场景");
        SceneManager.LoadSceneAsync(sceneNum);
    }

    public void Quit()
    {
        Application.Quit();
    }
}

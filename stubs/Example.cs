// Stand-in for the ad SDK's Example script, not the SDK: each call logs what was asked and loads no
// ad, since there is no network here.
using UnityEngine;

public class Example : MonoBehaviour
{
    public void LoadSplashAd()
    {
        Debug.Log("Example.LoadSplashAd");
    }

    public void LoadExpressSplashAd()
    {
        Debug.Log("Example.LoadExpressSplashAd");
    }

    public void LoadExpressBannerAd()
    {
        Debug.Log("Example.LoadExpressBannerAd");
    }

    public void ShowExpressBannerAd()
    {
        Debug.Log("Example.ShowExpressBannerAd");
    }
}

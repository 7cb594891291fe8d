/*
 * Close destroys the linked thisLabel object.
 */
using UnityEngine;
using UnityEngine.UI;

public class mylabel : MonoBehaviour {
    public GameObject thisLabel;
    public Text text;

    public void Close()
    {
        Destroy(thisLabel);
    }

}

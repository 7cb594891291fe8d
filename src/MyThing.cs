/*
 * Holds references to an entry's object, toggle, date and text.
 */
using UnityEngine;
using UnityEngine.UI;

public class MyThing : MonoBehaviour {
    public GameObject Mine;
    public Toggle Toggle;
    public Text Date;
    public Text Thing;

	// Use this for initialization
	void Start () {
      
    }



}

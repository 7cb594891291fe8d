using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Empty behaviour with no per-frame work.
/// </summary>
public class NewBehaviourScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}

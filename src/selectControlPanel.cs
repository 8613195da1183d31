using UnityEngine;

public class selectControlPanel : MonoBehaviour {
	
    public GameObject controlPanel;
	
	// Use this for initialization
	void Start () {
		
	   // The flag is cleared as soon as the panel opens. It never reappears, even with no choice
	   // made.
	   if (gameObject.name == "Canvas" && PlayerPrefsX.GetBool("firstControlSelect", true)) {
		controlPanel.SetActive(true);

	    PlayerPrefsX.SetBool("firstControlSelect", false);
	   }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void selectControl(bool _value){
		PlayerPrefsX.SetBool("Direksiyon", _value);
	}
}

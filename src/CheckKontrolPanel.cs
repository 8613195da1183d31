using UnityEngine;

public class CheckKontrolPanel : MonoBehaviour {

	public GameObject[] controlPanelChild;
	
	// Use this for initialization
	void Start () {
		
	// This key is written by selectControl. When it is unset it reads false and child 1 is shown.
	if(PlayerPrefsX.GetBool("Direksiyon", false))
		   {
			controlPanelChild[0].SetActive(true); 
			controlPanelChild[1].SetActive(false);  
		   }
		   else
		   {
			controlPanelChild[1].SetActive(true);   
			controlPanelChild[0].SetActive(false);   
		   }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
}

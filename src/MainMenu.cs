/*
 * Main menu controller: keeps the screen awake, reads two store IDs from GameInit tables for the
 * rate and more-games pages, and loads the level menu on Play. Escape first leaves body-change
 * mode, then quits.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {

	public bool isesc;
	[HideInInspector]
	public string btn_VoteId;
	[HideInInspector]
	public string btn_MoreId;


	void Start(){
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		GetInformation();
	}

	void GetInformation(){

		// Both lookups subtract 1 from the GameInit indices, so accountCount and CAR are read as
		// 1-based.
		btn_MoreId = GameInit.AccountNames [GameInit.accountCount - 1, 0];
		btn_VoteId = GameInit.nameSpace [GameInit.accountCount - 1,GameInit.CAR-1];
	}


	void Update(){

			if (Input.GetKeyDown(KeyCode.Escape))
			{

			if(GameObject.Find("Main Camera_look").GetComponent<GameMenuScript>().isBodyChange){
			isesc=true;
			GameObject.Find("Main Camera_look").GetComponent<GameMenuScript>().buttonChangeBody();
			GameObject.Find("SelteVan Dealer").GetComponent<changeBody> ().rootPanel[0].SetActive(true);
			GameObject.Find("SelteVan Dealer").GetComponent<changeBody> ().rootPanel[1].SetActive(false);
				
							}
			else if(!isesc){
				Application.Quit();
							}
			else{
				isesc=false;
							}

			}
	 
	}

	public void Play ()
	{

		Application.LoadLevel ("1_LevelMenu");
	}


	public void btn_Vote(){
		Application.OpenURL("https://play.google.com/store/apps/details?id=" + btn_VoteId);
	}
	
	public void btn_MoreGames(){
		Application.OpenURL("https://play.google.com/store/apps/developer?id=" + btn_MoreId);
	}


}

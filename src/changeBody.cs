/*
 * Lets the player browse body textures for the car child's material, buy them with coins or a
 * rewarded video, and keep the choice in PlayerPrefs. Awake copies the material and textures from
 * the first child's showCarPrefab, then loads the applied index ("bodyText") and the owned flags
 * ("bodyBuy"). changeTexture moves setTextureCount and previews the texture, and a purchase saves
 * and applies it through setBodyButton. Update runs a 200-second cooldown from the time
 * whatchVideo stored.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Text;

public class changeBody : MonoBehaviour {
	
	public Material bodyMat;
	public Texture[] bodyTexture;
	int setTextureCount = 0;
	public GameObject[] panelBuySet;
	public bool[] isBuying;
	/// <summary>
	/// Price per texture index, read with setTextureCount, so it needs at least as many entries as
	/// bodyTexture.
	/// </summary>
	public int[] bodyCoinCount = new int[]{0,25 , 50 ,50,60, 75 ,75 , 100 ,100 ,100 , 125, 125, 125, 125, 125, 125, 125, 150, 150, 150, 150, 150, 150 , 150 , 150 , 200 , 200,
		200 , 200 , 200, 200};
	public Text carBodyMoney;

	public DateTime currentDate;
	public DateTime oldDate;
	public Text againClick;
	public GameObject[] rootPanel;
	int min,sec;
	void Awake(){
		bodyMat=this.transform.GetChild(0).gameObject.GetComponent<showCarPrefab>().bodyMat;
		bodyTexture=this.transform.GetChild(0).gameObject.GetComponent<showCarPrefab>().bodyTexture;
		setTextureCount=PlayerPrefs.GetInt("bodyText",0);
		// A missing key yields bodyTexture.Length false flags, and index 0 is then marked owned
		// and saved.
		isBuying=PlayerPrefsX.GetBoolArray("bodyBuy",false,bodyTexture.Length);
		if(!isBuying[0]){
			isBuying[0]=true;
			PlayerPrefsX.SetBoolArray("bodyBuy",isBuying);
		}
		checkPanel();
	}
	// Update is called once per frame

	void Update(){
		if(PlayerPrefs.HasKey("sysString")){
			currentDate=System.DateTime.Now;
			
			
			long temp = Convert.ToInt64( PlayerPrefs.GetString("sysString") );//这里获取保存的字符串  
			//在通过FromBinary()函数 转换成date类型的,这样就获得以前的 时间了  
			DateTime oldDate = DateTime.FromBinary(temp);
			
			TimeSpan subtract=currentDate.Subtract(oldDate);
			

			
			// With 50 s elapsed, 150 s remain, so min=2, sec=30 and the label reads "02:30" plus
			// "waiting".
			if(subtract.TotalSeconds>200){
				againClick.text="watch video";
				againClick.gameObject.transform.parent.GetComponent<Button>().interactable=true;
			}
			else{
				min=(int) (200- subtract.TotalSeconds)/60;
				sec=(int) (200- subtract.TotalSeconds)%60;
				againClick.gameObject.transform.parent.GetComponent<Button>().interactable=false;
				againClick.text=FormatTime()+" \n waiting";
			}
		}
	}
	
	/// <summary>
	/// Pads values below 10 with a zero, e.g. min 2 and sec 5 give "02:05".
	/// </summary>
	public string FormatTime(){
		
		
		string time=string.Empty;
		if(min<10)
			time="0"+min.ToString()+":";
		else
			time=min.ToString()+":";
		
		if(sec<10)
			time+="0"+sec.ToString();
		else
			time+=sec.ToString();
		return time;
	}
	
	
	public void setBody(){
		// Reloads the saved index, so setBodyButton's stored value is what gets shown.
		setTextureCount=PlayerPrefs.GetInt("bodyText",0);
		bodyMat.mainTexture=bodyTexture[setTextureCount];
		if(GameObject.Find("Text_bodyColor"))
			GameObject.Find("Text_bodyColor").GetComponent<Text>().text=(setTextureCount+1)+"/"+bodyTexture.Length;
	}
	/// <summary>
	/// Previews the browsed texture without saving it, and the label counts from 1.
	/// </summary>
	public void showBody(){
		bodyMat.mainTexture=bodyTexture[setTextureCount];
		if(GameObject.Find("Text_bodyColor"))
			GameObject.Find("Text_bodyColor").GetComponent<Text>().text=(setTextureCount+1)+"/"+bodyTexture.Length;
	}
	
	public void buyBody(){
		
		// When coins fall short, nothing is charged and only the panels are refreshed.
		if(PlayerPrefs.GetInt("TotalCoin",0)>=bodyCoinCount[setTextureCount]){
			int remainCoin=PlayerPrefs.GetInt("TotalCoin",0)-bodyCoinCount[setTextureCount];
			PlayerPrefs.SetInt("TotalCoin",remainCoin);
			if(PlayerPrefs.GetInt("TotalCoin",0)<0){
				PlayerPrefs.SetInt("TotalCoin",0);
			}
			setBodyButton();
			isBuying[setTextureCount]=true;
			PlayerPrefsX.SetBoolArray("bodyBuy",isBuying);
			rootPanel[0].SetActive(true);
			rootPanel[1].SetActive(false);
		}
		checkPanel();
	}
	
	/// <summary>
	/// panelBuySet[0] shows for owned textures, panelBuySet[1] for unowned ones.
	/// </summary>
	void checkPanel(){
		if(isBuying[setTextureCount]){
			panelBuySet[0].SetActive(true);
			panelBuySet[1].SetActive(false);
			
		}
		else{
			panelBuySet[1].SetActive(true);
			panelBuySet[0].SetActive(false);
		}
	}
	
	public void whatchVideo(){
		// Update reads this stored time back to run the cooldown.
		PlayerPrefs.SetString("sysString", System.DateTime.Now.ToBinary().ToString());//同意time 类型可以直接转为string型  
		
		
		GameObject.Find("Canvas").GetComponent<StartAppAd>().addShowRewardedVideoButton(1);
	}
	/// <summary>
	/// Unlocks and applies the browsed texture as buyBody does, but charges no coins.
	/// </summary>
	public void whatchVideoOpen(){
		setBodyButton();
		isBuying[setTextureCount]=true;
		PlayerPrefsX.SetBoolArray("bodyBuy",isBuying);
		rootPanel[0].SetActive(true);
		rootPanel[1].SetActive(false);
		checkPanel();
	}
	
	
	/// <summary>
	/// With 5 textures, stepping forward from 4 gives 0, and stepping back from 0 gives 4.
	/// </summary>
	public void changeTexture(bool rightorleft){
		if(rightorleft){
			setTextureCount++;
			if(setTextureCount>=bodyTexture.Length){
				setTextureCount=0;
			}
		}
		else{
			setTextureCount--;
			if(setTextureCount<0){
				setTextureCount=bodyTexture.Length-1;
			}
		}
		carBodyMoney.text=bodyCoinCount[setTextureCount].ToString();
		checkPanel();
		showBody();
	}
	
	public void setBodyButton(){
		
		// Must come before setBody, which reads the index back from PlayerPrefs.
		PlayerPrefs.SetInt("bodyText",setTextureCount);
		setBody();
	}
}

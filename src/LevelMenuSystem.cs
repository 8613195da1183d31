/*
 * Builds a paged level-select screen. GameInit.version picks the level total, the fixed
 * LevelButtons array is relabelled for the current page, and the left/right handlers move between
 * pages. Progress lives in PlayerPrefs: "LevelCount" is the highest unlocked level and "ToLevel"
 * is the level to start. Every frame Update hides the arrow at either end, re-reads progress to
 * lock buttons labelled above the unlocked level, and returns to the main menu on Escape. Choosing
 * a button stores its label number in "ToLevel" and loads the game scene.
 */
using UnityEngine;
using UnityEngine.UI;



public class LevelMenuSystem : MonoBehaviour
{
	public AudioClip audioClip;
    #region [ Bölüm Paneli Değişkenleri ]
    private int PanelLevelButtonCount;                              // bir bölülm paneli içindeki buutonların sayısı...yerleşimi=5 olarak kullanıcaz
	public int TotalLevelCount = 20;                                // dile paktade dışarıdan yüklediğimiz bolüm sayısı   
	public GameObject LevelPanel;                                   //scenede arkadaki buttonları tutan bölüm panelimiz  
	public Sprite LvlPanelBg;
	public Sprite LvlBtnActiveBg;
	public Sprite LvlBtnPlayedBg;
	public Sprite LvlBtnDisableBg;
	public Button[] LevelButtons;					                // Levell Paneli üezrindeki Butonların tutuluğu Buton dizisi        
    
	#endregion
	//TotalKevelCount/PanelLevelButtonCount=20/10=2   Bolum paneli sayısı= 2
	private int PanelPageCount;                                     // dile paktade dışarıdan yüklediğimiz bolüm sayısı/bir bölülm paneli içindeki buutonların sayısı (2) 
    private int LastButtonCount;                                    // dile paktade dışarıdan yüklediğimiz bolüm sayısı-bir bölülm paneli içindeki buutonların sayısı (2)
    private int CurrentPanelPage;                                   // Artı eksi butonları ile geçildiğimiz panelin nosunu gösteri (sağlık artı solluk kullanılacak (ilk pageOacak) (0. pcacağı...)
        
    #region [ Panel Sağ ve Sol Buton Değişkenleri ]
    public Sprite btnLeft;
	public Button LeftButton;
	public Sprite btnRight;
	public Button RightButton;
    #endregion
    
	/// <summary>
	/// Refreshed from PlayerPrefs on each CheckLevels call and only compared there.
	/// </summary>
	int nextLevel;                     //sircat dosyasına gonderceginiz level numarası             
	/// <summary>
	/// Copied from GameInit.version when the component is created; the Awake switch maps it to a
	/// level total.
	/// </summary>
	public int version= GameInit.version;
	
	#region [ LevelMenüSystem Awake Fonksiyonu ]
	void Awake()
    {
		#region [ Bölüm Sayısını Belirleme ]
		// Versions 1 to 5 give 40, 50, 60, 70 and 80 levels; any other value falls back to 40.
		switch(version){
			case 1:
				TotalLevelCount=40;                             //dışarşdan eklenen level sayısı            
				break;
			case 2:
				TotalLevelCount=50;                             //dışarşdan eklenen level sayısı       
				break;		
			case 3:
				TotalLevelCount=60;                             //dışarşdan eklenen level sayısı       
				break;
			case 4:
				TotalLevelCount=70;                             //dışarşdan eklenen level sayısı       
				break;	
			case 5:
				TotalLevelCount=80;                             //dışarşdan eklenen level sayısı       
				break;	
			default:
				TotalLevelCount=40;                             //dışarşdan eklenen level sayısı              
				break;	
		}
		#endregion
        SpriteInit();                                           //Belillenen sprite atamalrını yap
        // Page size is the number of buttons assigned in the inspector, so an empty array makes
        // the integer division below throw.
        PanelLevelButtonCount = LevelButtons.Length;            //Bir bölüm paneli içinde kaç button varsa yerleşimi                   
        // Example: 40 levels with 12 buttons gives 3 full pages and a remainder of 4, so the check
        // below raises the page count to 4.
        PanelPageCount = TotalLevelCount / PanelLevelButtonCount;
        LastButtonCount = TotalLevelCount % PanelLevelButtonCount;  //son butonların sayısı

        //si hala artan butonumuz var mı? Varsa bir sayfa daha ekliyoruz.(2.olaça)
        if (LastButtonCount > 0)
            PanelPageCount++;

		// LevelValueInit has not run yet, but currenPageCalc defaults a missing key to 1, which
		// still yields page 0.
		CurrentPanelPage = currenPageCalc();                    //Hangi sayfada isek
		// Always asks for 10 visible buttons on the opening page, whatever LevelButtons.Length is.
		ShowButtons(10, currenPageCalc());                      //burasıcanlandıralacak  

		LevelValueInit();                                       // Locawyden Okumak iin. Oyna iddiğimiz bölümü okumak için

		// Needs a scene object named Ads with the Ads component; otherwise Find returns null and
		// this call throws.
		GameObject.Find("Ads").GetComponent<Ads>().ShowBannerAd();
    }
	#endregion
	
    void Update()
    {
        #region [ Paneller Arasına Geçekem Fonksiyonu ]
         // Run every frame, so the arrows follow CurrentPanelPage without the page handlers
         // toggling them.
         if (CurrentPanelPage == 0)
            LeftButton.gameObject.SetActive(false);
        else
            LeftButton.gameObject.SetActive(true);

        if (CurrentPanelPage == PanelPageCount - 1)
            RightButton.gameObject.SetActive(false);
        else
            RightButton.gameObject.SetActive(true);


		// Re-reads PlayerPrefs and restyles each visible button on every frame.
		LevelValueControl();


		if(Input.GetKey(KeyCode.Escape)){	
			Application.LoadLevel("0_MainMenu");
		}

        #endregion

	}
	#region [ Sprite Initilation Fonksiyonu ]
	/// <summary>
	/// Every button starts with the active sprite; CheckLevels later swaps in the disabled sprite
	/// for locked levels.
	/// </summary>
	void SpriteInit()
	{
		LevelPanel.GetComponent<Image>().sprite = LvlPanelBg;
		foreach (Button b in LevelButtons)
		{
            b.GetComponent<Image>().sprite = LvlBtnActiveBg;
		}
        LeftButton.GetComponent<Image>().sprite = btnLeft;
        RightButton.GetComponent<Image>().sprite = btnRight;
	}
	#endregion

	#region [ Bölüm Aktiflik Fonksiyonu ]
	/// <summary>
	/// Relabels all buttons for the page, then hides those at index ButtonCount and beyond; a
	/// ButtonCount at or above the array length hides none.
	/// </summary>
	void ShowButtons(int ButtonCount, int PageCount)
	{
        ResetButtons(PageCount);
		for(int i=ButtonCount;i<LevelButtons.Length;i++)
        {
			LevelButtons[i].gameObject.SetActive(false);
        }
	}
	#endregion

	#region [ Bölüm Buttonlarını Resetleme Fonksiyonu ]
	void ResetButtons(int PageCount)
	{
        
        int number = 1;
        // Labels are 1-based and offset by whole pages: page 2 with 10 buttons gives labels 21 to
        // 30.
        int sayfaGecisiArttirma = PageCount * LevelButtons.Length;
		foreach(Button b in LevelButtons)
		{
            int num = number + sayfaGecisiArttirma;
            b.gameObject.SetActive(true);
            b.GetComponentInChildren<Text>().text = num.ToString();
            number++;
		}
	}
	#endregion

	#region [ Panel Sayfaları Arasındaki Geçiş Fonksiyonları ]
	public void btn_Left(){
		AudioSource.PlayClipAtPoint(audioClip,Camera.main.transform.position);
        int newPageCount = CurrentPanelPage - 1;
        if (newPageCount >= 0)
        {
            // Counts the levels from the start of the target page onward; if at least a full page
            // remains, every button is shown.
            int buttonCountCheck = TotalLevelCount - newPageCount * LevelButtons.Length;
            if (buttonCountCheck >= LevelButtons.Length)
            {
                ShowButtons(LevelButtons.Length, newPageCount);
                CurrentPanelPage = newPageCount;
            }
            else
            {
                ShowButtons(buttonCountCheck, newPageCount);
                CurrentPanelPage = newPageCount;
            }
        }
	}
	public void btn_Right(){
		AudioSource.PlayClipAtPoint(audioClip,Camera.main.transform.position);
        int newPageCount = CurrentPanelPage + 1;
        if (newPageCount <= PanelPageCount)
        {
            // Example with 40 levels and 12 buttons, moving to page 3: 40 - 36 = 4, so only the
            // first 4 buttons stay visible.
            int buttonCountCheck = TotalLevelCount - newPageCount * LevelButtons.Length;
            if (buttonCountCheck >= LevelButtons.Length)
            {
                ShowButtons(LevelButtons.Length, newPageCount);
                CurrentPanelPage = newPageCount;
            }
            else
            {
                ShowButtons(buttonCountCheck, newPageCount);
                CurrentPanelPage = newPageCount;
            }
        }
	}
	#endregion

     #region [ Locawyden Okumak İçin ]
    /// <summary>
    /// Holds the highest unlocked level; LevelValueInit seeds it with 1 on first run, so level 1 is
    /// playable.
    /// </summary>
    private const string ID_LMS_NEXT_LEVEL = "LevelCount";
    
    private void LevelValueInit()
    {
        if (!PlayerPrefs.HasKey(ID_LMS_NEXT_LEVEL))
        {
            PlayerPrefs.SetInt(ID_LMS_NEXT_LEVEL, 1);
        }
    }
	#endregion
    #region [ Locawyden Level Kontrol ]
    private void LevelValueControl()
    {
        CheckLevels();
    }
	#endregion
	#region [ Level Kontrol Fonksiyonu]
    void CheckLevels()
    {
        // Read once per call, before the zero corrections below run.
        nextLevel = PlayerPrefs.GetInt(ID_LMS_NEXT_LEVEL);
        foreach (Button b in LevelButtons)
        {
            //buglara karşı arttıralan if
            if (b.gameObject.activeInHierarchy)
            {
                // When either key exists, a stored 0 is rewritten to 1, which keeps both values at
                // least 1.
                if (PlayerPrefs.HasKey("ToLevel"))
                {
                    if (PlayerPrefs.GetInt("ToLevel") == 0)
                    {
                        PlayerPrefs.SetInt("ToLevel", 1);
                    }
                }

                if (PlayerPrefs.HasKey(ID_LMS_NEXT_LEVEL))
                {
                    if (PlayerPrefs.GetInt(ID_LMS_NEXT_LEVEL) == 0)
                    {
                        PlayerPrefs.SetInt(ID_LMS_NEXT_LEVEL, 1);
                    }
                }
                //locavydeki levelsayısını göre butonların clickleme işini yapan işi if

                int level = IntParseFast(b.GetComponentInChildren<Text>().text);
                // Example: with LevelCount 7, buttons labelled 1 to 7 are clickable with the
                // active sprite, and 8 onward are locked with the disabled sprite.
                if (level > nextLevel)
                {
                    b.interactable = false;
                    b.GetComponent<Image>().sprite = LvlBtnDisableBg;
                }
                else
                {
                    b.interactable = true;
                    b.GetComponent<Image>().sprite = LvlBtnActiveBg;
                }

            }
        }
    }
	#endregion
	#region [ Sayfa İndex numrası hesaplama fonksiyonu ]
	private int currenPageCalc()
    {
        int levelCount = PlayerPrefs.GetInt(ID_LMS_NEXT_LEVEL, 1);

        // Uses a fixed 10 levels per page: level 23 gives (23 - 1) / 10 = 2, the third page, and
        // level 10 still gives page 0.
        return (levelCount - 1) / 10;
    }
	#endregion

	#region [ Textden geledn butonun string butonunu İntegera çevirme fonksiyonu]
    private static int IntParseFast(string value)
    {
        int result = 0;
        for (int i = 0; i < value.Length; i++)
        {
            char letter = value[i];
            // Subtracting 48, the character code of '0', turns each digit into its value, built up
            // left to right: "21" gives 2, then 21.
            result = 10 * result + (letter - 48);
        }
        return result;
    }

	#endregion
    
    #region [ Gitcği Levele Mainmenuden GidildiIdi gider Levelden Oynama fonksiyonu]

	/// <summary>
	/// Stores the button's label number, so the labels set by ResetButtons decide which level
	/// starts.
	/// </summary>
	public void GoToLevel(Button b)
    {
		AudioSource.PlayClipAtPoint(audioClip,Camera.main.transform.position);

		int level = IntParseFast(b.GetComponentInChildren<Text>().text);
		
        PlayerPrefs.SetInt("ToLevel", level);
        Application.LoadLevel("2_Game");
    }
	#endregion
}

using UnityEngine;

public class GameInit : MonoBehaviour {

	
	private GameObject Car;   // Araca erişim için
	public GameObject Finish; // Bitirş benzeri bir şey yok araya girenler için
	private GameObject StartPoint;
	private GameObject FinishPoint;
	public GameObject[] Roads; // Tüm pistsetleri için
	public GameObject[] EnemyObjects;
	
	public int ToLevel = 1;
	private int mapSet = 1;

	/// <summary>
	/// Kaç adet araç olduğu (CarBuyControl.cs içindedir.)
	/// </summary>
	public static int CAR = 4;
	/// <summary>
	/// Kaç farklı yayınçımız olduğu
	/// </summary>
	public static int accountCount = 2;
	/// <summary>
	/// Oyunun versiyonu içine girdiğimiz 
	/// </summary>
	public static int version = 1;
	
		
	/// <summary>
	///  Her hesabın farklı isimlendir böyle ulaşılabilir Reklamlar içinde AdsManager = > initAdmob() içinde kullanıldığı yerde
	/// NameSpace[0][version][0]
	/// version: 1, 2, 3... (genelde 1)
	/// [0:1:2] => [farklı hesaplar]
	/// [1:2:3:4:5] => [aynı uyglamalar]
	/// </summary>
	public static string[,] nameSpace =
	{ 
		{"com.bemugames.rcspeedhillrace", "com.bemugames.rcmonsterracing", "com.bemugames.rcminimuscle", "com.bemugames.rcdownthehill", "com.bemugames.rctruckdrift" },
		{"com.dornevo.mostrchill", "com.dornevo.needrcrace", "com.dornevo.intractablerc", "com.dornevo.girlrchill", "com.dornevo.rcmonstertruck" },
		{"com.mubigames.rcdrifthillclimb", "com.mubigames.driftdownhill", "com.mubigames.rc3dhill", "com.mubigames.mostrcdrift", "com.mubigames.rctruckracing" },
	};

	/// <summary>
	/// Her hesabın adı ve kısa adı
	/// </summary>
	public static string[,] AccountNames = { {
			"Priraro Games",
			"bemugames"
		}, {
			"DORNEVO",
			"dornevo"
		}, {
			"Galdelio Games",
			"mubigames"
		}
	};

	
	/// <summary>
	/// Map dosyalarının hangi set olduğu. Map/Set1 + Map/Set2 + ... şeklinde.
	/// MapSets[Map - 1] => set branim
	/// </summary>
	static int[] MapSets = {	1,  1,
								2,  2,
								3,  3,
								4,  4,
								5,  5,
								6,  6,
								7,  7,
								8,  8,
								9,  9,
								10, 10,
								11, 11,
								12, 12,
								13, 13,
								14, 14,
								15, 15,
								16, 16,
								17, 17,
								18, 18,
								19, 19,
								20, 20,
								21, 21,
								22, 22,
								23, 23,
								24, 24,
								25, 25,
								26, 26,
								27, 27,
								28, 28,
								29, 29,
								30, 30,
								31, 31,
								32, 32,
								33, 33,
								34, 34,
								35, 35,
								36, 36,
								37, 37,
								38, 38,
								39, 39,
								40, 40
	};
	
	// Initialization
	void  Awake() {
		// Açık kalsın
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
		if ( !PlayerPrefs.HasKey( "ToLevel" ) )
		{
			PlayerPrefs.SetInt( "ToLevel", 1 );
		}
		else
		{
			 // Hangi levelde olduğumuz
			ToLevel = PlayerPrefs.GetInt( "ToLevel" );
			// Each track set serves two levels. Levels 1 and 2 use set 1, levels 3 and 4 use set
			// 2, and so on. ToLevel must be 1 to 80 or this index is out of range.
			mapSet = MapSets[ToLevel-1];
			
			//Hangi pistsetinden çekilmesi gerektiği
			SetupRoad(MapSets[ToLevel - 1]);
			
			// Odd levels run the set forward. Even levels swap start and finish, so level 4 starts
			// at FinishPoint_2.
			if (ToLevel % 2 == 1)
			{
				StartPoint = GameObject.Find( "StartPoint_"  + mapSet );
				FinishPoint = GameObject.Find( "FinishPoint_" + mapSet );
			}
			else
			{
				StartPoint = GameObject.Find( "FinishPoint_"  + mapSet );
				FinishPoint = GameObject.Find( "StartPoint_" + mapSet );
				
			}
			
			// SetupRoad has to run before the Find calls above, because GameObject.Find only
			// returns active objects. SetupMap and SetupCar need StartPoint and FinishPoint
			// already found.
			SetupMap();
			SetupEnemyObjects();
			SetupCar();
		}
	}
	
	/// <summary>
	/// Marker i+1 sits at child index i, so child 0 is never used for an obstacle.
	/// </summary>
	void SetupEnemyObjects(){
		// Markerların ortalarına düşmesi için []
		for (int i = 0; i < GameObject.Find("Level_" +  mapSet).transform.childCount; i++) {
			Debug.Log("Markers Count: " + GameObject.Find("Level_" +  mapSet).transform.childCount);
			// Levelin başlangıcına bakılmıyor
			if (i == 0 || i == GameObject.Find("Level_" +  mapSet).transform.childCount)
				continue;
			
			// Nesnenin spawn etmesi neredeyse ona denk geliyor.
			bool chanceToBeSpawned = Random.Range(0, 2) < mapSet;
			// Random.Range(0, 2) gives 0 or 1. For set 1 this is a 50% chance; for set 2 and above
			// an obstacle spawns at every marker.
			if (chanceToBeSpawned){
								
				// Random bir nesne seçiyoruz
				GameObject thisobject = EnemyObjects[Random.Range(0, EnemyObjects.Length)];
				// The source object itself is moved, and Instantiate copies its current position
				// and rotation.
				thisobject.transform.position = GameObject.Find("Level_" +  mapSet + "/Marker_" + (i +1)).transform.position;
				
				// Adds 0 to 1.2 sideways, 0.8 upward and 0 to 4.5 forward.
				thisobject.transform.position = new Vector3(thisobject.transform.position.x + Random.Range(0.0f, 1.2f), thisobject.transform.position.y + 0.8f , thisobject.transform.position.z + Random.Range(0.0f, 4.5f));		
				
				//Shaked nesnesini  çevirmek için markerın dönme meyli kullanılması için rotation atandı
				thisobject.transform.rotation = GameObject.Find("Level_" +  mapSet + "/Marker_" + (i +1)).transform.rotation;		
				
				Instantiate(thisobject);
			}
		}
		
	}
	
	/// <summary>
	/// WhichRoad is 1-based. Every other road set is destroyed, so only one set stays in the scene.
	/// </summary>
	void SetupRoad(int WhichRoad){
		// Oynanacak seti aktif hale getirme bazı problemlere sebep oluyor o yüzden tüm maplerı oluşturuyoruz
		for (int i = 0; i < Roads.Length; i++) {
			if (i == WhichRoad - 1)
				Roads[i].SetActive(true);
			else
				Destroy( Roads[i] );
		}
	}
	
	void SetupMap() {
		// Level nesnelerimizi arka tarafta hazırlıyoruz.
	
		
		Finish.transform.position = FinishPoint.transform.position ;
		Finish.transform.rotation = FinishPoint.transform.rotation;
		// The copy takes the position and rotation just set on Finish.
		Object.Instantiate( Finish );
		
	}
	
	
	/// <summary>
	/// StartPoint is the finish marker on even levels, so the car faces the reverse route.
	/// </summary>
	void SetupCar() {
	    
		// "Car"da nedense bazı problemler oluyordu kesin çözüm olarak up Car değişkenine yüklüyoruz.
		Car = (GameObject)Object.Instantiate(Resources.Load("Car"), StartPoint.transform.position, StartPoint.transform.rotation);
		
	}
}

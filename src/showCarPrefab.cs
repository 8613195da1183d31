using UnityEngine;
using UnityEngine.UI;

public class showCarPrefab : MonoBehaviour {

	public Material bodyMat;
	public Texture[] bodyTexture;
	// Use this for initialization
	 
	void Start () {
		// Shows the saved skin on spawn; the stored index must be below bodyTexture.Length.
		int setBodyCount=PlayerPrefs.GetInt("bodyText",0);

		bodyMat.mainTexture=bodyTexture[setBodyCount];
		if(GameObject.Find("Text_bodyColor"))
			GameObject.Find("Text_bodyColor").GetComponent<Text>().text=(setBodyCount+1)+"/"+bodyTexture.Length;

		}

	// Update is called once per frame
	void Update () {
	
	}
}

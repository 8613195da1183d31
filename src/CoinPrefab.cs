using UnityEngine;

public class CoinPrefab : MonoBehaviour {
	/// <summary>
	/// Must hold at least one clip, or the random index is out of range.
	/// </summary>
	public AudioClip[] giveAudio;

	// Use this for initialization
	void Start () {
	
	}
    //eklenen methodların dışında Start Update zaten scriptteki yazıyor.
	
	// Update is called once per frame
	void Update () {
	
	}

	public void give(){
		// PlayClipAtPoint makes its own audio object, so the sound keeps playing after the coin is
		// destroyed.
		AudioSource.PlayClipAtPoint(giveAudio [Random.Range(0, giveAudio.Length)], transform.position);
		Destroy(this.gameObject, 0.00001f);
	}
}

/*
 * Spawns the showcar prefab under Defaultdealer in Awake, then keeps one animation looping.
 * Whenever nothing is playing, Update starts anim[playAnimCount], and buttonChangeBody flips that
 * index between 0 and 1.
 */
using UnityEngine;

public class GameMenuScript : MonoBehaviour {

	public AnimationClip[] anim;
	public int playAnimCount ;
	public GameObject Defaultdealer;
	public bool isBodyChange = false;
	public GameObject dealer;
	void Awake()
	{
		dealer=(GameObject)Instantiate(Resources.Load ("showcar"),Defaultdealer.transform.position,Defaultdealer.transform.rotation);
		dealer.transform.parent=Defaultdealer.transform;
		// Unit local scale makes the car take on the parent's size.
		dealer.transform.localScale=new Vector3(1f,1f,1f);
	
	}
	void Start () {
		animation.Play(anim[0].name);
	}
	// Update is called once per frame
	void Update () {
		
		if(!animation.isPlaying){
			
			animation.Play(anim[playAnimCount].name);	
		}
		
		
	}
	public void buttonChangeBody(){
		isBodyChange=!isBodyChange;
		if(isBodyChange){
			playAnimCount=1;
		}
		else{
		playAnimCount=0;
		}
		
	}
}

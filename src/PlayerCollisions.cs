/*
 * Drives the player's reactions in a level. Start restores saved coins and cosmetic unlocks from
 * PlayerPrefs, and OnTriggerEnter is a coroutine that checks the entered trigger's tag or name in
 * sequence to apply effects, velocity changes, score and life changes. The "phone" trigger saves a
 * per-level rating, the coin total and the access level, then plays the end sequence. Update
 * drains sprint, clamps depth on scene 6, steers the zip child while eating and starts Dies once
 * life hits zero. The static fields are shared by every instance and survive scene loads, which is
 * why Awake clears the scene flags.
 */
using System;
using System.Collections;
using UnityEngine;

[System.Serializable]
public class PlayerCollisions : MonoBehaviour
{
	public GameObject menu;
	public bool alive=true;
	public GameObject Death;
	public int life=3;
	public bool AteBySpider=false;
	public GameObject greenButton;
	public GameObject Ocage;
	public GameObject cage;
	public GameObject gasoline;
	public GameObject Player;
	public GameObject squish;
	public bool eat=false;
	public GameObject squish1;
	public GameObject squish2;
	public GameObject Vsquish1;
	public GameObject Vsquish2;	
	public GameObject CigarPrefab; 
	public GameObject HatPrefab; 
	public GameObject TiePrefab; 
	public GameObject Vsquish;
	public AudioClip[] ESounds;
	public float sprint=0;
	public float Sjump=0;
	public GameObject screen;
	[System.NonSerialized]
	public static int score=0;
	public GameObject collecting;
	public GUISkin guiskin;
	public GameObject zip;
	public Vector3 myOriginalRotation;
	public Vector3 myOriginalPosition;
	public bool moveleft=false;
	[System.NonSerialized]
	public static bool SpiderDieScene=false;
	[System.NonSerialized]
	public static int LevelCoins=0;
	[System.NonSerialized]
	public static bool endScene=false;
	[System.NonSerialized]
	public static bool endSceneDie=false;
	public bool firstTimeHit=false;
	public bool once=true;
	public GameObject target;

public void Start(){
	// Acces starts at 3, the lowest scene index the phone branch rates, and is raised by one each
	// time the scene with that index is finished.
	if(!PlayerPrefs.HasKey("Acces")) PlayerPrefs.SetInt("Acces", 3);

	// score is static, so if no Coins key exists it keeps whatever value it already held while
	// Coins is written as 0.
	if (PlayerPrefs.HasKey("Coins"))
	score=PlayerPrefs.GetInt("Coins");
	else	PlayerPrefs.SetInt("Coins", 0);
		// Update restores zip to this stored pose on every frame it is not eating, so turn
		// triggers edit myOriginalRotation rather than zip directly.
		myOriginalRotation = zip.transform.eulerAngles;
		myOriginalPosition=zip.transform.localPosition;
		// The tie raises life from 3 to 4, so an extra apple can be eaten before life reaches
		// zero; each accessory is parented to a head bone and placed with a fixed local pose.
		if (PlayerPrefs.HasKey("Tie"))
		{
			life=4;
			GameObject tie = (GameObject)Instantiate(TiePrefab, Vector3.zero, Quaternion.identity);
			tie.transform.parent = transform.Find("zip/sk/head").transform;
			tie.transform.localPosition = new Vector3(0.1666243f, -0.2542398f, -0.1461833f);
			tie.transform.localRotation = Quaternion.Euler(0.00004577637f, 137.9518f, 0.00004577637f);
		}
		if (PlayerPrefs.HasKey("Hat"))
		{
			GameObject hat = (GameObject)Instantiate(HatPrefab, Vector3.zero, Quaternion.identity);
			hat.transform.parent = transform.Find("zip/sk/head").transform;
			hat.transform.localPosition = new Vector3(0.03222261f, 0.525022f, -0.07779518f);
			hat.transform.localRotation = Quaternion.Euler(-76.85168f, -160.6345f, -121.8824f);
		}
		if (PlayerPrefs.HasKey("Cigar"))
		{
			GameObject cigar = (GameObject)Instantiate(CigarPrefab, Vector3.zero, Quaternion.identity);
			cigar.transform.parent = transform.Find("zip/sk/head/mouth/mouth_End").transform;
			cigar.transform.localPosition = new Vector3(-0.2851209f, 0.1155823f, -0.1136549f);
			cigar.transform.localRotation = Quaternion.Euler(311.5185f, 42.21885f, 248.5227f);
		}
	
	}

/// <summary>
/// Statics survive scene loads, so the end-of-level and death flags are cleared here so a new scene
/// starts with lasers active and no end scene pending.
/// </summary>
public void Awake()
{
	if(endScene || SpiderDieScene || endSceneDie)
	{
		endScene=false;
		SpiderDieScene=false;
		endSceneDie=false;
	}
}






/// <summary>
/// Tags are tested one after another rather than as alternatives, and the apple and phone branches
/// wait on timers before finishing; the phone branch ends with yield break, so no later test runs
/// for it.
/// </summary>
public IEnumerator OnTriggerEnter(Collider other){
      	// A floor squish only counts while grounded. The effect depends on the saved zipi and
      	// zippery flags: either one set to 1 spawns its own variant (both if both are set), and
      	// the plain squish is used only when neither is 1.
      	if (	other.tag == "squish" && Player.GetComponent<newNonMove>().IsGrounded()) {
      		
		if(PlayerPrefs.GetInt("zipi")==1)Instantiate (squish1, zip.transform.position-new Vector3(0,0.2f,0),zip.transform.rotation);
		if(PlayerPrefs.GetInt("zippery")==1)Instantiate (squish2, zip.transform.position-new Vector3(0,0.2f,0),zip.transform.rotation);
		if(PlayerPrefs.GetInt("zipi")!=1&&PlayerPrefs.GetInt("zippery")!=1) Instantiate (squish, zip.transform.position-new Vector3(0,0.2f,0),zip.transform.rotation);
		menu.GetComponent<GUIHANDLING>().menu();
        	
        
        Destroy (Player);
       		
		
}

// The vertical squish has no ground check and places its effect 1.5 units above zip, turned 90
// degrees about the vertical axis.
if (	other.tag == "Vsquish") {
		if(PlayerPrefs.GetInt("zipi")==1) Instantiate (Vsquish1, zip.transform.position+new Vector3(0,1.5f,0), Quaternion.Euler(0,90,0));
		if(PlayerPrefs.GetInt("zippery")==1)Instantiate (Vsquish2, zip.transform.position+new Vector3(0,1.5f,0), Quaternion.Euler(0,90,0));
		if(PlayerPrefs.GetInt("zipi")!=1&&PlayerPrefs.GetInt("zippery")!=1) Instantiate (Vsquish, zip.transform.position+new Vector3(0,1.5f,0), Quaternion.Euler(0,90,0));
		menu.GetComponent<GUIHANDLING>().menu();
        	
        
        Destroy (Player);

}


if (	other.tag == "Sjump") {

		// The upward force shrinks as upward speed grows: at vertical speed 10 it is 3000 - 500 =
		// 2500, and at -20 it is 4000. A sprint of 30 then lasts 0.3 s at Update's drain of 100
		// per second.
		rigidbody.AddForce(new Vector3(0, 3000 -(rigidbody.velocity.y * 50), 0));
		sprint=30;
		



}

if (	other.tag == "SBedjump") {

	// The player is snapped to depth 30 before the impulse. The velocity change leaves x at
	// exactly 20 and z at 0 whatever they were, adds 55 upward, then locks depth and rotation.
	Vector3 bedPos = transform.position;
	bedPos.z=30;
	transform.position = bedPos;		
		rigidbody.AddForce(new Vector3(-rigidbody.velocity.x+20 , 55,-rigidbody.velocity.z), ForceMode.VelocityChange);
		rigidbody.constraints=RigidbodyConstraints.FreezePositionZ| RigidbodyConstraints.FreezeRotation;

}


	if (	other.tag == "button") {other.gameObject.renderer.material.color = Color.green;
	}
	
	
	
// A coin adds 5, or 6 when the hat is owned; the pickup effect is destroyed 2 seconds after it
// spawns.
if (other.tag == "Coin") {
	
if(!PlayerPrefs.HasKey("Hat"))	score+=5;
else score+=6;
GameObject clone;

    clone = (GameObject)Instantiate(collecting, other.transform.position, other.transform.rotation);
    Destroy(other.gameObject);
audio.PlayOneShot(ESounds[0]);
	Destroy (clone,2);

}

// The apple is untagged so re-entering it does nothing. eat stays true for 0.7 s while Update
// pulls zip toward it. The apple then costs one life and 10 coins, with score floored at 0.
if (other.tag == "Apple") {
	
zip.animation["attack"].wrapMode = WrapMode.Once;
 zip.animation.Play("attack");
 eat=true;
		target=other.gameObject;
		other.tag="Untagged";
	 yield return new WaitForSeconds (0.7f);
 eat=false;
 audio.PlayOneShot(ESounds[1]);
 if(other.gameObject)
Destroy (other.gameObject);
 life--;
score-=10;
if(score<0)	score=0;


}


// Scene index n saves its rating under key "lvl" plus n-2, so scenes 3 to 12 map to lvl1 to lvl10.
// The rating compares coins gained this run (score minus the still unsaved Coins total) with two
// thresholds per level.
if (other.tag == "phone") {
 
 	if (Application.loadedLevel==3)
 	{
 		// For scene 3, a gain of 10 or less gives 1, 11 to 24 gives 2, and 25 or more gives 3. A
 		// rating only rises: 1 is written only when no key exists, and 2 or 3 only replace a lower
 		// value, so a saved 3 followed by a gain of 12 stays 3.
 		if (score-PlayerPrefs.GetInt("Coins")<=10 && !PlayerPrefs.HasKey("lvl1") ) PlayerPrefs.SetInt("lvl1", 1);
		if (score-PlayerPrefs.GetInt("Coins")<25 && score-PlayerPrefs.GetInt("Coins")>10) if(!PlayerPrefs.HasKey("lvl1") ) 
		PlayerPrefs.SetInt("lvl1", 2); else if(PlayerPrefs.GetInt("lvl1") <2 ) PlayerPrefs.SetInt("lvl1", 2);
		if (score-PlayerPrefs.GetInt("Coins")>=25 ){ if(!PlayerPrefs.HasKey("lvl1") ) PlayerPrefs.SetInt("lvl1", 3);
		else if(PlayerPrefs.GetInt("lvl1") <3 ) PlayerPrefs.SetInt("lvl1", 3);}
		
 	}
  if (Application.loadedLevel==4)
 	{
 		if (score-PlayerPrefs.GetInt("Coins")<=10 && !PlayerPrefs.HasKey("lvl2") ) PlayerPrefs.SetInt("lvl2", 1);
		if (score-PlayerPrefs.GetInt("Coins")<35 && score-PlayerPrefs.GetInt("Coins")>10) if(!PlayerPrefs.HasKey("lvl2") ) 
		PlayerPrefs.SetInt("lvl2", 2); else if(PlayerPrefs.GetInt("lvl2") <2 ) PlayerPrefs.SetInt("lvl2", 2);
		if (score-PlayerPrefs.GetInt("Coins")>=35 ){ if(!PlayerPrefs.HasKey("lvl2") ) PlayerPrefs.SetInt("lvl2", 3);
		else if(PlayerPrefs.GetInt("lvl2") <3 ) PlayerPrefs.SetInt("lvl2", 3);}
		
 	}
 	  if (Application.loadedLevel==5)
 	{
 		if (score-PlayerPrefs.GetInt("Coins")<=15 && !PlayerPrefs.HasKey("lvl3") ) PlayerPrefs.SetInt("lvl3", 1);
		if (score-PlayerPrefs.GetInt("Coins")<40 && score-PlayerPrefs.GetInt("Coins")>15) if(!PlayerPrefs.HasKey("lvl3") ) 
		PlayerPrefs.SetInt("lvl3", 2); else if(PlayerPrefs.GetInt("lvl3") <2 ) PlayerPrefs.SetInt("lvl3", 2);
		if (score-PlayerPrefs.GetInt("Coins")>=40 ){ if(!PlayerPrefs.HasKey("lvl3") ) PlayerPrefs.SetInt("lvl3", 3);
		else if(PlayerPrefs.GetInt("lvl3") <3 ) PlayerPrefs.SetInt("lvl3", 3);}
		
 	}
 	  if (Application.loadedLevel==6)
 	{
 		if (score-PlayerPrefs.GetInt("Coins")<=15 && !PlayerPrefs.HasKey("lvl4") ) PlayerPrefs.SetInt("lvl4", 1);
		if (score-PlayerPrefs.GetInt("Coins")<35 && score-PlayerPrefs.GetInt("Coins")>15) if(!PlayerPrefs.HasKey("lvl4") ) 
		PlayerPrefs.SetInt("lvl4", 2); else if(PlayerPrefs.GetInt("lvl4") <2 ) PlayerPrefs.SetInt("lvl4", 2);
		if (score-PlayerPrefs.GetInt("Coins")>=35 ){ if(!PlayerPrefs.HasKey("lvl4") ) PlayerPrefs.SetInt("lvl4", 3);
		else if(PlayerPrefs.GetInt("lvl4") <3 ) PlayerPrefs.SetInt("lvl4", 3);}
		
 	}
 	 if (Application.loadedLevel==7)
 	{
 		if (score-PlayerPrefs.GetInt("Coins")<=25 && !PlayerPrefs.HasKey("lvl5") ) PlayerPrefs.SetInt("lvl5", 1);
		if (score-PlayerPrefs.GetInt("Coins")<55 && score-PlayerPrefs.GetInt("Coins")>25) if(!PlayerPrefs.HasKey("lvl5") ) 
		PlayerPrefs.SetInt("lvl5", 2); else if(PlayerPrefs.GetInt("lvl5") <2 ) PlayerPrefs.SetInt("lvl5", 2);
		if (score-PlayerPrefs.GetInt("Coins")>=55 ){ if(!PlayerPrefs.HasKey("lvl5") ) PlayerPrefs.SetInt("lvl5", 3);
		else if(PlayerPrefs.GetInt("lvl5") <3 ) PlayerPrefs.SetInt("lvl5", 3);}
		
 	}
	 if (Application.loadedLevel==8)
 	{
 		if (score-PlayerPrefs.GetInt("Coins")<=25 && !PlayerPrefs.HasKey("lvl6") ) PlayerPrefs.SetInt("lvl6", 1);
		if (score-PlayerPrefs.GetInt("Coins")<45 && score-PlayerPrefs.GetInt("Coins")>25) if(!PlayerPrefs.HasKey("lvl6") ) 
		PlayerPrefs.SetInt("lvl6", 2); else if(PlayerPrefs.GetInt("lvl6") <2 ) PlayerPrefs.SetInt("lvl6", 2);
		if (score-PlayerPrefs.GetInt("Coins")>=45 ){ if(!PlayerPrefs.HasKey("lvl6") ) PlayerPrefs.SetInt("lvl6", 3);
		else if(PlayerPrefs.GetInt("lvl6") <3 ) PlayerPrefs.SetInt("lvl6", 3);}
		
 	}
	 if (Application.loadedLevel==9)
 	{
 		if (score-PlayerPrefs.GetInt("Coins")<=40 && !PlayerPrefs.HasKey("lvl7") ) PlayerPrefs.SetInt("lvl7", 1);
		if (score-PlayerPrefs.GetInt("Coins")<70 && score-PlayerPrefs.GetInt("Coins")>40) if(!PlayerPrefs.HasKey("lvl7") ) 
		PlayerPrefs.SetInt("lvl7", 2); else if(PlayerPrefs.GetInt("lvl7") <2 ) PlayerPrefs.SetInt("lvl7", 2);
		if (score-PlayerPrefs.GetInt("Coins")>=70 ){ if(!PlayerPrefs.HasKey("lvl7") ) PlayerPrefs.SetInt("lvl7", 3);
		else if(PlayerPrefs.GetInt("lvl7") <3 ) PlayerPrefs.SetInt("lvl7", 3);}
		
 	}
 	
 	 if (Application.loadedLevel==11)
 	{
 		if (score-PlayerPrefs.GetInt("Coins")<=40 && !PlayerPrefs.HasKey("lvl9") ) PlayerPrefs.SetInt("lvl9", 1);
		if (score-PlayerPrefs.GetInt("Coins")<70 && score-PlayerPrefs.GetInt("Coins")>40) if(!PlayerPrefs.HasKey("lvl9") ) 
		PlayerPrefs.SetInt("lvl9", 2); else if(PlayerPrefs.GetInt("lvl9") <2 ) PlayerPrefs.SetInt("lvl9", 2);
		if (score-PlayerPrefs.GetInt("Coins")>=70 ){ if(!PlayerPrefs.HasKey("lvl9") ) PlayerPrefs.SetInt("lvl9", 3);
		else if(PlayerPrefs.GetInt("lvl9") <3 ) PlayerPrefs.SetInt("lvl9", 3);}
		
 	}
 	
	if (Application.loadedLevel==10)
 	{
 		// Scene 10 gives 1 for no gain, 2 for a gain of 1 to 9, and 3 for 10 or more.
 		if (score-PlayerPrefs.GetInt("Coins")<=0 && !PlayerPrefs.HasKey("lvl8") ) PlayerPrefs.SetInt("lvl8", 1);
		if (score-PlayerPrefs.GetInt("Coins")<10 && score-PlayerPrefs.GetInt("Coins")>0) if(!PlayerPrefs.HasKey("lvl8") ) 
		PlayerPrefs.SetInt("lvl8", 2); else if(PlayerPrefs.GetInt("lvl8") <2 ) PlayerPrefs.SetInt("lvl8", 2);
		if (score-PlayerPrefs.GetInt("Coins")>=10 ){ if(!PlayerPrefs.HasKey("lvl8") ) PlayerPrefs.SetInt("lvl8", 3);
		else if(PlayerPrefs.GetInt("lvl8") <3 ) PlayerPrefs.SetInt("lvl8", 3);}
		
 	}
 	
		if (Application.loadedLevel==12)
 	{
 		if (score-PlayerPrefs.GetInt("Coins")<=7 && !PlayerPrefs.HasKey("lvl10") ) PlayerPrefs.SetInt("lvl10", 1);
		if (score-PlayerPrefs.GetInt("Coins")<20 && score-PlayerPrefs.GetInt("Coins")>7) if(!PlayerPrefs.HasKey("lvl10") ) 
		PlayerPrefs.SetInt("lvl10", 2); else if(PlayerPrefs.GetInt("lvl10") <2 ) PlayerPrefs.SetInt("lvl10", 2);
		if (score-PlayerPrefs.GetInt("Coins")>=20 ){ if(!PlayerPrefs.HasKey("lvl10") ) PlayerPrefs.SetInt("lvl10", 3);
		else if(PlayerPrefs.GetInt("lvl10") <3 ) PlayerPrefs.SetInt("lvl10", 3);}
		
 	}
// This must come before Coins is overwritten on the next line, because both it and the ratings
// above use the total saved before this run.
LevelCoins=score-PlayerPrefs.GetInt("Coins");
	PlayerPrefs.SetInt("Coins", score);
	
	// Access advances only when the finished scene is exactly the current access value, so
	// replaying an earlier scene never changes it.
	if(PlayerPrefs.GetInt("Acces")==Application.loadedLevel) PlayerPrefs.SetInt("Acces", Application.loadedLevel+1);
	
// On scenes other than 6 and 11, setting endScene disables laser deaths. The phone is eaten after
// 0.7 s, special1 plays a second later, and a final sound follows 0.7 s after that, about 2.4 s
// before the screen appears.
if (Application.loadedLevel!=6&& Application.loadedLevel!=11){
	zip.animation["attack1"].wrapMode = WrapMode.Once;
  zip.animation.Play("attack1");
		target=other.gameObject;
		other.tag="Untagged";
		endScene=true;
 yield return new WaitForSeconds(0.7f);
 audio.PlayOneShot(ESounds[1]);
 	Destroy (other.gameObject);
 yield return new WaitForSeconds(1); 
 zip.animation.Play("special1");
 yield return new WaitForSeconds(0.7f);
 audio.PlayOneShot(ESounds[2]);
}
 
 // On scenes 6 and 11 the closed cage is swapped for the open one and the matching zipi or zippery
 // flag is cleared, which switches later squish effects back toward the plain variant. target is
 // set here but eat is not, so Update does not move zip toward it.
 if (Application.loadedLevel==6){ 
	 	zip.animation["attack"].wrapMode = WrapMode.Once;
      	zip.animation.Play("attack");
	 	target=other.gameObject;
	 	endScene=true;
		other.tag="Untagged";
 		yield return new WaitForSeconds (0.7f);
 		Destroy (other.gameObject);
 		audio.PlayOneShot(ESounds[1]);
 		Instantiate(Ocage,  cage.transform.position, cage.transform.rotation);
 		Destroy(cage);
 		PlayerPrefs.SetInt("zipi", 0);
 	}
 if (Application.loadedLevel==11){ 
	 	zip.animation["attack"].wrapMode = WrapMode.Once;
      	zip.animation.Play("attack");
      	target=other.gameObject;
      	other.tag="Untagged";
 		endScene=true;
 		yield return new WaitForSeconds (0.7f);
 		Destroy (other.gameObject);
 		audio.PlayOneShot(ESounds[1]);
 		Instantiate(Ocage,  cage.transform.position, cage.transform.rotation);
 		Destroy(cage);
 		PlayerPrefs.SetInt("zippery", 0);
 	}


 

      // The screen is spawned only after the chosen sequence's waits finish.
      Instantiate(screen,transform.position,transform.rotation) ;
      	
		yield break;
	}
 	// A laser kills only before the level end has started; Update turns life 0 into death on its
 	// next run.
 	if (other.tag == "laser"&&!endScene){ life=0;	
	}
	
	// A sprint of 115 drains to zero in 1.15 s.
	if (other.tag == "sprint"){ sprint=115;	
	}
	
	// Each velocity change first cancels the current value, so up leaves x at 0 and z at exactly
	// +120. Freezing only rotation here releases any depth lock set earlier.
	if (other.tag == "up"){
	rigidbody.constraints=RigidbodyConstraints.FreezeRotation;
	
	rigidbody.AddForce(new Vector3(-rigidbody.velocity.x,0, -rigidbody.velocity.z+120), ForceMode.VelocityChange);
	
	}	
	// left leaves x at exactly -180 and z at 0, then locks depth; right gives +180 and lvl4speed
	// gives -190 the same way.
	if (other.tag == "left"){
	rigidbody.constraints=RigidbodyConstraints.FreezePositionZ| RigidbodyConstraints.FreezeRotation;
	
	rigidbody.AddForce(new Vector3(-rigidbody.velocity.x-180, 0, -rigidbody.velocity.z), ForceMode.VelocityChange);
	
	}	
	
		if (other.tag == "right"){
	rigidbody.constraints=RigidbodyConstraints.FreezePositionZ| RigidbodyConstraints.FreezeRotation;
	
	rigidbody.AddForce(new Vector3(-rigidbody.velocity.x+180, 0, -rigidbody.velocity.z), ForceMode.VelocityChange);
	
	}	
	if (other.gameObject.name == "lvl4speed"){
	rigidbody.constraints=RigidbodyConstraints.FreezePositionZ| RigidbodyConstraints.FreezeRotation;
	
	rigidbody.AddForce(new Vector3(-rigidbody.velocity.x-190, 0, -rigidbody.velocity.z), ForceMode.VelocityChange);
	
	}	
	
		
		if (other.tag == "down"){
		rigidbody.constraints=RigidbodyConstraints.FreezeRotation;
	
	rigidbody.AddForce(new Vector3(-rigidbody.velocity.x,0, -rigidbody.velocity.z-120), ForceMode.VelocityChange);
	
	}
	
	// FromToRotation from left to right is a half turn, and the stored pose yaw of -90 makes
	// Update face zip the other way; turnRight restores both the identity rotation and a yaw of
	// 90.
	if (other.tag == "turn"){
	moveleft=true;
	transform.localRotation = Quaternion.FromToRotation(Vector3.left, Vector3.right);
	myOriginalRotation.y=-90;
	
	}
		if (other.gameObject.name == "turnRight"){
	moveleft=false;
	transform.localRotation = Quaternion.Euler(0,0,0);
	myOriginalRotation.y=90;
	
	}
	
 	// once ensures the gasoline object is spawned at its fixed world position only on the first
 	// contact.
 	if (other.tag == "gasoline" && once){Instantiate(gasoline, new Vector3(350.7689f, 28.26794f, 8.362549f), Quaternion.Euler(0,0,0));
 	once=false;
 	}
 	
 	// Only the first candle hit sets the spider scene flag and gives the candle a -18 velocity
 	// change along x; the candle needs its own Rigidbody.
 	if (other.gameObject.name == "candle"&&!firstTimeHit){SpiderDieScene=true;firstTimeHit=true;
 	other.rigidbody.AddForce(new Vector3(-18, 0, 0), ForceMode.VelocityChange);
 	}
 	// This trigger puts the player back at depth 0 and locks depth there.
 	if (other.gameObject.name == "pos 0"){Vector3 zeroPos = transform.position;zeroPos.z=0;transform.position = zeroPos;rigidbody.constraints=RigidbodyConstraints.FreezePositionZ| RigidbodyConstraints.FreezeRotation;
 	}
 	if (other.tag == "fire") { life=0;
	
	}
	

	
}

/// <summary>
/// The label is drawn 160 pixels in from the right edge and shows the running total, including
/// coins not yet saved.
/// </summary>
public void OnGUI () {
	GUI.skin=guiskin;
	GUI.Label (new Rect(Screen.width-160,25,150,40), "Coins: " + score);
	


	}
	public float getsprint(){return sprint;}



/// <summary>
/// Update runs the sprint drain, the scene 6 depth limits, the eating pose, and the death check in
/// that order.
/// </summary>
public void Update () {



		// The sprint value moves toward zero by 100 per second from either side and stops at zero.
		sprint-=Mathf.Clamp(sprint,-100*Time.deltaTime,100*Time.deltaTime);
	
	
		// On scene 6 the depth is held within -15 to 15 by writing the Rigidbody position back to
		// the limit and locking depth.
		if (Application.loadedLevel==6){
			
	if(transform.position.z>15){
	rigidbody.constraints=RigidbodyConstraints.FreezePositionZ| RigidbodyConstraints.FreezeRotation;
	var pos = rigidbody.position;
	pos.z = 15;
	rigidbody.position = pos;
	}
		  
	if(transform.position.z<-15)
	{rigidbody.constraints=RigidbodyConstraints.FreezePositionZ| RigidbodyConstraints.FreezeRotation;
	var pos1 = rigidbody.position;
	pos1.z = -15;
	rigidbody.position = pos1;}
	
		}
	
         // The bite point is 1.8 below the target. zip turns toward it at a rate of 6 per second
         // and moves by the offset times deltaTime times distance, so a step covers distance
         // squared times deltaTime: at distance 2 and deltaTime 0.02 that is 0.08 units.
         if (eat) {

	Vector3 bitePoint = target.transform.position;
      bitePoint.y= bitePoint.y-1.8f;
      var dist = Vector3.Distance (bitePoint, zip.transform.position);
     var rot = Quaternion.LookRotation (bitePoint - zip.transform.position);
       Vector3 dir = bitePoint-zip.transform.position;
   zip.transform.rotation = Quaternion.Slerp(zip.transform.rotation, rot, Time.deltaTime * 6);
   zip.transform.position +=dir*Time.deltaTime*dist;

	} else {
	
	zip.transform.eulerAngles=myOriginalRotation;
	zip.transform.localPosition=myOriginalPosition;
			}
			// alive stops Dies from being started twice. The check needs life to be exactly zero.
			if(life==0&&alive){StartCoroutine( Dies());alive=false;}
			// Because this comes after the death check, a spider bite starts Dies on the following
			// frame.
			if (AteBySpider==true)
			life=0;
			
			}	
/// <summary>
/// Only sets the flag; Update turns it into life 0 and then into death.
/// </summary>
public void GetsAte(){AteBySpider=true;}
	
	/// <summary>
	/// endSceneDie is set at once. A normal death plays the wound animation, spawns the death
	/// effect after 0.5 s and opens the menu 0.3 s later, keeping the player object on scene 12. A
	/// spider death skips the animation and menu and always destroys the player.
	/// </summary>
	public IEnumerator Dies() {
			endSceneDie=true;
			if (AteBySpider==false){
			 zip.animation["wound"].wrapMode = WrapMode.Once;
		zip.animation.Play("wound");
		
		yield return new WaitForSeconds(0.5f);
		
		Instantiate(Death,Player.transform.position,Player.transform.rotation);
		yield return new WaitForSeconds(0.3f);
		
		menu.GetComponent<GUIHANDLING>().menu();
		if(Application.loadedLevel!=12)Destroy(Player);
		} else {
		Instantiate(Death,Player.transform.position,Player.transform.rotation);
		yield return new WaitForSeconds(0.3f);
		Destroy(Player);
		}
	}
}

/*
 * Handles taps on the menu, level select, shop and character screens: each frame it casts a ray
 * from the first new touch and, going by the hit collider's tag or name, loads a scene, quits,
 * buys an item, scrolls the camera or picks a character. Progress and purchases live in
 * PlayerPrefs: "Acces" gates levels, "Coins" pays for "Cigar", "Hat" and "Tie", and the "zipi" and
 * "zippery" keys hold the character choice. Timed feedback runs as coroutines that spawn a prefab,
 * play error1 and destroy it after 2.5 s, while the camMove and loadingL flags block repeat taps
 * during the camera and scene-load delays.
 */
using UnityEngine;
using System.Collections;

public class touchi : MonoBehaviour {

	public AudioClip error1;

/// <summary>
/// True while MoveCameraUp is waiting, so Update ignores "up" and "down" taps until it clears.
/// </summary>
public bool camMove;
/// <summary>
/// True during the 0.5 s delay in loads, so taps on "roll up" or on the "Levels" tag are ignored
/// until the scene changes.
/// </summary>
public bool loadingL;
public GameObject zip;
public GameObject ZipRightPart;
public GameObject zippery;
public GameObject zipiblocked;
public GameObject zipperyblocked;
public AudioClip bite;
public AudioClip SuccessSound;
public GameObject allreadyhave;
public GameObject cantafford;
public GameObject fullversion;

		  public void Awake()
		  {
		    // Puts all three character models into their idle animation, but only when zip,
		    // ZipRightPart and zippery are all assigned, so scenes without them skip this.
		    if(zip && ZipRightPart && zippery){	    
		    ZipRightPart.animation.Play("idle");
		    zippery.animation.Play("idle"); 
		    zip.animation.Play("idle");
		    }
		  }

		  public void Update () {

		     // Reads only the first touch, and only in the frame it begins, so a held finger
		     // acts once.
		     if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began)
		     {
		       // Casts from the main camera through the touch point; only the nearest collider hit
		       // is examined below.
		       Ray ray = Camera.main.ScreenPointToRay (Input.GetTouch(0).position);
		       RaycastHit hit;
		       if (Physics.Raycast(ray, out hit)) {
		            Debug.Log(" You just hit " + hit.collider.gameObject.name);
		            
		            if(hit.collider.tag == "newG"){
		            	audio.PlayOneShot(bite);
		            	Application.LoadLevel(2);
		               }
		            if(hit.collider.tag == "quitG"){
		            	audio.PlayOneShot(bite);
		            	Application.Quit();
		               }
		            if(hit.collider.tag == "Levels" && loadingL == false){
		            	audio.PlayOneShot(bite);
		            	StartCoroutine(FullVersion());
		           }
		            if(hit.collider.gameObject.name == "roll up" && loadingL == false){
		            	audio.PlayOneShot(bite);
		   				StartCoroutine(loads(1));
		               }
		               if(hit.collider.gameObject.name == "Level1"){
		            	 audio.PlayOneShot(bite);
		            	 Application.LoadLevel(3);
		               }
		            // Level N needs an "Acces" value of at least N+2 and loads scene N+2; for
		            // example, Level3 needs 5 and loads scene 5. GetInt gives 0 for a missing key,
		            // so with no saved progress only Level1 opens, and a locked level gives no
		            // sound or message.
		            if(hit.collider.gameObject.name == "Level2" && PlayerPrefs.GetInt("Acces") >= 4){
		            	audio.PlayOneShot(bite);
		            	Application.LoadLevel(4);
		               }
		            if(hit.collider.gameObject.name == "Level3" && PlayerPrefs.GetInt("Acces") >= 5){
		            	audio.PlayOneShot(bite);
		            	Application.LoadLevel(5);
		               }
		            if(hit.collider.gameObject.name == "Level4" && PlayerPrefs.GetInt("Acces") >= 6){
		            	audio.PlayOneShot(bite);
		            	Application.LoadLevel(6);
		               }
		            if(hit.collider.gameObject.name == "Level5" && PlayerPrefs.GetInt("Acces") >= 7){
		            	audio.PlayOneShot(bite);
		            	Application.LoadLevel(7);
		               }
		            if(hit.collider.gameObject.name == "Level6" && PlayerPrefs.GetInt("Acces") >= 8){
		            	audio.PlayOneShot(bite);
		            	Application.LoadLevel(8);
		               }
		            if(hit.collider.gameObject.name == "Level7" && PlayerPrefs.GetInt("Acces") >= 9){
		            	audio.PlayOneShot(bite);
		            	Application.LoadLevel(9);
		               }
		            if(hit.collider.gameObject.name == "Level8" && PlayerPrefs.GetInt("Acces") >= 10){
		            	audio.PlayOneShot(bite);
		            	Application.LoadLevel(10);
		               }
		            if(hit.collider.gameObject.name == "Level9" && PlayerPrefs.GetInt("Acces") >= 11){
		            	audio.PlayOneShot(bite);
		            	Application.LoadLevel(11);
		               }
		            if(hit.collider.gameObject.name == "Level10" && PlayerPrefs.GetInt("Acces") >= 12){
		            	audio.PlayOneShot(bite);
		            	Application.LoadLevel(12);
		               }
		            if(hit.collider.gameObject.name == "Back"){
		            	audio.PlayOneShot(bite);
		            	Application.LoadLevel(0);
		               }
		               if(hit.collider.gameObject.name == "GO"){
		    				audio.PlayOneShot(bite);
		    				Application.LoadLevel(3);
		               }
		            
		            	   
		            // The inner if/else chain is the whole body of this if, so its else branches
		            // run only for a cigar tap. With 350 coins and no "Cigar" key, coins drop to
		            // 50 and the key is set to 1. Once the key exists, the already-owned popup
		            // shows whatever the coin count.
		            if(hit.collider.gameObject.name == "cigar")
		               if(PlayerPrefs.GetInt("Coins") >= 300 && !PlayerPrefs.HasKey("Cigar")){
							audio.PlayOneShot(SuccessSound);
							PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins")-300);
							PlayerPrefs.SetInt("Cigar",1);
		               }
		               else if(PlayerPrefs.HasKey("Cigar")){ StartCoroutine(AllreadyHave());}		               
		               else{
		               StartCoroutine(CantAfford());
			           // error1 plays here in addition to the one CantAfford plays when it starts.
			           audio.PlayOneShot(error1);
		               }


						// Same purchase pattern as the cigar, at 199 coins; with 250 coins, buying
						// the hat leaves 51.
						if(hit.collider.gameObject.name == "hat")
		               if(PlayerPrefs.GetInt("Coins") >= 199 && !PlayerPrefs.HasKey("Hat")){
							audio.PlayOneShot(SuccessSound);
							PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins")-199);
							PlayerPrefs.SetInt("Hat",1);
		               }
		               else if(PlayerPrefs.HasKey("Hat")){ StartCoroutine(AllreadyHave());}		               
		               else{
		               StartCoroutine(CantAfford());
			           audio.PlayOneShot(error1);
		               }
						              

						// The tie also costs 199 and keeps its own "Tie" ownership key.
						if(hit.collider.gameObject.name == "tie")
		               if(PlayerPrefs.GetInt("Coins") >= 199 && !PlayerPrefs.HasKey("Tie")){
							audio.PlayOneShot(SuccessSound);
							PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins")-199);
							PlayerPrefs.SetInt("Tie",1);
		               }
		               else if(PlayerPrefs.HasKey("Tie")){ StartCoroutine(AllreadyHave());}		               
		               else{
		               StartCoroutine(CantAfford());
			           audio.PlayOneShot(error1);
		               }
		            	
		            // Each tap moves the camera 115 units; the camMove check drops taps made while
		            // a move is pending.
		            if(hit.collider.gameObject.name == "down" && !camMove)
		            	StartCoroutine(MoveCameraUp(-115));
		            if(hit.collider.gameObject.name == "up" && !camMove)
		            	StartCoroutine(MoveCameraUp(115));
		            
		            
		            // Selecting zip plays its run animation, idles the others and zeroes the
		            // "zipi" and "zippery" keys only where they exist. An absent key stays absent,
		            // so later taps on those characters still take the FullVersion branch.
		            if(hit.collider.gameObject.name == "zip"){		            	
		            	zip.animation.Play("run");
		            	ZipRightPart.animation.Play("idle");
		            	zippery.animation.Play("idle");
		            	if(PlayerPrefs.HasKey("zipi")){
			              PlayerPrefs.SetInt("zipi", 0);
			              }
			              if(PlayerPrefs.HasKey("zippery")){
			              PlayerPrefs.SetInt("zippery", 0);
			              }
		               }
		            else if(hit.collider.gameObject.name == "zipi" && (PlayerPrefs.HasKey("zipi"))){
		            	
		            	
		            		// This branch runs only when the "zipi" key exists; its value becomes
		            		// 1 to mark it chosen, and "zippery" is zeroed if present.
		            		ZipRightPart.animation.Play("run");
		            		PlayerPrefs.SetInt("zipi", 1);
		            	if(PlayerPrefs.HasKey("zippery")){
		            		PlayerPrefs.SetInt("zippery", 0);
		            	}
		            		zip.animation.Play("idle");
		            		zippery.animation.Play("idle");
		                
		              	
		               }
		                else if(hit.collider.gameObject.name == "zipi" && !PlayerPrefs.HasKey("zipi")){
		                	// Without a "zipi" key, the tap only shows the full-version popup and
		                	// changes no animation or key.
		                	StartCoroutine(FullVersion());             	
		               }
		               
		               // This if stands apart from the zip/zipi chain and mirrors zipi: an
		               // existing "zippery" key is set to 1 and an existing "zipi" key to 0.
		               if(hit.collider.gameObject.name == "zippery" && (PlayerPrefs.HasKey("zippery"))){
		            	zippery.animation.Play("run");
		            	PlayerPrefs.SetInt("zippery", 1);
		            	ZipRightPart.animation.Play("idle");
		            	zip.animation.Play("idle");
		                	if(PlayerPrefs.HasKey("zipi")){
		            		PlayerPrefs.SetInt("zipi", 0);
		            		}
		               }
		                else if(hit.collider.gameObject.name == "zippery" && !PlayerPrefs.HasKey("zippery")){
		                	StartCoroutine(FullVersion());             	
		               }
		            
		            
		            }
		        }
		    }

	/// <summary>
	/// Shows the zipiblocked prefab at a fixed point with the error sound for 2.5 s, then destroys
	/// that copy; zBlocked2 does the same with zipperyblocked.
	/// </summary>
	public IEnumerator zBlocked1(){
		   	GameObject clone;
		   	clone = Instantiate(zipiblocked, new Vector3(-39,-23f,73), Quaternion.Euler(0,0,0)) as GameObject;
		   	audio.PlayOneShot(error1);
		    yield return new WaitForSeconds(2.5f);
		   	Destroy(clone);    
	}

	public IEnumerator zBlocked2(){
		   	GameObject clone;
		   	clone = Instantiate(zipperyblocked, new Vector3(-39,-23f,73), Quaternion.Euler(0,0,0)) as GameObject;
		   	audio.PlayOneShot(error1);
		    yield return new WaitForSeconds(2.5f);
		   	Destroy(clone);    
	}


	/// <summary>
	/// Moves the camera by distance units along y after a delay, e.g. 115 up or -115 down. The
	/// delay is 0.2 s in scene 14 and 0.6 s elsewhere.
	/// </summary>
	public IEnumerator MoveCameraUp(int distance){

		// Raised before the wait so the whole delay counts as busy; the move then offsets only y,
		// so for a "down" tap y 0 becomes -115.
		camMove = true;
				if (Application.loadedLevel != 14)
				yield return new WaitForSeconds(0.6f);
				else
				yield return new WaitForSeconds(0.2f);

		Vector3 cameraPosition = transform.position;
		cameraPosition.y = transform.position.y + distance;
		transform.position = cameraPosition;
		camMove = false;
	}

	/// <summary>
	/// Delays loading the given level by 0.5 s while loadingL blocks further load taps; "roll up"
	/// passes 1.
	/// </summary>
	public IEnumerator loads(int level){
		loadingL=true;
		yield return new WaitForSeconds(0.5f);
		Application.LoadLevel(level);
		loadingL=false;
	}

	/// <summary>
	/// Shows allreadyhave at the shop popup spot for 2.5 s with the error sound; each call makes
	/// and later destroys its own copy, so rapid taps stack popups.
	/// </summary>
	public IEnumerator AllreadyHave(){
		   	GameObject clone;
		   	clone = Instantiate(allreadyhave, new Vector3(-39,-136.1948f,73), Quaternion.Euler(0,0,0)) as GameObject;
		   	audio.PlayOneShot(error1);
		   	
		    yield return new WaitForSeconds(2.5f);

		   	Destroy(clone);
	}

	/// <summary>
	/// Same as AllreadyHave, but with the cantafford prefab at the same position.
	/// </summary>
	public IEnumerator CantAfford(){
		   	GameObject clone;
		   	clone = Instantiate(cantafford, new Vector3(-39,-136.1948f,73), Quaternion.Euler(0,0,0)) as GameObject;
		   	audio.PlayOneShot(error1);
		   	
		    yield return new WaitForSeconds(2.5f);

		   	Destroy(clone);
	}

	/// <summary>
	/// Full-version popup for the "Levels" tap and for characters without a key, placed at its own
	/// position and removed after 2.5 s.
	/// </summary>
	public IEnumerator FullVersion(){
		   	GameObject clone;
		   	clone = Instantiate(fullversion, new Vector3(-15.89176f,16.46187f,25.23303f), Quaternion.Euler(0,0,0)) as GameObject;
		   	audio.PlayOneShot(error1);
		   	
		    yield return new WaitForSeconds(2.5f);

		   	Destroy(clone);
	}
}

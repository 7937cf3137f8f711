/*
 * Builds the level-select display at wake. It reads the saved star count for levels 1 to 10 and
 * the "Acces" unlock value, which defaults to 3. Each unlocked level gets a row of three objects:
 * star for each earned star and bstar for the rest. Each locked level gets a lock object instead.
 * Levels 1 to 5 and 6 to 10 are placed in two separate vertical groups.
 */
using UnityEngine;
using System;

[System.Serializable]
public class starz : MonoBehaviour
{

public GameObject star;
public GameObject bstar;
public GameObject @lock;
/// <summary>
/// Indices 1 to 10 hold each level's stars and index 0 is unused, so the array needs at least 11
/// elements.
/// </summary>
public int[] levelStars ;

    public void Awake() {
    // Set only when missing, so stored unlock progress is kept.
    if(!PlayerPrefs.HasKey("Acces"))
        PlayerPrefs.SetInt("Acces",3);

    
    // A missing key counts as zero stars.
    if(PlayerPrefs.HasKey("lvl1"))
    	levelStars[1] = PlayerPrefs.GetInt("lvl1");
    else 
    	levelStars[1] = 0;

    if(PlayerPrefs.HasKey("lvl2"))
    	levelStars[2] = PlayerPrefs.GetInt("lvl2");
    else 
    	levelStars[2] = 0;

    if(PlayerPrefs.HasKey("lvl3"))
    	levelStars[3] = PlayerPrefs.GetInt("lvl3");
    else
    	levelStars[3] = 0;

    if(PlayerPrefs.HasKey("lvl4"))
    	levelStars[4] = PlayerPrefs.GetInt("lvl4");
    else 
    	levelStars[4] = 0;

    if(PlayerPrefs.HasKey("lvl5"))
    	levelStars[5] = PlayerPrefs.GetInt("lvl5");
    else
    	levelStars[5] = 0;

    if(PlayerPrefs.HasKey("lvl6"))
    	levelStars[6] = PlayerPrefs.GetInt("lvl6");
    else
    	levelStars[6] = 0;

    if(PlayerPrefs.HasKey("lvl7"))
    	levelStars[7] = PlayerPrefs.GetInt("lvl7");
    else
    	levelStars[7] = 0;

    if(PlayerPrefs.HasKey("lvl8"))
    	levelStars[8] = PlayerPrefs.GetInt("lvl8");
    else
    	levelStars[8] = 0;

    if(PlayerPrefs.HasKey("lvl9"))
    	levelStars[9] = PlayerPrefs.GetInt("lvl9");
    else
    	levelStars[9] = 0;

    if(PlayerPrefs.HasKey("lvl10"))
    	levelStars[10] = PlayerPrefs.GetInt("lvl10");
    else
    	levelStars[10] = 0;

    // i runs from 3 to 12 and stands for level i-2; a level is unlocked when Acces is at least i,
    // so the default 3 unlocks only level 1.
    for(int i = 3 ; i < 13 ; ++i) {
    	// Locked levels get a lock instead: from y 25 in steps of 9 for levels 1 to 5, and from y
    	// -100 in steps of 8.7 for levels 6 to 10.
    	if(PlayerPrefs.GetInt("Acces") >= i) { 
    		for(int j=0 ;  j<3 ; ++j) {
    		   
    		    // Levels 1 to 5 are placed from y 31 downward in steps of 11.5. The count drops by
    		    // one per object, so a level with 2 stars shows star, star, bstar.
    		    if( i <= 7) 
                {if(levelStars[i-2] > 0)
    		   		Instantiate(star,new Vector3(0+j*6, 31-(i - 3)*11.5f, 51),Quaternion.Euler(-55,94,-454));
    		     else
    		        Instantiate(bstar,new Vector3(0+j*6, 31-(i - 3)*11.5f, 51),Quaternion.Euler(-55,94,-454));
                levelStars[i-2] = levelStars[i-2] - 1;
                }

    		    else
                {
                // Levels 6 to 10 use the same layout starting lower, at y -96.
                if(levelStars[i-2] > 0)
                    Instantiate(star,new Vector3(0+j*6, -96 - (i - 8)*11.5f, 51),Quaternion.Euler(-55,94,-454));
                 else
                     Instantiate(bstar,new Vector3(0+j*6, -96 - (i - 8)*11.5f, 51),Quaternion.Euler(-55,94,-454));
                    levelStars[i-2] = levelStars[i-2] - 1;
                }
    		}}
    			
    			else  if( i <= 7)
    				Instantiate(@lock,new Vector3(-10,25 - (i-3)*9,38),Quaternion.Euler(-90,0,0));
                else
                    Instantiate(@lock,new Vector3(-10,-100 - (i-8)*8.7f,38),Quaternion.Euler(-90,0,0));

}}}

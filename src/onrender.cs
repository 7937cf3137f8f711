/*
 * Opens the GUIHANDLING menu once, when this object sits exactly one unit left of Target on x and
 * zip is within 27 units or zipi within 31 units on x.
 */
using UnityEngine;
using System;

[System.Serializable]
public class onrender : MonoBehaviour
{
	public GameObject zip;
	public GameObject zipi;
     public Transform Target;
     public GameObject menu;
     private bool firstTime = true;
     public void Start () {
		
	 }
	 public void Update () {
	 	
        if(zip && zipi && Target)
        if(transform.position.x == Target.position.x -1) 
        {if(Mathf.Abs(transform.position.x - zip.transform.position.x) <= 27)
          localMenu();
        if(Mathf.Abs(transform.position.x - zipi.transform.position.x) <= 31)
          localMenu(); 
        }
	 }
	 public void localMenu() {
	 	// firstTime makes menu() run at most once, even though Update keeps calling localMenu
	 	// while the conditions hold.
	 	if(firstTime)
	 	{
	 		menu.GetComponent<GUIHANDLING>().menu();
	 		firstTime = false;}
	 }
}

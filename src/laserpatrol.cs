/*
 * Moves this object back and forth along one world axis, chosen by the string axis ("x", "y" or
 * "z"). It travels between its start position minus and plus PatrolRange at speed units per
 * second. pos holds the current coordinate on that axis, and moveWay is true while moving toward
 * the positive end. ChangeDirection puts the object back at its start and cycles the axis x to y
 * to z to x, so later Update calls patrol the new axis.
 */
using UnityEngine;
using System;

[System.Serializable]
public class laserPatrol : MonoBehaviour
{
public string axis;
public float speed;   
    
public float PatrolRange; 

/// <summary>
/// Captured once in Start; both the patrol bounds and the reset in ChangeDirection use it.
/// </summary>
private Vector3 OriginalPos;  

private float pos;

public bool moveWay = true;
private string newaxis;
 
    public void Start() {  
      OriginalPos = transform.position;     

    // Any other axis value leaves pos at 0, and Update then moves nothing.
    if(axis == "x")
    	pos = transform.position.x;
    if(axis == "y")
    	pos = transform.position.y;
    if(axis == "z")
    	pos = transform.position.z;
    }  

    public void Update() { 
      
  	if(axis == "x") {
        // With OriginalPos.x 10 and PatrolRange 3, pos climbs to 13 or more, flips moveWay, falls
        // to 7 or less and flips back. A frame can pass a bound by up to speed*deltaTime.
        if(pos <= OriginalPos.x + PatrolRange && moveWay)
        	 pos += speed*Time.deltaTime;
    	if(pos >= PatrolRange + OriginalPos.x)
        	 moveWay = false;


        if (pos >= OriginalPos.x- PatrolRange && !moveWay) 
        	pos -= speed*Time.deltaTime; 
    	if(pos <= OriginalPos.x- PatrolRange) 
        	moveWay = true;
  		
        // transform.position returns a copy, so the coordinate is changed on a local and then
        // written back.
        var temp = transform.position;
        temp.x = pos;

        transform.position = temp;
     
	    }
	if(axis == "y") {
        if(pos <= OriginalPos.y + PatrolRange && moveWay)
        	 pos += speed*Time.deltaTime;
    	if(pos >= PatrolRange + OriginalPos.y)
        	 moveWay = false;


        if (pos >= OriginalPos.y- PatrolRange && !moveWay) 
        	pos -= speed*Time.deltaTime; 
    	if(pos <= OriginalPos.y- PatrolRange) 
        	moveWay = true;
  		
        var temp1 = transform.position;
        temp1.y = pos;

        transform.position = temp1;
     
	    }
	if(axis == "z") {
        if(pos <= OriginalPos.z + PatrolRange && moveWay)
        	 pos += speed*Time.deltaTime;
    	if(pos >= PatrolRange + OriginalPos.z)
        	 moveWay = false;


        if (pos >= OriginalPos.z- PatrolRange && !moveWay) 
        	pos -= speed*Time.deltaTime; 
    	if(pos <= OriginalPos.z- PatrolRange) 
        	moveWay = true;
  		
        var temp2 = transform.position;
        temp2.z = pos;

        transform.position = temp2;
     
	    }
    }  
     public void ChangeDirection() {
        transform.position = OriginalPos;
        // pos is read from the freshly reset position, so the new axis starts at its origin
        // coordinate. axis is not changed until after all three checks, so only one branch runs.
        // moveWay keeps its value.
        if(axis == "x"){
       newaxis = "y"; pos = transform.position.y;}
       if(axis == "y"){ 
       newaxis = "z"; pos = transform.position.z;}
       if(axis == "z")
       { newaxis = "x"; pos = transform.position.x;}
       // If axis holds none of the three names, newaxis keeps its previous value, which is null
       // before any change.
       axis = newaxis;
     }
	    

}

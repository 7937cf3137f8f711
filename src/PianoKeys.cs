/*
 * Animates piano keys. When a collider tagged "piano" enters and its pressed component says it is
 * not down, the key drops one unit, is marked pressed and plays a random clip. After one second it
 * rises one unit and is marked unpressed.
 */
using UnityEngine;
using System.Collections;
using System;

[System.Serializable]
public class pianoKeys : MonoBehaviour
{
     public AudioClip[] music;
     public IEnumerator OnTriggerEnter (Collider collision) {

         // The pressed flag stops a second entry during the one-second press from lowering the key
         // again.
         if(collision.tag == "piano" && !collision.GetComponent<pressed>().IsPressed()) {


          float loweredY = collision.gameObject.transform.position.y - 1;
           Vector3 keyPos = collision.gameObject.transform.position;
           keyPos.y = loweredY;
           collision.gameObject.transform.position = keyPos;
           collision.GetComponent<pressed>().Press();
            // Random.Range with ints excludes the upper bound, so the index is 0 to 11 and music
            // needs at least 12 clips.
            audio.PlayOneShot(music[UnityEngine.Random.Range(0,12)]);
            yield return new WaitForSeconds(1);
            float raisedY = collision.gameObject.transform.position.y +1 ;
           keyPos = collision.gameObject.transform.position;
           keyPos.y = raisedY;
           collision.gameObject.transform.position = keyPos;

           collision.GetComponent<pressed>().unPress();
    }
		
    }
}

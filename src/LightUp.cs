/*
 * Waits for the candle cylinder to drop below y 32, then starts fireUp once. After 1.5 s it spawns
 * fire here and retags this object "fire", after 1 s more it plays death1 on the spider, and after
 * 2 s more it removes the object named bullShit, spawns three SJump copies at fixed points, and
 * clears PlayerCollisions.SpiderDieScene.
 */
using System.Collections;
using System.Collections.Generic;
using System;

[System.Serializable]
public class LightUp : UnityEngine.MonoBehaviour{
	public UnityEngine.Transform candle;
	public bool firedUp;
	public UnityEngine.GameObject fire;
	public UnityEngine.GameObject spider;
	public UnityEngine.GameObject SJump;
	public  LightUp() {
	}
	public virtual void Start() {
		candle = UnityEngine.GameObject.Find("candle/Cylinder").transform;
		spider = UnityEngine.GameObject.Find("spider/spidy");
	}
	public virtual void Update() {
		if (!(candle.position.y >= 32) && !firedUp) {
			StartCoroutine_Auto(fireUp());
			// firedUp is set in the same frame the coroutine starts, so later frames below 32 do
			// not start another one.
			firedUp = true;
		}
	}
	public virtual IEnumerator fireUp() {
		yield return new UnityEngine.WaitForSeconds(1.5f);
		UnityEngine.Object.Instantiate(fire, transform.position, transform.rotation);
		this.tag = "fire";
		yield return new UnityEngine.WaitForSeconds(1);
		spider.GetComponent<UnityEngine.Animation>().Play("death1");
		yield return new UnityEngine.WaitForSeconds(2);
		UnityEngine.Object.Destroy(UnityEngine.GameObject.Find("bullShit"));
		UnityEngine.Object.Instantiate(SJump, new UnityEngine.Vector3(158.2157f, 28.10185f, 0), UnityEngine.Quaternion.Euler(90, 0, 0));
		UnityEngine.Object.Instantiate(SJump, new UnityEngine.Vector3(101.7525f, 34.32994f, 0), UnityEngine.Quaternion.Euler(90, 0, 0));
		UnityEngine.Object.Instantiate(SJump, new UnityEngine.Vector3(56.33809f, 46.224f, 0), UnityEngine.Quaternion.Euler(90, 0, 0));
		PlayerCollisions.SpiderDieScene = false;
	}
	public virtual void Main() {
	}
}

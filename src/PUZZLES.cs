/*
 * Drives the switch puzzles of several scenes from one trigger collider, branching on the loaded
 * level index. Trigger callbacks record which named objects were touched, count down per-baton
 * press counters, light spotlights, swap a cage, reverse lasers or push a closet, and call
 * ConditionsMet on the brick's ImenseForce when a level's sequence is met. Update runs each frame
 * after them: it counts down the shared Delay cooldown that gates baton presses, slides each
 * pressed baton down to the depth its counter selects, and keeps the level-8 closet from passing x
 * = 300.
 */
using System;
using UnityEngine;

[System.Serializable]
public class PUZZLES : MonoBehaviour
{
	public bool b1;

	public bool b2;

	public bool b3;

	public bool b4;

	public bool b1green;

	public bool b2green;

	public GameObject brick;

	/// <summary>
	/// Cooldown between baton presses; a press sets it to 2 and Update subtracts 1.4 per second, so
	/// the next press is accepted after about 1.43 seconds, once it is no longer positive.
	/// </summary>
	public float Delay;

	/// <summary>
	/// Press counter starting at 3; the first press takes it to 2 and each later press lowers it by
	/// one, down to -1 because the check runs before the decrement. Values 2, 1 and 0 select baton
	/// depths of 5, 11 and 16 units below originalpos.
	/// </summary>
	public int b1pos = 3;

	public int b2pos = 3;

	/// <summary>
	/// Start position of the most recently first-pressed baton; the descent of every baton in
	/// Update is measured from this one shared value.
	/// </summary>
	public Vector3 originalpos;

	public GameObject baton1;

	public GameObject baton2;

	public GameObject baton3;

	public GameObject BTbutton1;

	public GameObject BTbutton2;

	public GameObject BTbutton3;

	public Light Spotlight1;

	public Light Spotlight2;

	public Light Spotlight3;

	public Transform Cage;

	public GameObject OCage;

	public GameObject SJump;

	public GameObject SJumpN;

	public GameObject clone;

	public GameObject closet;

	public int b3pos = 3;

	public Transform balansoar;

	public bool b3green;

	/// <summary>
	/// Level 6 starts with all three spotlights dark so the light triggers can switch them on.
	/// </summary>
	public virtual void Start()
	{
		if (Application.loadedLevel == 6)
		{
			Spotlight1.intensity = 0f;
			Spotlight2.intensity = 0f;
			Spotlight3.intensity = 0f;
		}
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (Application.loadedLevel == 2)
		{
			if (other.gameObject.name == "b1")
			{
				b1 = true;
			}
			if (other.gameObject.name == "b2")
			{
				b2 = true;
			}
			if (other.gameObject.name == "b3")
			{
				b3 = true;
			}
			if (other.gameObject.name == "b4")
			{
				b4 = true;
				// The brick only reacts if, at the moment b4 is touched, b2 has been touched and
				// b1 and b3 have not; the flags are only ever set, so a wrong touch blocks this
				// for the life of the component.
				if (b2 && !b1 && !b3 && b4)
				{
					brick.GetComponent<ImenseForce>().ConditionsMet();
				}
			}
		}
		if (Application.loadedLevel == 5)
		{
			// A repeat press of baton1 only lowers the counter; the green flag separates it from
			// the first press below, which also records the baton and its start height.
			if (other.gameObject.name == "baton1" && !(Delay > 0f) && b1pos >= 0 && b1green)
			{
				b1pos--;
				Delay = 2f;
			}
			else if (other.gameObject.name == "baton1" && !(Delay > 0f) && b1pos >= 0 && !b1green)
			{
				b1green = true;
				baton1 = other.gameObject;
				originalpos = other.gameObject.transform.position;
				b1pos--;
				Delay = 2f;
			}
			if (other.gameObject.name == "baton2" && !(Delay > 0f) && b2pos >= 0 && b2green)
			{
				b2pos--;
				Delay = 2f;
				// Success needs baton1 pressed once (counter 2) and baton2 pressed twice (counter
				// 1), checked after this decrement.
				if (b1pos == 2 && b2pos == 1)
				{
					brick.GetComponent<ImenseForce>().ConditionsMet();
				}
			}
			else if (other.gameObject.name == "baton2" && !(Delay > 0f) && b2pos >= 0 && !b2green)
			{
				b2green = true;
				baton2 = other.gameObject;
				originalpos = other.gameObject.transform.position;
				b2pos--;
				Delay = 2f;
				// Here baton2's first press takes it to 2, so success needs baton1 already pressed
				// twice (counter 1).
				if (b1pos == 1 && b2pos == 2)
				{
					brick.GetComponent<ImenseForce>().ConditionsMet();
				}
			}
		}
		if (Application.loadedLevel == 6)
		{
			if (other.gameObject.name == "light1")
			{
				Spotlight1.intensity = 4f;
			}
			if (other.gameObject.name == "light2")
			{
				Spotlight2.intensity = 4f;
			}
			if (other.gameObject.name == "light3")
			{
				Spotlight3.intensity = 4f;
			}
		}
		if (Application.loadedLevel == 7)
		{
			if (other.gameObject.name == "b")
			{
				// The cage is replaced by an OCage instance at the same position and rotation
				// before the original is destroyed.
				Instantiate(OCage, Cage.position, Cage.rotation);
				UnityEngine.Object.Destroy(Cage.gameObject);
			}
		}
		if (Application.loadedLevel == 8)
		{
			if (other.gameObject.name == "baton1" && !(Delay > 0f) && b1pos >= 0 && b1green)
			{
				// The second press of baton1 (counter still 2 before the decrement) spawns SJump
				// at a fixed point and keeps it in clone.
				if (b1pos == 2)
				{
					clone = (GameObject)Instantiate(SJump, new Vector3(132.9979f, 28.56619f, 30f), Quaternion.Euler(90f, 0f, 0f));
				}
				b1pos--;
				Delay = 2f;
			}
			else if (other.gameObject.name == "baton1" && !(Delay > 0f) && b1pos >= 0 && !b1green)
			{
				b1green = true;
				baton1 = other.gameObject;
				originalpos = other.gameObject.transform.position;
				b1pos--;
				Delay = 2f;
			}
			if (other.gameObject.name == "baton2" && !(Delay > 0f) && b2pos >= 0 && b2green)
			{
				b2pos--;
				Delay = 2f;
				if (b1pos == 1 && b2pos == 2)
				{
					brick.GetComponent<ImenseForce>().ConditionsMet();
				}
			}
			else if (other.gameObject.name == "baton2" && !(Delay > 0f) && b2pos >= 0 && !b2green)
			{
				b2green = true;
				baton2 = other.gameObject;
				originalpos = other.gameObject.transform.position;
				b2pos--;
				Delay = 2f;
				// baton2's first press tilts balansoar into the same fixed pose that the else
				// branch for baton3 restores.
				balansoar.rotation = Quaternion.Euler(298.0504f, 91.31132f, 180f);
				balansoar.position = new Vector3(568.0269f, 44.22168f, -0.003814027f);
			}
			if (other.gameObject.name == "baton3" && !(Delay > 0f) && b3pos >= 0 && b3green)
			{
				b3pos--;
				Delay = 2f;
				// With baton2 pressed once and baton3 pressed twice, SJumpN appears and balansoar
				// flips to its other pose; any other repeat press of baton3 puts it back.
				if (b2pos == 2 && b3pos == 1)
				{
					Instantiate(SJumpN, new Vector3(545.5409f, 28.50683f, 30f), Quaternion.Euler(90f, -1.001637E-05f, 0f));
					balansoar.rotation = Quaternion.Euler(301.5838f, 271.3112f, 4.577637E-05f);
					balansoar.position = new Vector3(568.966f, 33.55869f, -0.02529779f);
				}
				else
				{
					balansoar.rotation = Quaternion.Euler(298.0504f, 91.31132f, 180f);
					balansoar.position = new Vector3(568.0269f, 44.22168f, -0.003814027f);
				}
			}
			else if (other.gameObject.name == "baton3" && !(Delay > 0f) && b3pos >= 0 && !b3green)
			{
				b3green = true;
				baton3 = other.gameObject;
				originalpos = other.gameObject.transform.position;
				b3pos--;
				Delay = 2f;
			}
		}
		if (Application.loadedLevel == 10)
		{
			if (other.tag == "button")
			{
				// Each press reverses the patrol direction of every laserT-tagged object in the
				// scene.
				GameObject[] objects = GameObject.FindGameObjectsWithTag("laserT");
				for (int i = 0; i < objects.Length; i++)
				{
					objects[i].GetComponent<laserPatrol>().ChangeDirection();
				}
			}
		}
	}

	public virtual void OnTriggerExit(Collider other)
	{
		if (Application.loadedLevel == 8 && other.name == "b2")
		{
			other.gameObject.renderer.material.color = Color.red;
			// Leaving b2 kicks the closet back along +x by 40 plus this object's x velocity,
			// unless it already sits at or past x = 300; Update stops it once it goes beyond 300.
			if (!(closet.transform.position.x >= 300f))
			{
				closet.rigidbody.AddForce(new Vector3(40f + rigidbody.velocity.x, 0f, 0f), ForceMode.VelocityChange);
			}
		}
		if (Application.loadedLevel == 10 && other.tag == "button")
		{
			other.gameObject.renderer.material.color = Color.red;
		}
	}

	public virtual void OnTriggerStay(Collider other)
	{
		if (Application.loadedLevel == 8 && other.gameObject.name == "b2")
		{
			other.gameObject.renderer.material.color = Color.green;
			// While b2 is held the closet is pushed toward -x until it reaches x = 275, where its
			// x velocity is cancelled so it rests there.
			if (!(closet.transform.position.x <= 275f))
			{
				closet.rigidbody.AddForce(new Vector3(-30f, 0f, 0f));
			}
			else
			{
				closet.rigidbody.AddForce(new Vector3(-closet.rigidbody.velocity.x, 0f, 0f), ForceMode.VelocityChange);
			}
		}
	}

	public virtual void Update()
	{
		// Delay keeps counting only while non-negative, so it settles slightly below zero instead
		// of decreasing forever.
		if (!(Delay < 0f))
		{
			Delay -= Time.deltaTime * 1.4f;
		}
		if (baton1)
		{
			// Each frame the baton slides down until it reaches the depth for its counter, then
			// its button turns red; going from counter 2 to 1 moves it from 5 to 11 units below
			// originalpos, 1.2 seconds at 5 units per second.
			if (b1pos == 2)
			{
				if (!(baton1.transform.position.y <= originalpos.y - 5f))
				{
					LowerBaton(baton1);
				}
				else
				{
					BTbutton1.renderer.material.color = Color.red;
				}
			}
			if (b1pos == 1)
			{
				if (!(baton1.transform.position.y <= originalpos.y - 11f))
				{
					LowerBaton(baton1);
				}
				else
				{
					BTbutton1.renderer.material.color = Color.red;
				}
			}
			if (b1pos == 0)
			{
				if (!(baton1.transform.position.y <= originalpos.y - 16f))
				{
					LowerBaton(baton1);
				}
				// At counter 0 the two checks are separate ifs, so the button turns red in the
				// same frame the baton first reaches 16 units down.
				if (!(baton1.transform.position.y > originalpos.y - 16f))
				{
					BTbutton1.renderer.material.color = Color.red;
				}
			}
		}
		if (baton2)
		{
			if (b2pos == 2)
			{
				if (!(baton2.transform.position.y <= originalpos.y - 5f))
				{
					LowerBaton(baton2);
				}
				else
				{
					BTbutton2.renderer.material.color = Color.red;
				}
			}
			if (b2pos == 1)
			{
				if (!(baton2.transform.position.y <= originalpos.y - 11f))
				{
					LowerBaton(baton2);
				}
				else
				{
					BTbutton2.renderer.material.color = Color.red;
				}
			}
			if (b2pos == 0)
			{
				if (!(baton2.transform.position.y <= originalpos.y - 16f))
				{
					LowerBaton(baton2);
				}
				if (!(baton2.transform.position.y > originalpos.y - 16f))
				{
					BTbutton2.renderer.material.color = Color.red;
				}
			}
		}
		if (baton3)
		{
			if (b3pos == 2)
			{
				if (!(baton3.transform.position.y <= originalpos.y - 5f))
				{
					LowerBaton(baton3);
				}
				else
				{
					BTbutton3.renderer.material.color = Color.red;
				}
			}
			if (b3pos == 1)
			{
				if (!(baton3.transform.position.y <= originalpos.y - 11f))
				{
					LowerBaton(baton3);
				}
				else
				{
					BTbutton3.renderer.material.color = Color.red;
				}
			}
			if (b3pos == 0)
			{
				if (!(baton3.transform.position.y <= originalpos.y - 16f))
				{
					LowerBaton(baton3);
				}
				if (!(baton3.transform.position.y > originalpos.y - 16f))
				{
					BTbutton3.renderer.material.color = Color.red;
				}
			}
		}
		if (Application.loadedLevel == 8)
		{
			// Any overshoot past x = 300 is halted and the closet is placed back at 299.
			if (!(closet.transform.position.x <= 300f))
			{
				closet.rigidbody.AddForce(new Vector3(-closet.rigidbody.velocity.x, 0f, 0f), ForceMode.VelocityChange);
				Vector3 closetPosition = closet.transform.position;
				closetPosition.x = 299f;
				closet.transform.position = closetPosition;
			}
		}
	}

	/// <summary>
	/// Moves the baton down at 5 units per second regardless of frame rate; the caller checks the
	/// target depth, so one frame can overshoot it slightly.
	/// </summary>
	private void LowerBaton(GameObject baton)
	{
		Vector3 position = baton.transform.position;
		position.y = baton.transform.position.y - 5f * Time.deltaTime;
		baton.transform.position = position;
	}
}

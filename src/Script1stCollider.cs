/*
 * When a collider tagged fire enters this trigger, sets the open flag on the Animator of the
 * object named Male.
 */
using UnityEngine;

public class Script1stCollider : MonoBehaviour {
	

	void OnTriggerEnter(Collider other)
	{
		if (other.GetComponent<Collider>().tag.Equals("fire"))
		{
			print("collider1");
			GameObject.Find("Male").GetComponent<Animator>().SetBool("open",true);

		}
	}

}

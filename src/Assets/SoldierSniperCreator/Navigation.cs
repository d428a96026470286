using System;
using UnityEngine;
using UnityEngine.AI;

 [Serializable]
public class Navigation : MonoBehaviour
{
	
	
	public NavMeshAgent navObj;
	public GameObject navTarget;
 	// Update is called once per frame
	void  Update ()
	{
		// The destination is set every frame, so the agent follows a moving target. Both fields
		// must be assigned.
		navObj.destination = navTarget.transform.position;
	}
}

/*
 * Keeps the list of planet objects that planets add themselves to, and tells each planet whose
 * centre lies within a given radius of a point that a branch hit it.
 */
using UnityEngine;
using System.Collections.Generic;

public class AllPlanets : MonoBehaviour {
	
	internal List<GameObject> planetList;
	
	public AllPlanets ()
	{
		planetList = new List<GameObject>();
	}
	
	internal void checkForPlanet (Vector3 location, float size)
	{
		foreach (GameObject planetToCheck in planetList) {
			Vector3 distanceVector = location - planetToCheck.transform.position;
			float distanceMagnitude = distanceVector.magnitude;
			
			// Strict comparison, so a planet exactly size away is not hit.
			if(distanceMagnitude < size){
				planetToCheck.GetComponent<Planet>().HitByBranch();
			}
		}
	}
}

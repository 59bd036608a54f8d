/*
 * Registers the planet with the tracker, and on the first branch hit spawns a trunk at its centre
 * that draws resources from this planet.
 */
using UnityEngine;

public class Planet : MonoBehaviour {
	
	public int resources = 1024;
	
	private GameObject trunk;
	
	void Start () {
		GameObject.Find("PlanetTracker").GetComponent<AllPlanets>().planetList.Add(gameObject);
	}
	
	internal void HitByBranch ()
	{
		// Allows only one live trunk; another can spawn once it is destroyed.
		if(trunk == null){
			trunk = (GameObject)Instantiate(Resources.Load("BanzaiTrunk"), this.gameObject.transform.position, Quaternion.identity);	
			trunk.GetComponent<Banzai>().parentPlanet = this.gameObject;
		}
	}
}

/*
 * Grows a cube branch from zero scale up to a goal scale, then spawns child branches in a fan,
 * each one costing the parent planet one resource. While fully grown, it reports its position and
 * height to the planet tracker every frame, so nearby planets can start their own trunks. Holding
 * Left Control over a branch destroys it and all its descendants, and refunds one resource for
 * each branch destroyed.
 */
using UnityEngine;
using System.Collections.Generic;

public class Banzai : MonoBehaviour {
	
	public float branchSize = 2f;
	public int branchingFactor = 2;
	public float growSpeed = 0.4f;
	
	private Vector3 goalScale;
	internal GameObject parentPlanet;
	internal List<GameObject> childObjs;
	
	// Use this for initialization
	void Start () {
		childObjs = new List<GameObject>();
		// A zero goal means no parent set one, so the authored scale becomes the goal and growth
		// starts from zero.
		if(goalScale.magnitude == 0){ goalScale = transform.localScale; transform.localScale = new Vector3(0, 0, 0); }
	}
	
	// Update is called once per frame
	void Update () {
		
		if(fullyGrown){
			// Runs every frame, so slots left by destroyed children are refilled while resources
			// last.
			if(childObjs.Count < branchingFactor) Branch();
			GameObject.Find("PlanetTracker").GetComponent<AllPlanets>().checkForPlanet(transform.position, transform.localScale.y);
		}
		else{
			
			Vector3 shift = goalScale * growSpeed * Time.deltaTime;
			
			Vector3 currentBranchScale = transform.localScale;
			// Only x decides completion, and the last step snaps exactly to the goal.
			if (currentBranchScale.x + shift.x > goalScale.x) {
				transform.localScale = goalScale;
				fullyGrown = true;
			} else { transform.localScale += shift; }

			// Moves up by half the height gained, so the base stays fixed while the centred cube
			// grows.
			transform.Translate(new Vector3(0, shift.y / 2, 0), Space.Self);
		}
	}
	
	private bool fullyGrown;
	private void Branch(){
		
		if(parentPlanet.GetComponent<Planet>().resources > 0){
			float range = 45;
			if(branchingFactor == 3) range = 60;
			else if(branchingFactor >= 4) range = 75;
			for(int i = 0; i < branchingFactor; i++){
				bool spotOpen = false;
				if(childObjs.Count > i){
					if(childObjs[i] == null){
						spotOpen = true;
					}
				}
				else{
					spotOpen = true;
				}
				if(spotOpen){
					float angle = 0;
					if(branchingFactor > 1){
						// Spreads children evenly from -range to +range degrees; factor 3 with
						// range 60 gives -60, 0, 60.
						angle = ((float)i / (branchingFactor-1)) * range * 2 - range;
					}
					// Each angle is jittered with a standard deviation of 10 degrees.
					createBranch(randGauss(angle, 10), .93f, .97f);
				}
			}
		}
	}
	
	void OnMouseOver(){
		if(Input.GetKey(KeyCode.LeftControl)){
			killMe();
		}
	}
	private void killMe(){
		for(int i = 0; i < childObjs.Count; i++){
			if(childObjs[i] != null) childObjs[i].GetComponent<Banzai>().killMe();
		}
		parentPlanet.GetComponent<Planet>().resources++;
		Destroy(gameObject);
	}
	
	private void createBranch(float angle, float scaleX, float scaleY){
		
		GameObject branch = GameObject.CreatePrimitive(PrimitiveType.Cube);
		branch.AddComponent<Banzai>();
		branch.renderer.material = renderer.material;
		
		float goal = branchSize;
		// Children get a branchingFactor equal to the truncated size, never below 1.
		if(goal < 1) goal = 1.0f;
		
		branch.GetComponent<Banzai>().branchSize = goal;
		branch.GetComponent<Banzai>().branchingFactor = (int)goal;
		branch.GetComponent<Banzai>().parentPlanet = this.parentPlanet;
		branch.GetComponent<Banzai>().goalScale = transform.localScale * scaleY;
		// The goal is 0.97 of this branch's scale, with x shrunk again to 0.93 of that, about
		// 0.902 overall.
		branch.GetComponent<Banzai>().goalScale = new Vector3(branch.GetComponent<Banzai>().goalScale.x * scaleX, 
		                                                      branch.GetComponent<Banzai>().goalScale.y * 1f,
		                                                      branch.GetComponent<Banzai>().goalScale.z * 1f);
		
		branch.transform.rotation = transform.rotation;
		branch.transform.position = transform.position;
		// Starts the child at this branch's top end, with a small random sideways offset.
		branch.transform.Translate(new Vector3(0, transform.localScale.y * .5f, Random.Range(-.25f, .25f)));
		branch.transform.Rotate(new Vector3(0, 0, angle));
		branch.transform.localScale = new Vector3(0, 0, 0);

		parentPlanet.GetComponent<Planet>().resources--;
		childObjs.Add(branch);
	}
	
	private float randGauss(float mean, float stdDev){
		float rand1 = Random.Range(0.0f,1.0f);
		float rand2 = Random.Range(0.0f,1.0f);
		// Box-Muller transform that turns two uniform values into one standard normal value.
		float n = Mathf.Sqrt(-2 * Mathf.Log(rand1)) * Mathf.Sin(2*Mathf.PI*rand2);
		
		return mean + stdDev * n;
	}
}

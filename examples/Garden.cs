/*
 * Script that builds a planet tracker and three planets at heights 0, 4 and 40 with 6 resources
 * each, plants a tree on the lowest, and steps 0.1 s frames while printing the branch count and
 * resources.
 */
#:project ../src/Banzai.csproj
#:property PublishAot=false
using UnityEngine;

new GameObject("PlanetTracker").AddComponent<AllPlanets>();
var planets = new[] { 0, 4, 40 }.Select(y => {
	var planet = new GameObject("Planet").AddComponent<Planet>();
	planet.transform.position = new Vector3(0, y, 0);
	planet.resources = 6;
	return planet;
}).ToArray();
planets[0].HitByBranch();
Run(30); Run(30);
Input.held = KeyCode.LeftControl;
// For one frame, Left Control is held while the trunk's first child is under the mouse.
Run(1, GameObject.Find("BanzaiTrunk").GetComponent<Banzai>().childObjs[0]);
Run(60);

void Run (int frames, GameObject underMouse = null) {
	for(int i = 0; i < frames; i++) PlayerLoop.Frame(.1f, underMouse);
	Console.WriteLine($"{GameObject.scene.Count(g => g.GetComponent<Banzai>() != null)} branches; resources {string.Join(", ", planets.Select(p => p.resources))}");
}

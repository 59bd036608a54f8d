/*
 * Tests for tree growth, each starting from a cleared scene with a planet tracker and a home
 * planet at height 0 with 6 resources, on which a tree is planted and grown for 100 frames.
 */
using UnityEngine;
using Xunit;

public class BanzaiTests {
	Planet home;

	public BanzaiTests () {
		GameObject.scene.Clear();
		new GameObject("PlanetTracker").AddComponent<AllPlanets>();
		home = AddPlanet(0);
		home.HitByBranch();
		Run(100);
	}
	static Planet AddPlanet (float y) {
		var planet = new GameObject("Planet").AddComponent<Planet>();
		planet.transform.position = new Vector3(0, y, 0);
		planet.resources = 6;
		return planet;
	}
	/// <summary>
	/// underMouse receives OnMouseOver in every frame run.
	/// </summary>
	static void Run (int frames, GameObject underMouse = null) { for(int i = 0; i < frames; i++) PlayerLoop.Frame(.1f, underMouse); }
	/// <summary>
	/// Only scene objects whose name matches exactly are counted.
	/// </summary>
	static int Count (string name) => GameObject.scene.FindAll(g => g.name == name).Count;

	[Fact]
	public void TrunkGrowsAndForksUntilResourcesRunOut () {
		var trunk = GameObject.Find("BanzaiTrunk").transform;
		Assert.Equal((0.4f, 3f, 6, 0), (trunk.localScale.x, trunk.localScale.y, Count("Cube"), home.resources));
		Assert.Equal(1.5, trunk.position.y, 3);
	}

	[Fact]
	public void BranchReachingPlanetPlantsItsOwnTreeOnce () {
		var near = AddPlanet(4);
		Run(100);
		Assert.Equal((2, 0, 0), (Count("BanzaiTrunk"), home.resources, near.resources));
	}

	[Fact]
	public void LeftCtrlOverBranchPrunesItAndAllAbove () {
		var trunk = GameObject.Find("BanzaiTrunk");
		Run(1, trunk);
		Assert.Equal(6, Count("Cube"));
		Input.held = KeyCode.LeftControl;
		Run(1, trunk);
		// After pruning, no cubes or trunk remain, and home's resources rise from 0 to 7.
		Assert.Equal((0, 0, 7), (Count("Cube"), Count("BanzaiTrunk"), home.resources));
		home.HitByBranch();
		Assert.Equal(1, Count("BanzaiTrunk"));
	}
}

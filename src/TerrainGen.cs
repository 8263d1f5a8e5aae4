/*
 * Spawns terrain objects on a timer that Start sets to 1.0. On each tick it takes a queued
 * description from connect, instantiates the prefab for its actual state, copies the data onto
 * that object's TerrainDescriptScript, and keeps the instance in a list. At 1000 instances
 * spawning stops and connect.stop_terrain is set.
 */
using UnityEngine;
using System.Collections.Generic;

public class TerrainGen : ElementScreenGen {

	public GameObject[] terrain_types;
	public List<GameObject>[] inst_terrains;
	public Transform[] terrain_spawmer;

	private int max_terrains_screen = 1000;

	/// <summary>
	/// Creates a single list and spawner slot at index 0, the only type this class uses.
	/// </summary>
	void Awake() {
		inst_terrains = new List<GameObject>[1];
		inst_terrains[0] = new List<GameObject>();
		terrain_spawmer = new Transform[1];
		terrain_spawmer[0] = this.transform;
	}

	// Use this for initialization
	void Start () {
		elaps_time = 1.0f;
	}

	// Update is called once per frame
	void Update () {
		if (elapsedTime() && inst_terrains[0].Count < max_terrains_screen) {
			ifTimeChange();
		}

		// This is checked every frame, so stop_terrain is raised as soon as the cap is reached,
		// even when no tick is due.
		if (inst_terrains[0].Count >= max_terrains_screen) {
			connect.stop_terrain = true;
		}
	}

	protected override void ifTimeChange() {
		// passed_time is updated even when no terrain is queued.
		passed_time = Time.time;
		
		if (connect.checkIfHasTerrain(0))
			populateObjects(0);
	}

	private void populateObjects(int type) {
		TerrainDescript terrain = connect.consumeTerrain(type);

		// actual_state indexes terrain_types, so every possible state needs a prefab at that
		// index.
		GameObject inst_terrain = Instantiate(terrain_types[terrain.actual_state]);
		TerrainDescriptScript desc = inst_terrain.GetComponent<TerrainDescriptScript>();
		desc.setPropertiesNormal(terrain.generation, terrain.actual_state, terrain.prob);
		// Observed data is copied only for hidden terrain, after the normal setter has reset
		// hidden.
		if (terrain.hidden)
			desc.setPropertiesObs(terrain.obs_state, terrain.hidden_state, terrain.obs_probs);

		inst_terrains[type].Add(inst_terrain);
	}
}

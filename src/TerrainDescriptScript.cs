/*
 * Carries the same terrain data as a component on a spawned terrain object. hidden becomes true
 * only when the observed data is set.
 */
using UnityEngine;

public class TerrainDescriptScript : MonoBehaviour {
	public int generation;

	public int actual_state;
	public double my_prob;
	public double[] prob;

	public int obs_state;
	public int hidden_state;
	public double obs_my_prob;
	public double[] obs_probs;

	public bool hidden;

	public void setPropertiesNormal(int generation, int actual_state, double[] prob)  {
		this.generation = generation;

		this.actual_state = actual_state;
		// The vector is stored by reference, and my_prob is its entry at actual_state.
		this.my_prob = prob[actual_state];
		this.prob = prob;

		hidden = false;
	}

	/// <summary>
	/// Must follow setPropertiesNormal, which clears hidden. obs_state must index obs_probs.
	/// </summary>
	public void setPropertiesObs(int obs_state, int hidden_state, double[] obs_probs){
		this.obs_state = obs_state;
		this.hidden_state = hidden_state;

		this.obs_my_prob = obs_probs[obs_state];
		this.obs_probs = obs_probs;

		hidden = true;
	}
}

/*
 * Holds one generated terrain's data: its generation, its chosen state and the probability vector
 * it came from, plus optional observed-state data that marks it hidden.
 */
using UnityEngine;

public class TerrainDescript : ScriptableObject
{
	public int generation;

	public int actual_state;
	public double my_prob;
	public double[] prob;

	public int obs_state;
	public int hidden_state;
	public double obs_my_prob;
	public double[] obs_probs;

	public bool hidden;

	public TerrainDescript()
	{
	}

	public void setProperties(int generation, int actual_state, double[] prob)  {
		this.generation = generation;

		this.actual_state = actual_state;
		// prob must have an entry at actual_state. For example, prob {0.2, 0.8} with state 1 gives
		// my_prob 0.8.
		this.my_prob = prob[actual_state];
		this.prob = prob;

		hidden = false;
	}

	/// <summary>
	/// Call this after setProperties, because setProperties resets hidden to false.
	/// </summary>
	public void setPropertiesObs(int obs_state, int hidden_state, double[] obs_probs){
		this.obs_state = obs_state;
		this.hidden_state = hidden_state;

		this.obs_my_prob = obs_probs[obs_state];
		this.obs_probs = obs_probs;

		hidden = true;
	}
}

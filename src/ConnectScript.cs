using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Cadeia de Markov que alimenta os geradores: uma fila por tipo (só o tipo 0, o terreno).
/// Com emission definida, o modelo é oculto e cada peça recebe também o estado observado.
/// </summary>
public class ConnectScript : MonoBehaviour {

	public double[] start_prob;
	public double[,] transition;
	public double[,] emission;

	public bool stop_terrain;

	Queue<TerrainDescript>[] terrains = { new Queue<TerrainDescript> () };
	int generation;
	int state;
	double[] prob;

	// Update is called once per frame
	void Update () {
		if (stop_terrain || checkIfHasTerrain (0))
			return;

		if (generation == 0) {
			prob = start_prob;
			state = drawState (start_prob);
		} else {
			double[] next_prob = new double[prob.Length];
			for (int j = 0; j < next_prob.Length; j++) {
				for (int i = 0; i < prob.Length; i++) {
					next_prob [j] += prob [i] * transition [i, j];
				}
			}
			prob = next_prob;
			state = drawState (row (transition, state));
		}

		TerrainDescript terrain = new TerrainDescript ();
		terrain.setProperties (generation, state, prob);
		if (emission != null) {
			double[] obs_probs = row (emission, state);
			terrain.setPropertiesObs (drawState (obs_probs), state, obs_probs);
		}

		terrains [0].Enqueue (terrain);
		generation++;
	}

	public bool checkIfHasTerrain(int type) {
		return terrains [type].Count > 0;
	}

	public TerrainDescript consumeTerrain(int type) {
		return terrains [type].Dequeue ();
	}

	static double[] row(double[,] matrix, int i) {
		double[] r = new double[matrix.GetLength (1)];
		for (int j = 0; j < r.Length; j++) {
			r [j] = matrix [i, j];
		}
		return r;
	}

	// Sorteia um índice conforme o vetor de probabilidades
	static int drawState(double[] probs) {
		double r = Random.value;
		for (int i = 0; i < probs.Length - 1; i++) {
			r -= probs [i];
			if (r < 0)
				return i;
		}
		return probs.Length - 1;
	}
}

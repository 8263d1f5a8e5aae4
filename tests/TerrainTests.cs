/*
 * Checks the terrain generator over many frames: one piece a second along a deterministic cyclic
 * chain, the observed state from a hidden model, and the stop at 1000 pieces. The constructor
 * resets the static clock that every frame advances.
 */
using UnityEngine;
using Xunit;

public class TerrainTests {

	double[,] alternate = { { 0, 1 }, { 1, 0 } };

	public TerrainTests() {
		Time.time = 0;
	}

	static TerrainDescriptScript desc(TerrainGen gen, int n) {
		return gen.inst_terrains [0] [n].GetComponent<TerrainDescriptScript> ();
	}

	[Fact]
	public void pieces_come_one_a_second_following_the_chain() {
		// The cycle 0→1→2→0 makes each next state certain and rotates the vector: [0.5,0.25,0.25]
		// becomes [0.25,0.5,0.25], as vectors[n % 3] expects.
		double[][] vectors = { new[] { 0.5, 0.25, 0.25 }, new[] { 0.25, 0.5, 0.25 }, new[] { 0.25, 0.25, 0.5 } };
		TerrainGen gen = Program.buildTerrain (vectors [0], new double[,] { { 0, 1, 0 }, { 0, 0, 1 }, { 1, 0, 0 } }, null);
		// Fifteen frames reach 3.75 s and give 3 pieces; the sixteenth reaches 4.0 s and adds the
		// fourth.
		for (int f = 0; f < 15; f++)
			Program.frame (gen);
		Assert.Equal (3, gen.inst_terrains [0].Count);
		Program.frame (gen);
		Assert.Equal (4, gen.inst_terrains [0].Count);

		int first = desc (gen, 0).actual_state;
		for (int n = 0; n < 4; n++) {
			int state = (first + n) % 3;
			Assert.Equal ("Terreno" + state + "(Clone)", gen.inst_terrains [0] [n].name);
			Assert.Equal (n, desc (gen, n).generation);
			Assert.Equal (state, desc (gen, n).actual_state);
			Assert.Equal (vectors [n % 3], desc (gen, n).prob);
			Assert.False (desc (gen, n).hidden);
		}
	}

	[Fact]
	public void a_hidden_model_gives_each_piece_its_observed_state() {
		TerrainGen gen = Program.buildTerrain (new double[] { 1, 0 }, alternate, new double[,] { { 0, 0, 1 }, { 1, 0, 0 } });
		for (int f = 0; f < 8; f++)
			Program.frame (gen);

		// Starting at {1,0} and alternating puts piece 1 in state 1, whose emission row {1,0,0}
		// forces observation 0.
		Assert.True (desc (gen, 1).hidden);
		Assert.Equal (0, desc (gen, 1).obs_state);
		Assert.Equal (1, desc (gen, 1).hidden_state);
		Assert.Equal (1, desc (gen, 1).obs_my_prob);
		Assert.Equal (new double[] { 1, 0, 0 }, desc (gen, 1).obs_probs);
	}

	[Fact]
	public void spawning_stops_at_1000_pieces_and_the_chain_with_it() {
		TerrainGen gen = Program.buildTerrain (new double[] { 1, 0 }, alternate, null);
		for (int f = 0; f < 4100; f++)
			Program.frame (gen);
		Assert.Equal (1000, gen.inst_terrains [0].Count);
		Assert.True (gen.connect.stop_terrain);

		// After the stop, a drained queue stays empty because ConnectScript.Update returns early
		// while stop_terrain is set.
		while (gen.connect.checkIfHasTerrain (0))
			gen.connect.consumeTerrain (0);
		Program.frame (gen);
		Assert.False (gen.connect.checkIfHasTerrain (0));
	}
}

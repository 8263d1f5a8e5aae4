/*
 * Checks what hovering a generated terrain piece does to the hand-built HUD. Entering tints the
 * sprite blue and fills the seven texts, leaving restores white and dashes, and a wheel notch
 * shifts the scrollbar by 0.3 per unit of delta. Each test takes the first piece of a fresh
 * two-state chain that starts in state 0.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The HUD, the clock and the scene are static, as in Unity: the tests run one at a time
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class HoverTests {

	GameObject hud = Program.buildHUD ();

	/// <summary>
	/// Time is reset because it is static and other tests advance it; four frames reach 1.0 s,
	/// enough for piece 0.
	/// </summary>
	GameObject piece(double[,] emission) {
		Time.time = 0;
		TerrainGen gen = Program.buildTerrain (new double[] { 1, 0 }, new double[,] { { 0, 1 }, { 1, 0 } }, emission);
		for (int f = 0; f < 4; f++)
			Program.frame (gen);
		return gen.inst_terrains [0] [0];
	}

	string[] texts() {
		return hud.GetComponentsInChildren<Text> ().Select (t => t.text).ToArray ();
	}

	[Theory]
	[InlineData (false, "-", "-", "-")]
	[InlineData (true, "2", "0", "1")]
	public void entering_tints_and_fills_the_hud_and_leaving_clears_it(bool hidden, string obs_state, string hidden_state, string obs_prob) {
		// Emission row {0,0,1} makes state 0 always show observation 2 with probability 1, giving
		// "2", "0", "1".
		GameObject peca = piece (hidden ? new double[,] { { 0, 0, 1 }, { 1, 0, 0 } } : null);
		SpriteRenderer sprite = peca.GetComponentsInChildren<SpriteRenderer> ().Single ();

		peca.SendMessage ("OnMouseEnter");
		Assert.Equal (Color.blue, sprite.color);
		Assert.Equal (new[] { "0", "0", "1", obs_state, hidden_state, obs_prob,
			"Vetor das probabilidades resultantes \nEstado 0: 1\nEstado 1: 0\n" }, texts ());

		peca.SendMessage ("OnMouseExit");
		Assert.Equal (Color.white, sprite.color);
		Assert.Equal (new[] { "-", "-", "-", "-", "-", "-", "" }, texts ());
	}

	[Theory]
	[InlineData (1, 0.8f)]
	[InlineData (-1, 0.2f)]
	[InlineData (0.5f, 0.5f)]
	public void a_wheel_notch_moves_the_scrollbar_by_0_3(float delta, float expected) {
		GameObject peca = piece (null);
		Scrollbar scroll = hud.GetComponentsInChildren<Scrollbar> ().Single ();
		scroll.value = 0.5f;
		Input.mouseScrollDelta = new Vector2 (0, delta);
		peca.SendMessage ("OnMouseOver");
		Assert.Equal (expected, scroll.value, 5);
	}
}

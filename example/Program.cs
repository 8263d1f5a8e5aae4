/*
 * Builds by hand the object trees the game scripts look for and drives them with SendMessage: a
 * HUD of six value texts plus a scrolling text and scrollbar, a terrain generator with one prefab
 * per chain state, and a snake with an animator and three audio sources. Main runs frames until
 * three pieces exist and hovers over each, printing the HUD. It then feeds the snake a fixed list
 * of triggers and forces the "finalizou" state. The tests reuse the builders, frame and trigger,
 * and share the static clock, wheel delta and active scene.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// The start: does the engine's part. It builds the scene the scripts expect, then sends their
/// Start, Update, mouse and trigger messages and prints what each step shows.
/// </summary>
public static class Program {

	/// <summary>
	/// HUDDataScript goes on last, so the Awake that AddComponent sends it runs after all children
	/// exist. GetComponentsInChildren returns the Texts in creation order, value0 to value5 then
	/// Content, which is the order HoverTests check.
	/// </summary>
	public static GameObject buildHUD() {
		GameObject hud = new GameObject ("HUD");
		for (int i = 0; i < 6; i++)
			child (hud, "value" + i).AddComponent<Text> ();
		GameObject scroll_view = child (hud, "Scroll View");
		child (child (scroll_view, "Viewport"), "Content").AddComponent<Text> ();
		child (scroll_view, "Scrollbar Vertical").AddComponent<Scrollbar> ();
		hud.AddComponent<HUDDataScript> ();
		return hud;
	}

	// One cell prefab per state; emission null gives plain pieces, else hidden ones
	public static TerrainGen buildTerrain(double[] start_prob, double[,] transition, double[,] emission) {
		GameObject terreno = new GameObject ("Terreno");
		ConnectScript connect = terreno.AddComponent<ConnectScript> ();
		connect.start_prob = start_prob;
		connect.transition = transition;
		connect.emission = emission;
		TerrainGen gen = terreno.AddComponent<TerrainGen> ();
		gen.connect = connect;
		// There is one prefab per entry of start_prob, named by its index, and TerrainTests expect
		// a piece in state s to be named "Terreno" + s + "(Clone)".
		gen.terrain_types = new GameObject[start_prob.Length];
		for (int i = 0; i < start_prob.Length; i++) {
			gen.terrain_types [i] = new GameObject ("Terreno" + i);
			gen.terrain_types [i].AddComponent<TerrainDescriptScript> ();
			gen.terrain_types [i].AddComponent<ColliderScript> ();
			child (gen.terrain_types [i], "sprite").AddComponent<SpriteRenderer> ();
		}
		// Start is sent only once every field is set; ConnectScript has no Start method, so only
		// TerrainGen reacts.
		terreno.SendMessage ("Start");
		return gen;
	}

	public static GameObject buildSnake() {
		GameObject cobra = new GameObject ("Cobra");
		cobra.AddComponent<Animator> ();
		AudioManagerScript audman = cobra.AddComponent<AudioManagerScript> ();
		audman.bateu_pedra = cobra.AddComponent<AudioSource> ();
		audman.bateu_mina = cobra.AddComponent<AudioSource> ();
		audman.comida = cobra.AddComponent<AudioSource> ();
		cobra.AddComponent<PlayerController> ();
		cobra.AddComponent<PlayerVerifier> ();
		cobra.SendMessage ("Start");
		return cobra;
	}

	// A quarter of a second: Update on the chain and TerrainGen, then Start on the new pieces
	public static void frame(TerrainGen gen) {
		// This is counted before Update so the loop below starts only the pieces added this frame:
		// with 2 before and 3 after, only index 2 gets Start.
		int count = gen.inst_terrains [0].Count;
		Time.time += 0.25f;
		// Components receive the message in the order they were added, so ConnectScript queues a
		// description before TerrainGen's Update runs in the same frame.
		gen.gameObject.SendMessage ("Update");
		for (int i = count; i < gen.inst_terrains [0].Count; i++)
			gen.inst_terrains [0] [i].SendMessage ("Start");
	}

	// Sends a trigger message from a new object, then one Update
	public static void trigger(GameObject cobra, string message, string name, string tag = "Untagged") {
		GameObject other = new GameObject (name);
		other.tag = tag;
		cobra.SendMessage (message, other.AddComponent<Collider2D> ());
		cobra.SendMessage ("Update");
	}

	static GameObject child(GameObject parent, string name) {
		GameObject go = new GameObject (name);
		go.transform.SetParent (parent.transform);
		return go;
	}

	static void printHUD(GameObject hud, GameObject peca) {
		Console.WriteLine ("  cor: " + peca.GetComponentsInChildren<SpriteRenderer> () [0].color);
		foreach (Text t in hud.GetComponentsInChildren<Text> ())
			Console.WriteLine ("  " + t.gameObject.name + ": " + t.text.Replace ("\n", " | "));
	}

	static void printSnake(string step, GameObject cobra) {
		Animator anim = cobra.GetComponent<Animator> ();
		AudioManagerScript audman = cobra.GetComponent<AudioManagerScript> ();
		Console.WriteLine (step + " -> " + cobra.GetComponent<PlayerVerifier> ().cur_state
			+ "; comida " + anim.GetBool ("colisao_comida") + ", pedra " + anim.GetBool ("colisao_pedra")
			+ ", mina " + anim.GetBool ("colisao_mina") + ", pertocomida " + anim.GetBool ("colisao_pertocomida")
			+ "; som pedra " + audman.bateu_pedra.isPlaying + ", mina " + audman.bateu_mina.isPlaying
			+ ", comida " + audman.comida.isPlaying + "; pontos " + cobra.GetComponent<PlayerController> ().inputData.score
			+ "; cena '" + SceneManager.GetActiveScene ().name + "'");
	}

	static void Main() {
		GameObject hud = buildHUD ();
		// With these numbers ConnectScript gives the second generation the vector
		// [0.5·0.75+0.5·0.5, 0.5·0.25+0.5·0.5] = [0.625, 0.375].
		TerrainGen gen = buildTerrain (new double[] { 0.5, 0.5 }, new double[,] { { 0.75, 0.25 }, { 0.5, 0.5 } },
			new double[,] { { 0.875, 0.125 }, { 0.25, 0.75 } });
		while (gen.inst_terrains [0].Count < 3)
			frame (gen);

		foreach (GameObject peca in gen.inst_terrains [0]) {
			Console.WriteLine ("OnMouseEnter " + peca.name + ":");
			peca.SendMessage ("OnMouseEnter");
			printHUD (hud, peca);
			Input.mouseScrollDelta = new Vector2 (0, 1);
			peca.SendMessage ("OnMouseOver");
			Console.WriteLine ("OnMouseOver, roda +1: scroll " + hud.GetComponentsInChildren<Scrollbar> () [0].value);
			Console.WriteLine ("OnMouseExit:");
			peca.SendMessage ("OnMouseExit");
			printHUD (hud, peca);
		}

		GameObject cobra = buildSnake ();
		string[] passos = { "OnTriggerEnter2D/collider", "OnTriggerExit2D/collider", "OnTriggerEnter2D/collidercorpo",
			"OnTriggerEnter2D/RewardMin/Reward", "OnTriggerEnter2D/RewardMax/Reward", "OnTriggerEnter2D/pedra média/Obstaculo" };
		foreach (string passo in passos) {
			// Appending "/Untagged" gives two-part entries the default tag; three-part entries
			// keep their own tag in p[2], and the extra p[3] is ignored.
			string[] p = (passo + "/Untagged").Split ('/');
			trigger (cobra, p [0], p [1], p [2]);
			printSnake (passo, cobra);
		}
		// SnakeTests expect this state plus one Update to load the "Menu" scene.
		cobra.GetComponent<Animator> ().Play ("finalizou");
		cobra.SendMessage ("Update");
		printSnake ("animator em finalizou", cobra);
	}
}

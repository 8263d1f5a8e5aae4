/*
 * Drives a freshly built snake through trigger events and checks PlayerVerifier's state, the
 * animator bools, the sounds, the score and the active scene. xUnit creates a new instance per
 * test, so the field initializer gives each test its own snake.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class SnakeTests {

	GameObject cobra = Program.buildSnake ();

	PlayerVerifier.STATES state { get { return cobra.GetComponent<PlayerVerifier> ().cur_state; } }

	[Fact]
	public void the_mouth_opens_near_food_and_eating_plays_its_sound() {
		Program.trigger (cobra, "OnTriggerEnter2D", "collider");
		Assert.Equal (PlayerVerifier.STATES.ABRINDO_BOCA, state);
		Assert.True (cobra.GetComponent<Animator> ().GetBool ("colisao_pertocomida"));

		Program.trigger (cobra, "OnTriggerEnter2D", "collidercorpo");
		Assert.Equal (PlayerVerifier.STATES.COMENDO, state);
		Assert.True (cobra.GetComponent<AudioManagerScript> ().comida.isPlaying);
		Assert.True (cobra.GetComponent<Animator> ().GetBool ("colisao_comida"));

		Program.trigger (cobra, "OnTriggerExit2D", "collider");
		Assert.Equal (PlayerVerifier.STATES.NORMAL, state);
		Assert.False (cobra.GetComponent<Animator> ().GetBool ("colisao_pertocomida"));
	}

	[Theory]
	[InlineData ("pedra média", true)]
	[InlineData ("mina", false)]
	public void an_obstacle_kills_for_good_and_the_death_clip_loads_the_menu(string name, bool rock) {
		// The scene is set to "Jogo" first, so a later "Menu" can only come from the death clip.
		SceneManager.LoadScene ("Jogo");
		Program.trigger (cobra, "OnTriggerEnter2D", name, "Obstaculo");
		PlayerVerifier.STATES dying = rock ? PlayerVerifier.STATES.MORRENDO_PEDRA : PlayerVerifier.STATES.MORRENDO_MINA;
		AudioManagerScript audman = cobra.GetComponent<AudioManagerScript> ();
		Assert.Equal (dying, state);
		Assert.Equal (rock, audman.bateu_pedra.isPlaying);
		Assert.Equal (!rock, audman.bateu_mina.isPlaying);
		Assert.True (cobra.GetComponent<Animator> ().GetBool (rock ? "colisao_pedra" : "colisao_mina"));

		// Food triggers after death must neither leave the dying state nor change the scene.
		Program.trigger (cobra, "OnTriggerEnter2D", "collider");
		Program.trigger (cobra, "OnTriggerExit2D", "collider");
		Assert.Equal (dying, state);
		Assert.Equal ("Jogo", SceneManager.GetActiveScene ().name);

		// Animator.Play records the state at once, so this single Update sees "finalizou".
		cobra.GetComponent<Animator> ().Play ("finalizou");
		cobra.SendMessage ("Update");
		Assert.Equal ("Menu", SceneManager.GetActiveScene ().name);
	}

	[Fact]
	public void an_obstacle_of_no_known_kind_does_nothing() {
		// Name and tag must both match: an unknown name tagged Obstaculo and a known name left
		// untagged are both ignored.
		Program.trigger (cobra, "OnTriggerEnter2D", "arvore", "Obstaculo");
		Program.trigger (cobra, "OnTriggerEnter2D", "mina");
		Assert.Equal (PlayerVerifier.STATES.NORMAL, state);
	}

	[Fact]
	public void rewards_score_20_and_40_and_other_names_nothing() {
		// The score starts at 0 on each new snake: 20, then 20+40 = 60, then unchanged.
		InputData inputData = cobra.GetComponent<PlayerController> ().inputData;
		Program.trigger (cobra, "OnTriggerEnter2D", "RewardMin", "Reward");
		Assert.Equal (20, inputData.score);
		Program.trigger (cobra, "OnTriggerEnter2D", "RewardMax", "Reward");
		Assert.Equal (60, inputData.score);
		Program.trigger (cobra, "OnTriggerEnter2D", "RewardOutro", "Reward");
		Assert.Equal (60, inputData.score);
	}
}

/*
 * Drives the player's animator and its reactions from a small state machine. Trigger events choose
 * a state through changeCurState, which ignores every change once a dying state is set. Each
 * Update copies cur_state into four animator bools: exactly one is true, or none in NORMAL. In
 * either dying state, Update loads the "Menu" scene once layer 0 reaches "finalizou".
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerVerifier : MonoBehaviour {

	Animator anim;
	AudioManagerScript audman;
	public enum STATES{
		NORMAL,
		MORRENDO_PEDRA,
		MORRENDO_MINA,
		ABRINDO_BOCA,
		COMENDO
	}

	/// <summary>
	/// Starts as NORMAL, the enum's first value, unless set otherwise on the component.
	/// </summary>
	public STATES cur_state;
	// Use this for initialization
	void Awake () {
		anim = GetComponent<Animator> ();
		audman = GetComponent<AudioManagerScript> ();
	}
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Transição dos estados
		switch(cur_state){

			case STATES.NORMAL:
			anim.SetBool("colisao_comida", false);
			anim.SetBool("colisao_pedra", false);
			anim.SetBool("colisao_mina", false);
			anim.SetBool("colisao_pertocomida", false);
				break;
			case STATES.MORRENDO_PEDRA:
			anim.SetBool("colisao_comida", false);
			anim.SetBool("colisao_pedra", true);
			anim.SetBool("colisao_mina", false);
			anim.SetBool("colisao_pertocomida", false);
				break;
			case STATES.MORRENDO_MINA:
			anim.SetBool("colisao_comida", false);
			anim.SetBool("colisao_pedra", false);
			anim.SetBool("colisao_mina", true);
			anim.SetBool("colisao_pertocomida", false);
				break;
			case STATES.ABRINDO_BOCA:
			anim.SetBool("colisao_comida", false);
			anim.SetBool("colisao_pedra", false);
			anim.SetBool("colisao_mina", false);
			anim.SetBool("colisao_pertocomida", true);
				break;
			case STATES.COMENDO:
			anim.SetBool("colisao_comida", true);
			anim.SetBool("colisao_pedra", false);
			anim.SetBool("colisao_mina", false);
			anim.SetBool("colisao_pertocomida", false);
				break;
		}

		//Tratamentos de ações
		switch (cur_state) {
		case STATES.MORRENDO_PEDRA:

				if (anim.GetCurrentAnimatorStateInfo (0).IsName ("finalizou")) {
					SceneManager.LoadScene ("Menu");
				}

			break;
		case STATES.MORRENDO_MINA:

				if (anim.GetCurrentAnimatorStateInfo (0).IsName ("finalizou")) {
					SceneManager.LoadScene ("Menu");
				}

			break;


		}
		}
	
	void OnTriggerEnter2D(Collider2D col){
		if (col.gameObject.tag == "Obstaculo") {
			// Names are matched by substring and the stone names are tested first, so a name that
			// also contains "mina" counts as stone.
			if (col.gameObject.name.Contains ("pedrea pequena") 
				|| col.gameObject.name.Contains ("pedra média")
				|| col.gameObject.name.Contains ("12")) {
				changeCurState (STATES.MORRENDO_PEDRA);
				audman.PlayBateuPedra ();
			} else if(col.gameObject.name.Contains ("mina")) {
				changeCurState (STATES.MORRENDO_MINA);
				audman.PlayBateuMina ();
			}

		}


		// These name checks run apart from the tag check. After death, changeCurState ignores the
		// new state, but PlayComida below still plays.
		if (col.gameObject.name == "collider") {
			changeCurState (STATES.ABRINDO_BOCA);
		}

		if (col.gameObject.name == "collidercorpo") {
			changeCurState (STATES.COMENDO);
			audman.PlayComida ();
		}

		Debug.Log (col.gameObject.tag);
		// The tag is matched by substring and the name exactly. Other names under a Reward tag add
		// no score.
		if (col.gameObject.tag.Contains ("Reward")) {
			if (col.gameObject.name == "RewardMin") {
				this.GetComponent<PlayerController> ().inputData.addCustomScore (20);
			} else if (col.gameObject.name == "RewardMax") {
				this.GetComponent<PlayerController> ().inputData.addCustomScore (40);
			}
		}

	}

	/// <summary>
	/// Leaving "collider" returns to NORMAL. The dying check here repeats changeCurState's own
	/// guard.
	/// </summary>
	void OnTriggerExit2D(Collider2D col){
		
		//Saiu da fonte e não está prestes a morrer
		if (col.gameObject.name == "collider" 
			&& cur_state != STATES.MORRENDO_MINA
			&& cur_state != STATES.MORRENDO_PEDRA) {
			changeCurState (STATES.NORMAL);
		}
	}

	void changeCurState(STATES new_st){
		//não pode mudar o estado se a cobra estiver morrendo
		if (cur_state != STATES.MORRENDO_MINA 
			&& cur_state != STATES.MORRENDO_PEDRA) {
			cur_state = new_st;
		}
	}
}

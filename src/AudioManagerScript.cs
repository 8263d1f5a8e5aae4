/*
 * Each method plays one of three AudioSources, which must be assigned first, as buildSnake does.
 */
using UnityEngine;

public class AudioManagerScript : MonoBehaviour {

	public AudioSource bateu_pedra;
	public AudioSource bateu_mina;
	public AudioSource comida;

	public void PlayBateuPedra(){
		bateu_pedra.Play ();
	}

	public void PlayBateuMina(){
		bateu_mina.Play ();
	}

	public void PlayComida(){
		comida.Play ();
	}
}

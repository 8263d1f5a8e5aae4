/*
 * Holds static references to the HUD's text fields and scrollbar, found among this object's
 * children in Awake, so other scripts can fill or clear the terrain readout through static calls
 * without an instance. Any static call made before Awake would meet null fields.
 */
using UnityEngine;
using UnityEngine.UI;

public class HUDDataScript : MonoBehaviour {

	static Text generation_value,
	state_value,
	prob_value,
	obs_state_value,
	hidden_state_value,
	obs_prob_value,
	probs_value;

	static Scrollbar scroll;

	// Use this for initialization
	void Awake () {

		generation_value = transform.FindChild ("value0").GetComponent<Text> ();
		state_value = transform.FindChild ("value1").GetComponent<Text> ();
		prob_value = transform.FindChild ("value2").GetComponent<Text> ();
		obs_state_value = transform.FindChild ("value3").GetComponent<Text> ();
		hidden_state_value = transform.FindChild ("value4").GetComponent<Text> ();
		obs_prob_value = transform.FindChild ("value5").GetComponent<Text> ();
		// The probability listing sits in the scroll view's content, so moveScrool's scrollbar
		// pages through it.
		probs_value = transform.FindChild("Scroll View").FindChild("Viewport").FindChild("Content").GetComponent<Text> ();
		scroll = transform.FindChild ("Scroll View").FindChild ("Scrollbar Vertical").GetComponent<Scrollbar> ();
		cleanHUDTextTerrainProp ();
	}


	public static void fillHUDTextTerrainProp(int generation, int state, double prob, double[] probs, bool hidden=false, 
		int obs_state=-1, int hidden_state=-1, double obs_prob=-1  
	){
		
		generation_value.text = string.Empty + generation;
		state_value.text = string.Empty + state;
		prob_value.text = string.Empty + prob;

		string st_probs="Vetor das probabilidades resultantes \n";
		// Writes one line per array entry, so an empty array leaves only the heading line.
		for (int i = 0; i < probs.GetLength (0); i++) {
			st_probs += "Estado " + i + ": " + probs [i] + "\n";
		}

		probs_value.text = st_probs;

		// When hidden is false, the three observation fields keep their earlier text, which is "-"
		// after a clean.
		if (hidden) {
			obs_state_value.text = string.Empty + obs_state;
			hidden_state_value.text = string.Empty + hidden_state;
			obs_prob_value.text = string.Empty + obs_prob;
		}

	}

	public static void cleanHUDTextTerrainProp(){
		generation_value.text = "-";
		state_value.text = "-";
		prob_value.text = "-";
		obs_state_value.text = "-";
		hidden_state_value.text = "-";
		obs_prob_value.text = "-";
		probs_value.text = string.Empty;
	}

	public static void moveScrool(float up){
		// Only deltas of exactly 1 or -1 move the bar, by 0.3 of its range; e.g. 0.5 scrolled up
		// becomes 0.8.
		if (up == 1) {
			scroll.value += 0.3f;
		} else if (up == -1) {
			scroll.value -= 0.3f;
		}
	}
}

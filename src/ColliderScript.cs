using UnityEngine;

public class ColliderScript : MonoBehaviour {

	TerrainDescriptScript ter_desc;
	SpriteRenderer[] sp;
	bool is_selected;
	bool can_work;

	//Area de cima da célula onde não pode fazer nada com a mouse
	public Rect top;

	// Use this for initialization
	void Start () {

		ter_desc = GetComponent<TerrainDescriptScript> ();
		// Renderers are collected once, so children added after Start are not tinted.
		sp = GetComponentsInChildren<SpriteRenderer> ();


	}
	
	// Update is called once per frame
	void Update () {

	}
		

	void OnMouseEnter(){
		foreach (SpriteRenderer sp_temp in sp) {
			sp_temp.color = Color.blue;
		}

		// Hidden cells also send observed values. Otherwise those HUD fields keep the "-" set by
		// the last exit.
		if (!ter_desc.hidden) {
			HUDDataScript.fillHUDTextTerrainProp (
				ter_desc.generation, 
				ter_desc.actual_state,
				ter_desc.my_prob,
				ter_desc.prob
			);
		} else {
			HUDDataScript.fillHUDTextTerrainProp (
				ter_desc.generation, 
				ter_desc.actual_state,
				ter_desc.my_prob,
				ter_desc.prob,
				true,
				ter_desc.obs_state,
				ter_desc.hidden_state,
				ter_desc.obs_my_prob
			);
		}
	}

	void OnMouseOver(){
		// Called every frame while hovered, passing the raw wheel delta.
		HUDDataScript.moveScrool (Input.mouseScrollDelta.y);
	}

	void OnMouseExit(){
		foreach (SpriteRenderer sp_temp in sp) {
			sp_temp.color = Color.white;
		}

		HUDDataScript.cleanHUDTextTerrainProp ();
	}

	void OnMouseDown(){
		
	}
}

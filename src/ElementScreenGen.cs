using UnityEngine;

public abstract class ElementScreenGen : MonoBehaviour {

	public ConnectScript connect;

	protected float elaps_time;
	protected float passed_time;

	// Verdadeiro quando elaps_time já passou desde passed_time
	protected bool elapsedTime() {
		return Time.time - passed_time >= elaps_time;
	}

	protected abstract void ifTimeChange();
}

/*
 * Gives the snake one InputData, whose score the reward triggers raise.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour {

	public InputData inputData = new InputData ();
}

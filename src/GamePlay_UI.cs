using UnityEngine;

/// <summary>
/// It holds only static flags, so every script reads the same values.
/// </summary>
public class GamePlay_UI : MonoBehaviour {

	public static bool isgamePause;							//tyres stop turning while the game is paused

	public static bool ismirrorbreak;						//set when a truck hurdle hits the player car
}

/*
 * Menu button handlers that step through scene indices 0 to 2 in a cycle, or quit.
 */
using UnityEngine;

public class buttons : MonoBehaviour {
	
	public static int levelN = 0;
	
	public void pressNextLevel(){
			
		levelN++;
		
		// From 2 the index wraps back to 0.
		if(levelN > 2)
		{
			levelN = 0;
		}
		
		Application.LoadLevel(levelN);
	}
	
	public void pressExit()
	{
		Application.Quit();
	}
}

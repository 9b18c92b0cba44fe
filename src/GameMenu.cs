using UnityEngine;
using UnityEngine.UI;

public class GameMenu : MonoBehaviour
{
	public void GamePlay()
	{
		// The scene is chosen from GameSettings.nightMode; any value other than 0 or 1 loads nothing.
		if(GameSettings.nightMode == 0)
		{
			 Application.LoadLevel("GamePlay-Day");
		}
		
		if(GameSettings.nightMode == 1)
		{
			 Application.LoadLevel("GamePlay-Night");
		}
	}
	
	public void MainMenu()
	{
		GameSetup.adCount = 0;
		
		// The persistent music object is destroyed so that GameSettings.Start creates a fresh one
		// in the menu.
		Destroy(GameObject.FindWithTag("BGM"));
		Application.LoadLevel("GameMenu");
	}
	
	public void OnlineHighScore()
	{
		Application.LoadLevel("OnlineHighScore");
	}
	
	public void QuitGame()
	{
		  Application.Quit();
	}
}

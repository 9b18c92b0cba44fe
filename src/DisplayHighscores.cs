/*
 * Shows the ranked high-score list. A coroutine asks the Highscores component on the same object
 * to download every 30 seconds, and each list that arrives through OnHighscoresDownloaded is
 * formatted into the text slots as rank, name, score and accuracy. The first three ranks get medal
 * suffixes, and the entry matching Highscores.youusername is shown in red. The method also sets
 * the static inTop100, which DisplayHighscores100 reads to choose its message.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class DisplayHighscores : MonoBehaviour
{
	public Text[] highscoreFields;
	public InputField notInTOP;
	
	Highscores highscoresManager;
	
	bool notInList;
	/// <summary>
	/// Reset at each download and set only when an entry matches "&lt; " plus
	/// GameSettings.username.
	/// </summary>
	public static bool inTop100;
	
	// Use this for initialization
	void Start()
	{
		for(int i = 0; i < highscoreFields.Length; i++)
		{
			highscoreFields[i].text = (i+1) + ". Loading...";
		}
		
		highscoresManager = GetComponent<Highscores>();
		StartCoroutine("RefreshHighscores");
	}
	
	public void OnHighscoresDownloaded(Highscore[] highscoreList)
	{
		notInList = false;
		inTop100 = false;
		
		for(int i = 0; i < highscoreFields.Length; i++)
		{
			highscoreFields[i].text = (i+1) + ". ";
			
			// Slots beyond the received list keep only their rank: a 10-slot array given 4 entries
			// leaves "5. " to "10. ".
			if(i < highscoreList.Length)
			{
				if(highscoreList[i].username == Highscores.youusername)
				{
					if(i == 0)
					{
						highscoreFields[i].text += "<COLOR=RED>" + highscoreList[i].username + " >: </COLOR>" + highscoreList[i].score + " - " + highscoreList[i].accuracy + " % - GOLD";
					}
					
					if(i == 1)
					{
						highscoreFields[i].text += "<COLOR=RED>" + highscoreList[i].username + " >: </COLOR>" + highscoreList[i].score + " - " + highscoreList[i].accuracy + " % - SILVER";
					}
					
					if(i == 2)
					{
						highscoreFields[i].text += "<COLOR=RED>" + highscoreList[i].username + " >: </COLOR>" + highscoreList[i].score + " - " + highscoreList[i].accuracy + " % - BRONZE";
					}
					
					if(i >= 3)
					{
						highscoreFields[i].text += "<COLOR=RED>" + highscoreList[i].username + " >: </COLOR>" + highscoreList[i].score + " - " + highscoreList[i].accuracy + " %";
					}
				}
				
				if(highscoreList[i].username != Highscores.youusername)
				{
					if(i == 0)
					{
						// For example, entry 0 named Ann with score 120 and accuracy 85 reads "1.
						// Ann: 120 - 85 % - GOLD".
						highscoreFields[i].text += highscoreList[i].username + ": " + highscoreList[i].score + " - " + highscoreList[i].accuracy + " % - GOLD";
					}
					
					if(i == 1)
					{
						highscoreFields[i].text += highscoreList[i].username + ": " + highscoreList[i].score + " - " + highscoreList[i].accuracy + " % - SILVER";
					}
					
					if(i == 2)
					{
						highscoreFields[i].text += highscoreList[i].username + ": " + highscoreList[i].score + " - " + highscoreList[i].accuracy + " % - BRONZE";
					}
					
					// Below the medal ranks other players are wrapped in white; medal ranks carry
					// no colour tag.
					if(i >= 3)
					{
						highscoreFields[i].text += "<COLOR=WHITE>" + highscoreList[i].username + ": </COLOR>" + highscoreList[i].score + " - " + highscoreList[i].accuracy + " %";
					}
				}
				
				// notInList stops later entries from repeating this after the first match.
				if(highscoreList[i].username == "< " + GameSettings.username && !notInList)
				{
					notInList = true;
					inTop100 = true;
					notInTOP.text = "";
				}
			}
		}
	}
	
	IEnumerator RefreshHighscores()
	{
		while(true)
		{
			highscoresManager.DownloadHighscores();
			yield return new WaitForSeconds(30);
		}
	}
}

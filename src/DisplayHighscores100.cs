/*
 * Shows the second page of high scores, numbered from 101 and refreshed every 30 seconds through
 * the Highscores100 component on the same object. When DisplayHighscores.inTop100 is false it also
 * updates notInTOP. Entries before the first one matching "< " plus GameSettings.username write
 * the not-listed message, and that match clears it.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class DisplayHighscores100 : MonoBehaviour
{
	public Text[] highscoreFields100;
	public InputField notInTOP;
	
	Highscores100 highscoresManager100;
	
	bool notInList;
	
	// Use this for initialization
	void Start()
	{
		for(int i = 0; i < highscoreFields100.Length; i++)
		{
			// Rank is offset by 100, so slot 0 reads "101. ".
			highscoreFields100[i].text = (100+i+ 1 ) + ". " + "Loading...";
		}
		
		highscoresManager100 = GetComponent<Highscores100>();
		StartCoroutine("RefreshHighscores100");
	}
	
	public void OnHighscoresDownloaded100(Highscore100[] highscoreList100)
	{
		notInList = false;
		
		for(int i = 0; i < highscoreFields100.Length; i++)
		{
			highscoreFields100[i].text = (100+i+ 1 ) + ". ";
			
			if(i < highscoreList100.Length)
			{
				if(highscoreList100[i].username == Highscores100.youusername)
				{
					highscoreFields100[i].text += "<COLOR=RED>" + highscoreList100[i].username + " >: </COLOR>" + highscoreList100[i].score + " - " + highscoreList100[i].accuracy + " %";
				}
				
				if(highscoreList100[i].username != Highscores100.youusername)
				{
					highscoreFields100[i].text += "<COLOR=WHITE>" + highscoreList100[i].username + ": </COLOR>" + highscoreList100[i].score + " - " + highscoreList100[i].accuracy + " %";
				}
				
				if(!DisplayHighscores.inTop100)
				{
					// After the first match notInList is true, so later entries leave the cleared
					// text alone. With no match the message stays, and an empty list changes
					// nothing.
					if(highscoreList100[i].username != "< " + GameSettings.username && !notInList)
					{
						notInTOP.text = GameSettings.username + " you're not in TOP 200 list.";
					}
					
					if(highscoreList100[i].username == "< " + GameSettings.username && !notInList)
					{
						notInList = true;
						notInTOP.text = "";
					}
				}
			}
		}
	}
	
	IEnumerator RefreshHighscores100()
	{
		while(true)
		{
			highscoresManager100.DownloadHighscores100();
			yield return new WaitForSeconds(30);
		}
	}
}

/*
 * Uploads a name, score and accuracy to the dreamlo leaderboard service and downloads the top rows
 * for the DisplayHighscores on the same object. The static AddNewHighscore goes through the
 * instance stored by the latest Awake, so a Highscores must have woken in the loaded scene before
 * it is called. A successful upload leads to a download only while OnlineHighScore is loaded. The
 * download parses the rows into highscoresList and passes them to the display, and any error is
 * only printed.
 */
using UnityEngine;
using System.Collections;

public class Highscores : MonoBehaviour {
	
	const string privateCode = "YOUR_DREAMLO_PRIVATE_CODE";
	const string publicCode = "YOUR_DREAMLO_PUBLIC_CODE";
	const string webURL = "http://dreamlo.com/lb/";
	DisplayHighscores highscoreDisplay;
	public Highscore[] highscoresList;
	static Highscores instance;
	string[] entryInfoUN;
	string username;
	public static string youusername;
	
	void Awake()
	{
		
		highscoreDisplay = GetComponent<DisplayHighscores>();
		instance = this;

	}
	
	/// <summary>
	/// Relies on the static instance set in Awake; GameSetup calls it at the end of every run.
	/// </summary>
	public static void AddNewHighscore(string username, int score, int accuracy)
	{
		instance.StartCoroutine(instance.UploadNewHighscore(username, score, accuracy));
	}
	
	IEnumerator UploadNewHighscore(string username, int score, int accuracy)
	{
		// EscapeURL turns a space into '+', which FormatHighscores turns back into a space.
		WWW www = new WWW(webURL + privateCode + "/add/" + WWW.EscapeURL(username) + "/" + score + "/" + accuracy);
		yield return www;
		
		if (string.IsNullOrEmpty(www.error))
		{
			print ("Upload Successful");
			// In any other scene the upload is not followed by a download.
			if(Application.loadedLevelName == "OnlineHighScore"){
				DownloadHighscores();
			}
		}
		else {
			print ("Error uploading: " + www.error);
		}
	}
	
	public void DownloadHighscores()
	{
		StartCoroutine("DownloadHighscoresFromDatabase");
	}
	
	IEnumerator DownloadHighscoresFromDatabase()
	{

		// The top 100 rows; Highscores100 downloads the next 100.
		WWW www = new WWW(webURL + publicCode + "/pipe/0/100");
		yield return www;
		
		if (string.IsNullOrEmpty(www.error))
		{
			FormatHighscores(www.text);
			highscoreDisplay.OnHighscoresDownloaded(highscoresList);

		}
		else {
			print ("Error Downloading: " + www.error);


		}
	}
	void FormatHighscores(string textStream)
	{

				string[] entries = textStream.Split(new char[] {'\n'}, System.StringSplitOptions.RemoveEmptyEntries);
				highscoresList = new Highscore[entries.Length];
		
				// Each row is split on '|': field 0 is the name, cut at its first '=', then the
				// score, then the accuracy times 100. For example, "A+B=1|1200|8750" gives "A B",
				// 1200 and 87.5.
				for(int i = 0; i < entries.Length; i ++){
					string[] entryInfo = entries[i].Split(new char[] {'|'});
					string each = entryInfo[0];
					// The current player's row is marked "< " and its name kept in youusername.
					if(each == GameSettings.uniqueUsernameR){
						each = "< "+each;
						entryInfoUN = each.Split(new char[] {'='});
						username = entryInfoUN[0];
						youusername = username.Replace('+', ' ');
					}
					entryInfoUN = each.Split(new char[] {'='});
					username = entryInfoUN[0];
					username = username.Replace('+', ' ');
					int score = int.Parse(entryInfo[1]);
					float accuracy = float.Parse(entryInfo[2]);
					highscoresList[i] = new Highscore(username, score, accuracy/100);
				}
		
	}
}

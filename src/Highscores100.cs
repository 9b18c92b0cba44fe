/*
 * Uploads a player's score to a leaderboard web service and downloads the list back, parsing it
 * into Highscore100 entries for DisplayHighscores100. AddNewHighscore goes through the static
 * instance set in Awake, so Awake must have run first. A successful upload starts a download only
 * in the OnlineHighScore scene. Parsing also records the local player's marked name in
 * youusername.
 */
using UnityEngine;
using System.Collections;

public struct Highscore{

	public string username;
	public int score;
	public float accuracy;

public Highscore(string _username, int _score, float _accuracy){

		username = _username;
		score = _score;
		accuracy = _accuracy;
	}
}

public class Highscores100 : MonoBehaviour {
	
	const string privateCode = "YOUR_DREAMLO_PRIVATE_CODE";
	const string publicCode = "YOUR_DREAMLO_PUBLIC_CODE";
	const string webURL = "http://dreamlo.com/lb/";
	DisplayHighscores100 highscoreDisplay100;
	public Highscore100[] highscoresList100;
	/// <summary>
	/// Set in Awake; if several exist, the last one to wake serves the static calls.
	/// </summary>
	static Highscores100 instance;
	string[] entryInfoUN;
	string username;
	/// <summary>
	/// Set during parsing when an entry matches GameSettings.uniqueUsernameR; it keeps its old
	/// value if no entry matches.
	/// </summary>
	public static string youusername;
	
	void Awake()
	{
		
		highscoreDisplay100 = GetComponent<DisplayHighscores100>();
		instance = this;

	}
	
	public static void AddNewHighscore(string username, int score, int accuracy)
	{
		instance.StartCoroutine(instance.UploadNewHighscore100(username, score, accuracy));
	}
	
	IEnumerator UploadNewHighscore100(string username, int score, int accuracy)
	{
		// The username is URL-escaped; score and accuracy go into the path as plain integers.
		WWW www = new WWW(webURL + privateCode + "/add/" + WWW.EscapeURL(username) + "/" + score + "/" + accuracy);
		yield return www;
		
		if (string.IsNullOrEmpty(www.error))
		{
			print ("Upload Successful");
			if(Application.loadedLevelName == "OnlineHighScore"){
				DownloadHighscores100();
			}
		}
		else {
			print ("Error uploading: " + www.error);
		}
	}
	
	public void DownloadHighscores100()
	{
		StartCoroutine("DownloadHighscoresFromDatabase100");
	}
	
	IEnumerator DownloadHighscoresFromDatabase100()
	{

		WWW www = new WWW(webURL + publicCode + "/pipe/100/100");
		yield return www;
		
		if (string.IsNullOrEmpty(www.error))
		{
			FormatHighscores100(www.text);
			// The display gets the new array only after a successful request; an error leaves the
			// previous list untouched.
			highscoreDisplay100.OnHighscoresDownloaded100(highscoresList100);

		}
		else {
			print ("Error Downloading: " + www.error);


		}
	}
	void FormatHighscores100(string textStream)
	{

				// Blank lines are dropped, so empty text gives an empty array. Each line holds
				// name, score and accuracy split on '|'; a missing field or a non-numeric value
				// throws and ends the coroutine.
				string[] entries = textStream.Split(new char[] {'\n'}, System.StringSplitOptions.RemoveEmptyEntries);
				highscoresList100 = new Highscore100[entries.Length];
		
				for(int i = 0; i < entries.Length; i ++){
					string[] entryInfo = entries[i].Split(new char[] {'|'});
					string each = entryInfo[0];
					// The whole first field is compared before the '=' split. For example, a
					// matching "bob+smith" gives youusername "< bob smith", and the listed name
					// gets the same prefix.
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
					// Accuracy is stored divided by 100, so a field of 8750 becomes 87.5.
					highscoresList100[i] = new Highscore100(username, score, accuracy/100);
				}
		
	}
}

public struct Highscore100{
	
	public string username;
	public int score;
	public float accuracy;
	
	public Highscore100(string _username, int _score, float _accuracy){
		
		username = _username;
		score = _score;
		accuracy = _accuracy;
	}
}

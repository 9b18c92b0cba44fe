/*
 * Holds settings shared through statics: nightMode, which the ad, menu and score scripts read, and
 * the player's name forms. Start creates one persistent background-music object tagged BGM if none
 * exists, syncs the toggles and the name field, and makes a random ID on first run. Save joins
 * name and ID into the unique name strings.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameSettings : MonoBehaviour
{
	private static int volumeChanged;
	public static int nightMode;
	
	public Transform musicPrefab;
	private AudioSource music;
	
	public Slider slider;
	public Toggle toggleD;
	public Toggle toggleN;
	public InputField userName;
	
	public static string username = "No Name";
	private string usernameR;
	private string uniqueID = "";
	
	public static string uniqueUsername;
	public static string uniqueUsernameR;
	
	// Use this for initialization
	void Start()
	{	
		if(!GameObject.FindGameObjectWithTag("BGM"))
		{
			Transform music01GO = Instantiate(musicPrefab, transform.position, Quaternion.identity) as Transform;
			// music is assigned only here, so SetGameVolume relies on this Start having created
			// the BGM object.
			music = GameObject.FindGameObjectWithTag("BGM").GetComponent<AudioSource>();
			music01GO.name = musicPrefab.name;
			
			DontDestroyOnLoad(music01GO);
			
			// volumeChanged is set only by SetGameVolume and is static, so the saved volume is restored only
			// after a volume change during this run.
			if(volumeChanged == 1)
			{
				music.volume = PlayerPrefs.GetFloat("CurVol");
				
				slider.value = music.volume;
			}
		}
		
		if(nightMode == 0)
		{
			toggleD.isOn = true;
		}
		
		if(nightMode == 1)
		{
			toggleN.isOn = true;
		}
		
		userName.text = PlayerPrefs.GetString("PlayerName", "");
		username = userName.text;
		
		uniqueID = PlayerPrefs.GetString("UID", "");
		
		if(uniqueID == "")
		{
			// This runs only when no ID is stored. The name was already read above, so it stays in
			// the field for this run even though its saved copy is cleared.
			PlayerPrefs.DeleteAll();
			
			string characters = "01253456789abcdefghijklmnopqrstuvwxyz";
			
			// Integer Random.Range(6, 9) gives 6 to 8 and is drawn again at each check, so the ID
			// gets 6 to 8 characters.
			for(int i = 0; i < Random.Range(6, 9); i++)
			{
				uniqueID += characters[Random.Range(0, characters.Length)];
			}
			
			PlayerPrefs.SetString("UID", uniqueID);
			PlayerPrefs.Save();
		}
	}
	
	public void SetGameVolume(float newVolume)
	{
		music.volume = newVolume;
		
		PlayerPrefs.SetFloat("CurVol", music.volume);
		
		volumeChanged = 1;
	}
	
	public void setToggle(int ison)
	{
		if(ison == 1 )
		{
			nightMode = 0;
		}
		
		if(ison == 2)
		{
			nightMode = 1;
		}
	}
	
	public void Save()
	{
		username = userName.text;
		
		if(username == "")
		{
			username = "No Name";
		}
		
		// For example, name "Ann Lee" with ID "k3x9p2" gives uniqueUsername "Ann Lee=k3x9p2" and
		// uniqueUsernameR "Ann+Lee=k3x9p2".
		usernameR = username.Replace(' ', '+');
		
		uniqueUsername = username + "=" + uniqueID;
		uniqueUsernameR = usernameR + "=" + uniqueID;
		
		PlayerPrefs.SetString("PlayerName", username);
		PlayerPrefs.Save();
	}
}

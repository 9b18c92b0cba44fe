/*
 * Runs one play session of a shooting game that spawns frog prefabs in timed waves. Start resets
 * the shared static counters, may pause the game behind a rewarded-video prompt, and launches the
 * Show coroutine, which plays ten levels of ten waves and then a boss stage. Show calls ShowFrog14
 * or ShowFrog510 to choose each spawn point; they write the rr11/rr12 fields, which Show reads
 * straight after the call. OnGUI draws the HUD, the prompts, the level summaries and the end
 * screens, choosing among them from int flags and static fields that Show and other scripts set.
 * Fire, Accur and Reload keep the magazine count and the shot total that feeds the accuracy
 * figure.
 */
using UnityEngine;
using System.Collections;

public class GameSetup : MonoBehaviour
{
    /// <summary>
    /// levelComplete, gameOver, congratulations, theEnd and showFrogHealth are 0/1 flags: Show sets
    /// them and OnGUI reads them to pick which panel to draw.
    /// </summary>
    private int levelComplete;
    /// <summary>
    /// Counts Start calls while the static survives; Start pauses the game only while it is still
    /// 0.
    /// </summary>
    public static  int adCount;
    private int showFrogHealth;
    private int gameOver;
    private int congratulations;
    private int theEnd;
    
    /// <summary>
    /// Ratio of the real screen to the 1280x720 layout, so every Rect in OnGUI is written in
    /// 1280x720 units; on 1920x1080 both are 1.5.
    /// </summary>
    private float rx;
    private float ry;
    private float native_width = 1280f;
    private float native_height = 720f;

    [SerializeField] private GameObject End;
    [SerializeField] private GameObject Reset;
    public GameObject frog01Prefab;
    public GameObject frog02Prefab;
    public GameObject frog01EndPrefab;
    public GameObject frog02EndPrefab;
    private GameObject Frog01;
    private GameObject Frog02;
    private GameObject Frog01End;
    private GameObject Frog02End;
    public GameObject Crosshair;
    public GameObject BonusPrefab;
    private GameObject Bonus;
    
    /// <summary>
    /// Spawn position filled by the ShowFrog helpers or the boss stage and read right after;
    /// rr21/rr22 are used only by the night-mode boss stage.
    /// </summary>
    private float rr11;
    private float rr12;
    private float rr21;
    private float rr22;
    /// <summary>
    /// Seconds a wave stays on screen before leftover frogs end the run; Start resets it to 3.5, or
    /// to 4.5 after a watched reward video.
    /// </summary>
    public static float waveTime = 3.5f;
    /// <summary>
    /// Wave index within a level; the ShowFrog helpers read b, the frog index, to know which slot
    /// of z to fill.
    /// </summary>
    private int a;
    /// <summary>
    /// Boss health, shown once showFrogHealth is 1; the boss stage counts the game as won when it
    /// is at or below 0.
    /// </summary>
    public static int health = 10;
    private int b;
    private int levelsCleared;
    /// <summary>
    /// Once 1, both branches of Fire stop reacting, so no shots or empty clicks register after the
    /// run ends.
    /// </summary>
    public static int runOver;
    /// <summary>
    /// Rounds left in the magazine, 10 after Reload and counted down by Accur to 0.
    /// </summary>
    public static int reload = 10;

    /// <summary>
    /// After a run or level, ac holds the accuracy percentage times 100 as a whole number, and
    /// OnGUI divides it by 100 to show two decimals.
    /// </summary>
    private float ac;
    private int accuracy;
    private float ls1;
    private float ls2;

    /// <summary>
    /// q shrinks the horizontal spawn limits on screens narrower than 16:9; see Start for numbers.
    /// </summary>
    private float rxy;
    private float r;
    private float q;

    /// <summary>
    /// rewvid becomes true once the video prompt is answered or a reward is already pending; start
    /// is true while the prompt is up and after the tap, which hides the tap panel.
    /// </summary>
    private bool rewvid;
    private bool start;
    public static bool reward;
    /// <summary>
    /// Static, so it keeps its value across scene reloads; once true it stops later Starts from
    /// pausing.
    /// </summary>
    private static bool firstTime;
    public static bool info;
    public static int highscore;
    private int highscoreOld;
    public static int fire;
    /// <summary>
    /// bulets is the total shots this run, used for accuracy; buletcount is the shots since the
    /// last Reload.
    /// </summary>
    public static int bulets;
    public static int buletcount;
    /// <summary>
    /// Starts at 1 and is set to 0 only by the zero-shot guard in Show, which is how that guard
    /// knows to restore bulets afterwards.
    /// </summary>
    private int buletsOld=1;

    public AudioSource empty;
    public AudioSource gunfire;
    public AudioSource evilLaugh;
    public AudioSource killBonus;

    public GUISkin theSkinDay;
    public GUISkin theSkinNight;

    /// <summary>
    /// Zone index for each frog of the current wave, reallocated per wave with length c.
    /// </summary>
    private int[] z;
    /// <summary>
    /// Dash-delimited list of zones already taken this wave, such as "-2-4-"; the dashes keep "-1-"
    /// from matching inside "-10-".
    /// </summary>
    private string usedNumbers="-";
    /// <summary>
    /// 0 means a bonus may be rolled, 1 means spawn one this wave, 2 means one has been spawned
    /// this level.
    /// </summary>
    private int bonus;
    /// <summary>
    /// Set true elsewhere; Update clears it after bonusTimer runs down from 2.5 seconds.
    /// </summary>
    public static bool bonusTime;
    private float bonusTimer = 2.5f;
    private bool killBonusPlayed;

    void Start()
    {
        // These are statics that keep their values across scene reloads, so each session must zero
        // them before Show starts.
        KillFrog.score = 0;
        fire = 0;
        bulets = 0;
        buletcount = 0;
        reload = 10;
        health = 10;
        waveTime = 3.5f;
        ac = 0f;
        runOver = 0;
        showFrogHealth = 0;
        info = false;
        bonus = 0;
        bonusTimer = 2.5f;
        killBonusPlayed = false;
        
        End.SetActive(false);
        Reset.SetActive(false);

        // A watched video gives one extra second per wave (4.5 instead of 3.5) and skips the video
        // prompt, because rewvid is already true.
        if (AdsScript01.rewardedVideoWatched == "yes")
        {
            reward = true;
            rewvid = true;
            start = false;
            waveTime = 4.5f;
        }

        // Passing the current highscore as the default keeps it when no value has been saved yet.
        highscore = PlayerPrefs.GetInt("HighScore", highscore);
        // Snapshot taken before play, so the end screens can tell whether this run beat the stored
        // score.
        highscoreOld = highscore;

        rx = Screen.width / native_width;
        ry = Screen.height / native_height;

        // Example: 1280x720 gives rxy 1.778, r 0 and q 1; 1024x768 gives rxy 1.333, r 0.444 and q
        // 0.778, so the 832 limit becomes about 647.
        rxy = (float)Screen.width / Screen.height;
        r = 16 / 9f - rxy;
        q = 1 - r / 2f;

        if (adCount == 0)
        {
            firstTime = false;
        }
        
        // Freezing time halts Show's WaitForSeconds calls, so no waves spawn until the OnGUI
        // prompt or tap sets timeScale back to 1.
        if (firstTime == false)
        {
            Time.timeScale = 0f;
            firstTime = true;
        }
        adCount += 1;

        StartCoroutine(Show());
    }

    void Update()
    {
        // Counts the bonus display down; once it passes 0 the flag clears and the timer is rearmed
        // at 2.5 for the next bonus.
        if (bonusTime && bonusTimer >= -0.5f)
        {
            bonusTimer -= Time.deltaTime;
            if (bonusTimer <= 0f)
            {
                bonusTime = false;
                bonusTimer = 2.5f;
            }
        }

        // killBonusPlayed is cleared by Show at the start of each level, so the sound plays at
        // most once per level.
        if(bonusTime && !killBonusPlayed)
        {
            killBonusPlayed = true;
            killBonus.Play();
        }
    }

    void OnGUI()
    {
        // Scales the whole GUI from the 1280x720 layout to the real screen by rx and ry.
        GUI.matrix = Matrix4x4.TRS (new Vector3(0, 0, 0), Quaternion.identity, new Vector3(rx, ry, 1));

        if (GameSettings.nightMode == 0) { GUI.skin = theSkinDay; }
        if (GameSettings.nightMode == 1) { GUI.skin = theSkinNight; }

        if (!info)
        {
            // The count turns red at 3 rounds or fewer.
            if (reload > 3) { GUI.Label(new Rect(10, 1, 250, 50), "BULETS: " + reload); }
            if (reload <= 3) { GUI.Label(new Rect(10, 1, 250, 50), "<COLOR=RED>BULETS: " + reload + "</COLOR>"); }
            GUI.Label(new Rect(880, 1, 450, 50), "HIGH SCORE: " + highscore);
            GUI.Label(new Rect(1000, 50, 300, 50), "SCORE: " + KillFrog.score);
        }

        // waveTime == 3.5f is true only when Start found no reward flag, so the video offer is shown
        // only to players who have not just earned the bonus; waveTime = 4.5f in Start hides it.
        if (!rewvid && Time.timeScale == 0f && waveTime == 3.5f)
        {
            // Holding start true here keeps the tap-to-start panel hidden while this prompt is
            // shown.
            start = true;  
            GUI.Box(new Rect(340, 220, 600, 300), string.Empty);
            GUI.Label(new Rect(340, 230, 600, 150), "<SIZE=65>WATCH REWARDED\nVIDEO?</SIZE>");
            GUI.Label(new Rect(340, 325, 600, 150), "<COLOR=WHITE><SIZE=34>(INTERNET CONNECTION REQUIRED)</SIZE></COLOR>");
            // Either answer sets rewvid, which removes this prompt and, with start false, brings
            // up the tap-to-start panel on the next GUI pass.
            if (GUI.Button(new Rect(440, 425, 175, 100), "<COLOR=RED><SIZE=83>YES</SIZE></COLOR>"))
            {
                StartApp.StartAppWrapper.showAd();
                StartApp.StartAppWrapper.loadAd(StartApp.StartAppWrapper.AdMode.FULLPAGE);
                rewvid = true;
                start = false; 
            }
            if (GUI.Button(new Rect(660, 425, 175, 100), "<COLOR=BLUE><SIZE=83>NO</SIZE></COLOR>"))
            {
                StartApp.StartAppWrapper.loadAd(StartApp.StartAppWrapper.AdMode.FULLPAGE);
                rewvid = true;
                start = false;
            }
        }

        // Shown while the game is paused after the prompt was answered, or straight away when a
        // reward was already pending.
        if (!start && Time.timeScale == 0f && rewvid)
        {
            GUI.Box(new Rect(365, 310, 550, 120), string.Empty);
            GUI.Label(new Rect(365, 320, 550, 100), "<SIZE=83>TAP TO START!</SIZE>");
            // An invisible button covering the whole 1280x720 layout, so a tap anywhere starts
            // play.
            if (GUI.Button(new Rect(0, 0, native_width, native_height), string.Empty))
            {
                start = true;
                reward = false;
                AdsScript01.rewardedVideoWatched = string.Empty;
                // Saving the cleared value keeps the same reward from applying again on the next
                // load.
                PlayerPrefs.SetString("bool", AdsScript01.rewardedVideoWatched);
                PlayerPrefs.Save();
                // Unpausing lets Show's first WaitForSeconds run out and the waves begin.
                Time.timeScale = 1f;
            }
        }

        if (reward) { GUI.Label(new Rect(440, 125, 400, 80), "<COLOR=WHITE><SIZE=65>+1 SECOND</SIZE></COLOR>"); }
        if (bonusTime) { GUI.Label(new Rect(440, 50, 400, 80), "<SIZE=65>+0.5 SECOND</SIZE>"); }
        if (showFrogHealth == 1) { GUI.Label(new Rect(960, 100, 350, 50), "<COLOR=BLACK>FROG HEALTH: " + health + "</COLOR>"); }

        if (levelComplete == 1)
        {
            GUI.Box(new Rect(340, 170, 600, 300), string.Empty);
            GUI.Label(new Rect(340, 185, 600, 100), "<SIZE=60>LEVEL  " + levelsCleared + "  COMPLETE</SIZE>");
            GUI.Label(new Rect(390, 285, 500, 50), "<COLOR=WHITE>BULETS FIRED: " + bulets + "</COLOR>");
            GUI.Label(new Rect(390, 335, 500, 50), "SCORE: " + KillFrog.score);
            // Example: score 7 from 9 shots gives ac 77.78, accuracy 7777, shown as 77.77 %.
            GUI.Label(new Rect(390, 385, 500, 50), "<COLOR=WHITE>ACCURACY: " + (ac / 100f) + " %</COLOR>");
        }

        if (gameOver == 1)
        {
            GUI.Box(new Rect(340, 120, 600, 400), string.Empty); 
            GUI.Label(new Rect(390, 150, 500, 100), "<SIZE=83>GAME OVER</SIZE>");
            GUI.Label(new Rect(390, 265, 500, 50), "<COLOR=WHITE>BULETS FIRED: " + bulets + "</COLOR>");
            GUI.Label(new Rect(390, 315, 500, 50), "SCORE: " + KillFrog.score);
            GUI.Label(new Rect(390, 365, 500, 50), "<COLOR=WHITE>ACCURACY: " + (ac / 100f) + " %</COLOR>");
            
            // Comparing with the snapshot from Start, not the live highscore, decides whether the
            // NEW label is shown.
            if (KillFrog.score <= highscoreOld)
            {
	            GUI.Label(new Rect(390, 430, 500, 60), "<SIZE=55>HIGH SCORE: " + highscore + "</SIZE>");
            }
            if (KillFrog.score > highscoreOld)
            {
                GUI.Label(new Rect(365, 430, 550, 60), "<COLOR=RED><SIZE=55>NEW HIGH SCORE: " + highscore + "</SIZE></COLOR>");
            }
        }

        if (congratulations == 1)
        {
            GUI.Box(new Rect(240, 140, 800, 400), string.Empty);
            GUI.Label(new Rect(290, 185, 700, 100), "<SIZE=83>CONGRATULATIONS!</SIZE>");
            GUI.Label(new Rect(340, 320, 600, 100), "<SIZE=83>YOU FINISHED</SIZE>");
            GUI.Label(new Rect(340, 405, 600, 100), "<SIZE=83>THE GAME!</SIZE>");
        }

        if (theEnd == 1)
        {
            GUI.Box(new Rect(340, 145, 600, 375), string.Empty);
            GUI.Label(new Rect(390, 175, 500, 50), "<COLOR=WHITE>BULETS FIRED: " + bulets + "</COLOR>");
            GUI.Label(new Rect(390, 225, 500, 50), "SCORE: " + KillFrog.score);
            GUI.Label(new Rect(390, 275, 500, 50), "<COLOR=WHITE>ACCURACY: " + (ac / 100f) + " %</COLOR>");
            if (KillFrog.score <= highscoreOld)
            {
                GUI.Label(new Rect(390, 335, 500, 60), "<SIZE=55>HIGH SCORE: " + highscore + "</SIZE>");
            }
            if (KillFrog.score > highscoreOld)
            {
                GUI.Label(new Rect(365, 335, 550, 60), "<COLOR=RED><SIZE=55>NEW HIGH SCORE: " + highscore + "</SIZE></COLOR>");
            }
            GUI.Label(new Rect(390, 395, 500, 125), "<COLOR=PURPLE><SIZE=100>THE END</SIZE></COLOR>");
        }
    }

    IEnumerator Show()
    {
        // c is the level number and also the number of frogs per wave, 1 to 10.
        int c = 1;
        while (c < 11)
        {
            bonus = 0;
            killBonusPlayed = false;

            // a is increased at the bottom of the body, so the game-over branch can set it to 10
            // and reach 11, which skips the level-complete block below.
            for (a = 0; a < 10; )
            {
                z = new int[c];
                usedNumbers = "-";

                // Bonuses are rolled only on levels 1, 2, 3, 5 and 7; forcing 1 when a is 0 puts a
                // bonus in the first wave of each of those levels. The bonus takes one more zone,
                // so c + 1 must fit the helper's zone count: at c = 4, a fifth pick among four
                // zones could never succeed.
                if (c >= 1 && c <= 3 || c == 5 || c == 7)
                {
                    if (a >= 0 && a < 9 && bonus == 0)
                    {
                        bonus = UnityEngine.Random.Range(0, 2);
                        if (a == 0) { bonus = 1; }
                    }
                }

                yield return new WaitForSeconds(1f);

                // The helper must run before the Instantiate, because it sets rr11/rr12 and uses b
                // to fill z.
                for (b = 0; b < c; b++)
                {
                    if (GameSettings.nightMode == 0)
                    {
                        if (c <= 4) { ShowFrog14(); }
                        if (c >= 5) { ShowFrog510(); }

                        // Frogs higher on screen are drawn smaller: rr12 = 315 gives ls1 0.5, 0
                        // gives 1 and -315 gives 1.5, so the scale runs from 15 to 45.
                        if (rr12 >= 0) { ls1 = 1 - ((rr12 / 315) / 2f); }
                        if (rr12 < 0) { ls1 = 1 + ((rr12 / -315) / 2f); }
                        Frog01 = Instantiate(frog01Prefab, new Vector3(rr11, rr12, 1f), Quaternion.identity) as GameObject; Frog01.transform.localScale = new Vector3(30f * ls1, 30f * ls1, 1f);

                        // Setting 2 right away limits each wave to one bonus, and it stays 2 for
                        // the rest of the level unless the bonus survives.
                        if (bonus == 1) 
                        { 
                            bonus = 2;
                            if (c <= 4) { ShowFrog14(); }
                            if (c >= 5) { ShowFrog510(); }
                            if (rr12 >= 0) { ls1 = 1 - ((rr12 / 315) / 2f); }
                            if (rr12 < 0) { ls1 = 1 + ((rr12 / -315) / 2f); }
                            Bonus = Instantiate(BonusPrefab, new Vector3(rr11, rr12, 1f), Quaternion.identity) as GameObject; Bonus.transform.localScale = new Vector3(30f * ls1, 30f * ls1, 1f); 
                        }
                    }

                    if (GameSettings.nightMode == 1)
                    {
                        if (c <= 4) { ShowFrog14(); }
                        if (c >= 5) { ShowFrog510(); }

                        if (rr12 >= 0) { ls2 = 1 - ((rr12 / 315) / 2f); }
                        if (rr12 < 0) { ls2 = 1 + ((rr12 / -315) / 2f); }
                        Frog02 = Instantiate(frog02Prefab, new Vector3(rr11, rr12, 1f), Quaternion.identity) as GameObject; Frog02.transform.localScale = new Vector3(30f * ls2, 30f * ls2, 1f);
                        
                        if (bonus == 1) 
                        { 
                            bonus = 2;
                            if (c <= 4) { ShowFrog14(); }
                            if (c >= 5) { ShowFrog510(); }
                            if (rr12 >= 0) { ls1 = 1 - ((rr12 / 315) / 2f); }
                            if (rr12 < 0) { ls1 = 1 + ((rr12 / -315) / 2f); }
                            Bonus = Instantiate(BonusPrefab, new Vector3(rr11, rr12, 1f), Quaternion.identity) as GameObject; Bonus.transform.localScale = new Vector3(30f * ls1, 30f * ls1, 1f); 
                        }
                    }
                }

                if (c > 1) { yield return new WaitForSeconds(1.5f); }
                if (c == 1) { yield return new WaitForSeconds(2f); }

                // A bonus still present after the wait is removed; bonus goes back to 0 so a later
                // wave (a below 9) may roll again. A bonus that was shot leaves bonus at 2, so no
                // more appear that level.
                if(GameObject.FindGameObjectWithTag("Bonus")) 
                { 
                    HitInfoBonus.hitBonus = 0; 
                    bonus = 0;
                    Destroy(Bonus);
                    evilLaugh.Play();
                }

                // The total time a wave stays up is waveTime; the 1.5 or 2 seconds already waited come
                // out of it, so waveTime must stay above 1.5 to avoid a negative wait.
                yield return new WaitForSeconds(waveTime - 1.5f);

                // Any frog left after the time limit ends the run: a = 10 and c = 11 break both
                // loops, and runOver = 1 blocks further firing in Fire.
                if (GameObject.FindGameObjectWithTag("Frog"))
                {
                    a = 10;
                    c = 11;
                    runOver = 1;
                    Destroy(Crosshair);
                    audio.Play();
                    yield return new WaitForSeconds(.5f);
                    info = true;
                    
                    if (GameSettings.nightMode == 0) { RevMobB.CreateBanner(); }
                    if (GameSettings.nightMode == 1) { StartApp.StartAppWrapper.addBanner(StartApp.StartAppWrapper.BannerType.AUTOMATIC, StartApp.StartAppWrapper.BannerPosition.TOP); }
                    
                    End.SetActive(true);
                    
                    // Guards the division when no shot was fired: bulets is set to 1 for the
                    // calculation and then restored to 0 through buletsOld.
                    if (bulets == 0) { buletsOld = bulets; bulets = 1; }
                    ac = KillFrog.score * 100f / bulets;
                    // Accuracy is score per shot, capped at 100 % because the score can exceed the
                    // shots.
                    if (ac > 100f) { ac = 100f; }
                    accuracy = (int)(ac * 100f);
                    ac = accuracy;
                    if (buletsOld == 0) { bulets = buletsOld; }
                    
                    yield return new WaitForSeconds(1);
                    gameOver = 1;
                    yield return new WaitForSeconds(.5f);
                    Highscores.AddNewHighscore(GameSettings.uniqueUsername, KillFrog.score, accuracy);
                    yield return new WaitForSeconds(2.5f);
                    Reset.SetActive(true);
                }
                a += 1;
            }

            // Reached only when all ten waves were cleared; a game over leaves a at 11.
            if (a == 10)
            {
                info = true;

                if (GameSettings.nightMode == 0) { RevMobB.CreateBanner(); }
                if (GameSettings.nightMode == 1) { StartApp.StartAppWrapper.addBanner(StartApp.StartAppWrapper.BannerType.AUTOMATIC, StartApp.StartAppWrapper.BannerPosition.TOP); }
                
                levelsCleared+= 1;
                ac = KillFrog.score * 100f / bulets; 
                if (ac > 100f) { ac = 100f; } 
                accuracy = (int)(ac * 100f);
                ac = accuracy;
                levelComplete = 1;
                
                // The summary panel and banner stay up for 5 seconds before the next level starts.
                yield return new WaitForSeconds(5);
                levelComplete = 0;
                
                if (GameSettings.nightMode == 0) { RevMobB.banner.Hide(); }
                if (GameSettings.nightMode == 1) { StartApp.StartAppWrapper.removeBanner(StartApp.StartAppWrapper.BannerPosition.TOP); }
                
                info = false;
            }

            // Waves get 0.5 s more each level, except after levels 3, 6 and 9, where the change
            // nets to zero: 3.5 rises to 4.0, 4.5, 4.5, 5.0, 5.5, 5.5, 6.0, 6.5, 6.5, 7.0.
            if (levelsCleared == 3 || levelsCleared == 6 || levelsCleared == 9) { waveTime -= .5f; }
            waveTime += .5f; c += 1;
        }
        
        // levelsCleared reaches 10 only if all ten levels were cleared, so the boss stage runs only after a
        // full game.
        if (levelsCleared == 10)
        {
            // The boss stage shows one large frog ten times; health, lowered elsewhere, decides a
            // win.
            yield return new WaitForSeconds(2f);
            showFrogHealth = 1;
            yield return new WaitForSeconds(3);
            
            for (a = 0; a < 10; )
            {
                for (int b = 0; b < 1; b++)
                {
                    if (GameSettings.nightMode == 0)
                    {
                        // Integer Range excludes the upper bound, so x runs from -780 to 779 and y
                        // from -315 to 314.
                        rr11 = UnityEngine.Random.Range(-780, 780);
                        rr12 = UnityEngine.Random.Range(-315, 315);

                        // Pushes the spawn out of a small central box: x in (-50, 50) near y 0
                        // moves 50 outward, then y moves 30 outward. Example: (-20, 10) becomes
                        // (-70, 10).
                        if (rr12 < 50f && rr12 > -50f)
                        {
                            if (rr11 > -50f && rr11 < 0f) { rr11 = rr11 - 50f; }
                            if (rr11 < 50f && rr11 >= 0f) { rr11 = rr11 + 50f; }
                        }
                        if (rr11 < 50f && rr11 > -50f)
                        {
                            if (rr12 > -30f && rr12 < 0f) { rr12 = rr12 - 30f; }
                            if (rr12 < 30f && rr12 >= 0f) { rr12 = rr12 + 30f; }
                        }

                        // Same perspective rule as the waves but around 2, giving scales between
                        // 1.5 and 2.5 times the normal size.
                        if (rr12 >= 0) { ls1 = 2 - ((rr12 / 315) / 2f); }
                        if (rr12 < 0) { ls1 = 2 + ((rr12 / -315) / 2f); }

                        Frog01End = Instantiate(frog01EndPrefab, new Vector3(rr11, rr12, 1f), Quaternion.identity) as GameObject;
                        Frog01End.transform.localScale = new Vector3(30f * ls1, 30f * ls1, 1f);
                    }

                    if (GameSettings.nightMode == 1)
                    {
                        rr21 = UnityEngine.Random.Range(-780, 780);
                        rr22 = UnityEngine.Random.Range(-315, 315);

                        if (rr22 < 50f && rr22 > -50f)
                        {
                            if (rr21 > -50f && rr21 < 0f) { rr21 = rr21 - 50f; }
                            if (rr21 < 50f && rr21 >= 0f) { rr21 = rr21 + 50f; }
                        }
                        if (rr21 < 50f && rr21 > -50f)
                        {
                            if (rr22 > -30f && rr22 < 0f) { rr22 = rr22 - 30f; }
                            if (rr22 < 30f && rr22 >= 0f) { rr22 = rr22 + 30f; }
                        }

                        if (rr22 >= 0) { ls2 = 2 - ((rr22 / 315) / 2f); }
                        if (rr22 < 0) { ls2 = 2 + ((rr22 / -315) / 2f); }

                        Frog02End = Instantiate(frog02EndPrefab, new Vector3(rr21, rr22, 1f), Quaternion.identity) as GameObject;
                        Frog02End.transform.localScale = new Vector3(30f * ls2, 30f * ls2, 1f);
                    }
                }

                // Each appearance lasts a random 0.5 to 1 second.
                yield return new WaitForSeconds(UnityEngine.Random.Range(.5f, 1f));

                // The tenth appearance (a == 9) is left in place, so the check below can find it.
                if (GameSettings.nightMode == 0 && a < 9) { Destroy(Frog01End); }
                if (GameSettings.nightMode == 1 && a < 9) { Destroy(Frog02End); }
                    
                if (GameSettings.nightMode == 0 && health <= 0)
                {
                    Destroy(Frog01End);
                    info = true;
                    RevMobB.CreateBanner();
                    // Setting a to 10 before the a == 9 check keeps a win on the last appearance
                    // from also counting as a game over.
                    a = 10;
                    congratulations = 1;
                    ac = KillFrog.score * 100f / bulets; if (ac > 100f) { ac = 100f; } accuracy = (int)(ac * 100f); ac = accuracy;
                    yield return new WaitForSeconds(4f);
                    congratulations = 0;
                    theEnd = 1;
                    yield return new WaitForSeconds(.5f);
                    Highscores.AddNewHighscore(GameSettings.uniqueUsername, KillFrog.score, accuracy);
                    yield return new WaitForSeconds(2.5f);
                    Reset.SetActive(true);

                    yield return null;
                }

                if (GameSettings.nightMode == 1 && health <= 0)
                {
                    Destroy(Frog02End);
                    info = true;
                    StartApp.StartAppWrapper.addBanner(StartApp.StartAppWrapper.BannerType.AUTOMATIC, StartApp.StartAppWrapper.BannerPosition.TOP);
                    a = 10;
                    congratulations = 1;
                    ac = KillFrog.score * 100f / bulets; if (ac > 100f) { ac = 100f; } accuracy = (int)(ac * 100f); ac = accuracy;
                    yield return new WaitForSeconds(4f);
                    congratulations = 0;
                    theEnd = 1;
                    yield return new WaitForSeconds(.5f);
                    Highscores.AddNewHighscore(GameSettings.uniqueUsername, KillFrog.score, accuracy);
                    yield return new WaitForSeconds(2.5f);
                    Reset.SetActive(true);

                    yield return null;
                }
                
                // An object tagged Frog left after the last appearance ends the run as a loss,
                // with the same sequence as a failed wave.
                if (a == 9 && GameObject.FindGameObjectWithTag("Frog"))
                {
                    runOver = 1;
                    Destroy(Crosshair);
                    audio.Play();
                    yield return new WaitForSeconds(.5f);
                    info = true;
                    
                    if (GameSettings.nightMode == 0) { RevMobB.CreateBanner(); }
                    if (GameSettings.nightMode == 1) { StartApp.StartAppWrapper.addBanner(StartApp.StartAppWrapper.BannerType.AUTOMATIC, StartApp.StartAppWrapper.BannerPosition.TOP); }
                    
                    End.SetActive(true);

                    ac = KillFrog.score * 100f / bulets; if (ac > 100f) { ac = 100f; } accuracy = (int)(ac * 100f);
                    ac = accuracy;

                    yield return new WaitForSeconds(1);
                    gameOver = 1;
                    yield return new WaitForSeconds(.5f);
                    Highscores.AddNewHighscore(GameSettings.uniqueUsername, KillFrog.score, accuracy);
                    yield return new WaitForSeconds(2.5f);
                    Reset.SetActive(true);
                }
                a += 1;
            }
        }
        // Reached after any ending, so Fire stops reacting once the coroutine finishes.
        runOver = 1;
    }

    /// <summary>
    /// Picks a zone 1 to 4 not yet used this wave (one screen quadrant each) and sets rr11/rr12
    /// inside it; the x limit 832 is scaled by q.
    /// </summary>
    void ShowFrog14()
    {
        // Integer Range excludes 5, so idx is 1 to 4.
        int idx = UnityEngine.Random.Range(1, 5);
        // Draws again until the zone is free. Example: with "-2-" and idx 2 it redraws, and idx 4
        // gives "-2-4-". This ends only while the wave asks for no more than four zones.
        while (usedNumbers.Contains("-" + idx.ToString() + "-")) { idx = UnityEngine.Random.Range(1, 5); }
        usedNumbers += idx.ToString() + "-";
        
        // Relies on b from Show's loop and on z being at least b + 1 long; the bonus call reuses
        // the same b and overwrites that slot.
        z[b] = idx;
                
        if (z[b] == 1) { rr11 = UnityEngine.Random.Range(25f, 832f * q); rr12 = UnityEngine.Random.Range(25, 325); }
        if (z[b] == 2) { rr11 = UnityEngine.Random.Range(35f, 832f * q); rr12 = UnityEngine.Random.Range(-25, -325); }
        if (z[b] == 3) { rr11 = UnityEngine.Random.Range(-832f * q, -35f); rr12 = UnityEngine.Random.Range(-325, -25); }
        if (z[b] == 4) { rr11 = UnityEngine.Random.Range(-832f * q, -25f); rr12 = UnityEngine.Random.Range(25, 325); }
    }

    /// <summary>
    /// Same idea with ten zones, idx 1 to 10.
    /// </summary>
    void ShowFrog510()
    {
        int idx = UnityEngine.Random.Range(1, 11);
        while (usedNumbers.Contains("-" + idx.ToString() + "-")) { idx = UnityEngine.Random.Range(1, 11); }
        usedNumbers += idx.ToString() + "-";

        z[b] = idx;

        if (z[b] == 1)
        {
            rr11 = UnityEngine.Random.Range(25f, 832f * q);
            // temp is the y of the line y = x·325/(832q) through the origin. Each quadrant is
            // split by this line into a steep part (zones 1, 4, 5, 8) and a shallow part (2, 3, 6,
            // 7). Example with q 1 and rr11 416: temp is 162.5, so zone 1 takes y from 202.5 to
            // 325.
            float temp = (0 + rr11) * (1 / ((832f * q) / 325)); rr12 = UnityEngine.Random.Range(temp + 40, 325);
        }
        if (z[b] == 2)
        {
            rr11 = UnityEngine.Random.Range(416f * q, 832f * q);
            float temp = (0 + rr11) * (1 / ((832f * q) / 325)); rr12 = UnityEngine.Random.Range(25, temp);
        }
        if (z[b] == 3)
        {
            rr11 = UnityEngine.Random.Range(416f * q, 832f * q);
            float temp = (0 - rr11) * (1 / ((832f * q) / 325)); rr12 = UnityEngine.Random.Range(-25, temp);
        }
        if (z[b] == 4)
        {
            rr11 = UnityEngine.Random.Range(25f, 650f * q);
            float temp = (0 - rr11) * (1 / ((832f * q) / 325)); rr12 = UnityEngine.Random.Range(temp - 50, -325);
        }
        if (z[b] == 5)
        {
            rr11 = UnityEngine.Random.Range(-650f * q, -25f);
            float temp = (0 + rr11) * (1 / ((832f * q) / 325)); rr12 = UnityEngine.Random.Range(temp - 50, -325);
        }
        if (z[b] == 6)
        {
            rr11 = UnityEngine.Random.Range(-832f * q, -416f * q);
            float temp = (0 + rr11) * (1 / ((832f * q) / 325)); rr12 = UnityEngine.Random.Range(-25, temp);
        }
        if (z[b] == 7)
        {
            rr11 = UnityEngine.Random.Range(-832f * q, -416f * q);
            float temp = (0 - rr11) * (1 / ((832f * q) / 325)); rr12 = UnityEngine.Random.Range(25, temp);
        }
        if (z[b] == 8)
        {
            rr11 = UnityEngine.Random.Range(-832f * q, -25f);
            float temp = (0 - rr11) * (1 / ((832f * q) / 325)); rr12 = UnityEngine.Random.Range(temp + 40, 325);
        }
        if (z[b] == 9)
        {
            // Zones 9 and 10 sit near the top centre, with y at least 200 above the line.
            rr11 = UnityEngine.Random.Range(-208f * q, -20f);
            float temp = (0 - rr11) * (1 / ((832f * q) / 325)); rr12 = UnityEngine.Random.Range(200 + temp, 325);
        }
        if (z[b] == 10)
        {
            rr11 = UnityEngine.Random.Range(20f, 208f * q);
            float temp = (0 + rr11) * (1 / ((832f * q) / 325)); rr12 = UnityEngine.Random.Range(200 + temp, 325);
        }
    }

    /// <summary>
    /// i is passed on as fire; a shot is allowed only while rounds remain and the run is on, and
    /// only i == 1 plays a sound.
    /// </summary>
    public void Fire(int i)
    {
        if (reload > 0 && runOver < 1)
        {
            if(i == 1) { gunfire.Play(); }
            fire = i;
        }
        // With an empty magazine the shot becomes an empty click and reload is held at 0.
        if (reload <= 0 && runOver < 1)
        {
            if (i == 1) { empty.Play(); } 
            reload = 0;
        }
    }

    /// <summary>
    /// Counts a shot that used a round: reload is recomputed from buletcount, so after 3 shots it
    /// is 10 - 3 = 7, and it stops counting at 0.
    /// </summary>
    public void Accur()
    {
        if (reload > 0)
        {
            bulets += 1;
            buletcount += 1;
            reload = 10 - buletcount;
        }
    }

    /// <summary>
    /// Refills the magazine; buletcount restarts so Accur counts down from 10 again.
    /// </summary>
    public void Reload()
    {
        reload = 10;
        buletcount = 0;
    }
}

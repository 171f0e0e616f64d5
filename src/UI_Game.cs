/*
 * Runs the in-game interface of a maze stage. It picks the scene's camera and story clips, plays a
 * chain of story videos on the first block of a sequence, counts played time, unlocks score
 * achievements and sends controller input to whichever overlay canvas is open. Overlays are Unity
 * Canvas components switched by their enabled flag. LateUpdate reads those flags every frame to
 * decide what each input does, and the public command methods (pause, win, retry, hint, surrender)
 * change the flags and set Time.timeScale to 0 or 1. Progress moves through the static StageData
 * and PlayerProfile values that TempSave and Score load and save: StageData holds the stage being
 * played and PlayerProfile the furthest one reached. A win moves the temporary position forward
 * and loads the maze scene for its sequence, and block 7 of sequence 7 runs the end video instead.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;



/// <summary>
/// MonoBehaviour on an object that also carries the AudioSource used for UI clicks, which Awake
/// reads with GetComponent.
/// </summary>
public class UI_Game : MonoBehaviour
{

    /// <summary>
    /// Overlay canvases found by GameObject name in Start: L1 pause, L3 next stage, L4 out (lost),
    /// L5 story and hint panel, L6 first story clip, L7 description clip, L8 villain clip, L9 the
    /// maze HUD, L11 purchase, and C7 the end screen, which only the Maze_12x12 branch assigns.
    /// Most input checks in LateUpdate require several of these to be disabled, so a new overlay
    /// has to be added to those conditions as well.
    /// </summary>
    Canvas L1, L3, L4, L5, L6, L7, L8, L9,L10,L11, C7;

    /// <summary>
    /// Seconds of scaled game time in the current stage, static so other scripts can read it. Start
    /// resets it, and so do StopAnim_2 and StopAnim_3, so time spent watching the story clips is
    /// not counted.
    /// </summary>
    public static float PlayedTime;
    /// <summary>
    /// Whole seconds copied from PlayedTime on a win and passed to Score.SaveStar; for example 83.9
    /// seconds becomes 83.
    /// </summary>
    public static int TotalPlay;

    /// <summary>
    /// Toggle icons for the two sound buttons: Sprt1 and Sprt2 show background music on and off,
    /// Sprt4 and Sprt3 show game sound on and off.
    /// </summary>
    public Sprite Sprt1, Sprt2, Sprt3, Sprt4;

    /// <summary>
    /// Click sound, taken from this object's AudioSource in Awake and played by UI_Sound_2 at a
    /// fixed volume.
    /// </summary>
    public static AudioClip UI_Clip_2;
    public static AudioSource UI_Src_2;

    /// <summary>
    /// Scratch reference reused while looking up canvases in Start.
    /// </summary>
    GameObject GG;
    GameObject PR_GO;

    /// <summary>
    /// Set to 1 by Gameover. While it is 1, WinMove loads no scene, so the end screen stays up
    /// after the last stage.
    /// </summary>
    public static int Finished;

    /// <summary>
    /// Sound player found on the WinLoseLifeCoin object, used for the win, lose and final music.
    /// </summary>
    SmallAudio SA;

    /// <summary>
    /// Runs before Start, so the click sound and SA are ready before any command plays them.
    /// DestroyFinal is cleared on every load of this scene.
    /// </summary>
    void Awake()
    {

        UI_Src_2 = GetComponent<AudioSource>();
        UI_Clip_2 = UI_Src_2.clip;

        SA = GameObject.Find("WinLoseLifeCoin").GetComponent<SmallAudio>();

        DestroyFinal = 0;
    }

    /// <summary>
    /// Static flag that Awake clears and Gameover sets to 1; this class only writes it.
    /// </summary>
    public static int DestroyFinal;

    /// <summary>
    /// Hint tier on show, 1 to 3. ToHint resets it to 1, and the left and right inputs in
    /// LateUpdate step it within that range.
    /// </summary>
    int HintSelect;

    /// <summary>
    /// FP is the maze camera of the current scene and UP the UI camera; Start, StopAnim_3 and
    /// Gameover always switch them as a pair, one on and the other off.
    /// </summary>
    Camera FP, UP;

    /// <summary>
    /// buttonchecker is 0 while the hint countdown runs and becomes 1 once the hint panel has
    /// opened by itself; pause and X-hint input work only after that.
    /// </summary>
    int loadhint, buttonchecker;
    /// <summary>
    /// HintTimer is the countdown length in seconds and LoadHinting the part of it that has passed.
    /// </summary>
    float HintTimer, LoadHinting;


    /// <summary>
    /// Looks up every canvas and video object by name, hides them, then sets the scene's camera and
    /// story clips. Order matters here: the sliders are loaded and midsave is taken before the
    /// story branch mutes game sound, so StopAnim_3 can restore the earlier level.
    /// </summary>
    void Start()
    {
        GG = GameObject.Find("Canvas_Pause");
        L1 = GG.GetComponent<Canvas>();
        GG = GameObject.Find("Canvas_NextStage");
        L3 = GG.GetComponent<Canvas>();
        GG = GameObject.Find("Canvas_Out");
        L4 = GG.GetComponent<Canvas>();
        GG = GameObject.Find("Canvas_Story");
        L5 = GG.GetComponent<Canvas>();
        GG = GameObject.Find("Canvas_Anim");
        L6 = GG.GetComponent<Canvas>();

        // All overlays start hidden; the story branch below may turn L6 back on.
        L6.enabled = false;
        L1.enabled = false;
        L3.enabled = false;
        L4.enabled = false;
        L5.enabled = false;

        PlayedTime = 0;

        L7 = GameObject.Find("Canvas_Desc").GetComponent<Canvas>();
        L8 = GameObject.Find("Canvas_Villain").GetComponent<Canvas>();
        L7.enabled = false;
        L8.enabled = false;

        GameObject.Find("Canvas_Sure").GetComponent<Canvas>().enabled = false;


        // Video surfaces are hidden and players stopped so no clip shows until the story chain
        // starts.
        GameObject.Find("Video_1").GetComponent<MeshRenderer>().enabled = false;
        GameObject.Find("Video_2").GetComponent<MeshRenderer>().enabled = false;
        GameObject.Find("Video_3").GetComponent<MeshRenderer>().enabled = false;

        GameObject.Find("Seq_Story_1").GetComponent<VideoPlayer>().Stop();
        GameObject.Find("Seq_Story_2").GetComponent<VideoPlayer>().Stop();
        GameObject.Find("Seq_Story_3").GetComponent<VideoPlayer>().Stop();

        // Back8's text records whether Seq_Story_2 is playing: "Pause" means it plays, "Play"
        // means it is paused. checkVid2 and the B input in LateUpdate both read it.
        GameObject.Find("Back8").GetComponent<Text>().text = "Pause";
        GameObject.Find("Skip_Tuts_9").GetComponent<Button>().image.overrideSprite = Resources.Load<Sprite>("Pause");

        // Each maze scene picks its own camera and story clips. The size in the scene name grows
        // by one per sequence, from Maze_5x5 for sequence 0 to Maze_12x12 for sequence 7, the same
        // mapping WinMove uses. Seq_Story_2 gets the same intro clip in every scene.
        if (SceneManager.GetActiveScene().name == "Maze_5x5")
        {

            FP = GameObject.Find("Camera_5x5").GetComponent<Camera>();
            
            GameObject.Find("Seq_Story_1").GetComponent<VideoPlayer>().clip = Resources.Load<VideoClip>("Videos/S1");
            GameObject.Find("Seq_Story_2").GetComponent<VideoPlayer>().clip = Resources.Load<VideoClip>("Videos/Seq_Intro");
            GameObject.Find("Seq_Story_3").GetComponent<VideoPlayer>().clip = Resources.Load<VideoClip>("Videos/Villain_1");
        }

        else if (SceneManager.GetActiveScene().name == "Maze_6x6")
        {

            FP = GameObject.Find("Camera_6x6").GetComponent<Camera>();

            GameObject.Find("Seq_Story_1").GetComponent<VideoPlayer>().clip = Resources.Load<VideoClip>("Videos/S2");
            GameObject.Find("Seq_Story_2").GetComponent<VideoPlayer>().clip = Resources.Load<VideoClip>("Videos/Seq_Intro");
            GameObject.Find("Seq_Story_3").GetComponent<VideoPlayer>().clip = Resources.Load<VideoClip>("Videos/Villain_1");
        }

        else if (SceneManager.GetActiveScene().name == "Maze_7x7")
        {

            FP = GameObject.Find("Camera_7x7").GetComponent<Camera>();

            GameObject.Find("Seq_Story_1").GetComponent<VideoPlayer>().clip = Resources.Load<VideoClip>("Videos/S3");
            GameObject.Find("Seq_Story_2").GetComponent<VideoPlayer>().clip = Resources.Load<VideoClip>("Videos/Seq_Intro");
            GameObject.Find("Seq_Story_3").GetComponent<VideoPlayer>().clip = Resources.Load<VideoClip>("Videos/Villain_1");
        }

        else if (SceneManager.GetActiveScene().name == "Maze_8x8")
        {

            FP = GameObject.Find("Camera_8x8").GetComponent<Camera>();

            GameObject.Find("Seq_Story_1").GetComponent<VideoPlayer>().clip = Resources.Load<VideoClip>("Videos/S4");
            GameObject.Find("Seq_Story_2").GetComponent<VideoPlayer>().clip = Resources.Load<VideoClip>("Videos/Seq_Intro");
            GameObject.Find("Seq_Story_3").GetComponent<VideoPlayer>().clip = Resources.Load<VideoClip>("Videos/Villain_2");
        }

        else if (SceneManager.GetActiveScene().name == "Maze_9x9")
        {

            FP = GameObject.Find("Camera_9x9").GetComponent<Camera>();

            GameObject.Find("Seq_Story_1").GetComponent<VideoPlayer>().clip = Resources.Load<VideoClip>("Videos/S5");
            GameObject.Find("Seq_Story_2").GetComponent<VideoPlayer>().clip = Resources.Load<VideoClip>("Videos/Seq_Intro");
            GameObject.Find("Seq_Story_3").GetComponent<VideoPlayer>().clip = Resources.Load<VideoClip>("Videos/Villain_3");
        }

        else if (SceneManager.GetActiveScene().name == "Maze_10x10")
        {

            FP = GameObject.Find("Camera_10x10").GetComponent<Camera>();

            GameObject.Find("Seq_Story_1").GetComponent<VideoPlayer>().clip = Resources.Load<VideoClip>("Videos/S6");
            GameObject.Find("Seq_Story_2").GetComponent<VideoPlayer>().clip = Resources.Load<VideoClip>("Videos/Seq_Intro");
            GameObject.Find("Seq_Story_3").GetComponent<VideoPlayer>().clip = Resources.Load<VideoClip>("Videos/Villain_4");
        }

        else if (SceneManager.GetActiveScene().name == "Maze_11x11")
        {

            FP = GameObject.Find("Camera_11x11").GetComponent<Camera>();

            GameObject.Find("Seq_Story_1").GetComponent<VideoPlayer>().clip = Resources.Load<VideoClip>("Videos/S7");
            GameObject.Find("Seq_Story_2").GetComponent<VideoPlayer>().clip = Resources.Load<VideoClip>("Videos/Seq_Intro");
            GameObject.Find("Seq_Story_3").GetComponent<VideoPlayer>().clip = Resources.Load<VideoClip>("Videos/Villain_5");
        }

        else if (SceneManager.GetActiveScene().name == "Maze_12x12")
        {

            // The last maze also prepares the end screen: it stops and hides End_Video, loads the
            // credits clip and hides C7, whose world camera is set to the UI camera so it renders
            // through UP.
            FP = GameObject.Find("Camera_12x12").GetComponent<Camera>();

            GameObject.Find("End_Video").GetComponent<VideoPlayer>().Stop();
            GameObject.Find("Video_4").GetComponent<MeshRenderer>().enabled = false;

            GameObject.Find("Seq_Story_1").GetComponent<VideoPlayer>().clip = Resources.Load<VideoClip>("Videos/S8");
            GameObject.Find("Seq_Story_2").GetComponent<VideoPlayer>().clip = Resources.Load<VideoClip>("Videos/Seq_Intro");
            GameObject.Find("Seq_Story_3").GetComponent<VideoPlayer>().clip = Resources.Load<VideoClip>("Videos/Villain_5");

            GameObject.Find("End_Video").GetComponent<VideoPlayer>().clip = Resources.Load<VideoClip>("Videos/Credit");

            
            C7 = GameObject.Find("Canvas_End").GetComponent<Canvas>();
            C7.enabled = false;

            Camera CAM_UI = GameObject.Find("UI_Cam").GetComponent<Camera>();
            GameObject.Find("Canvas_End").GetComponent<Canvas>().worldCamera = CAM_UI;
        }

        // UI camera that renders the story clips and end screen while the maze camera is off.
        UP = GameObject.Find("UI_Cam").GetComponent<Camera>();

        // L9 is the in-maze HUD, shown unless the story chain starts below.
        L9 = GameObject.Find("Canvas_5x5").GetComponent<Canvas>();
        L9.enabled = true;
        L11 = GameObject.Find("Canvas_Buy").GetComponent<Canvas>();
        L11.enabled = false;

        // SLoad fills StageData's slider values. A slider above 0 shows the 'on' icon and exactly
        // 0 shows the 'off' icon.
        TempSave.SLoad();
        if (StageData.Slider1 > 0) GameObject.Find("BG_Music").GetComponent<Button>().image.overrideSprite = Sprt1;
        else if (StageData.Slider1 == 0) GameObject.Find("BG_Music").GetComponent<Button>().image.overrideSprite = Sprt2;
        if (StageData.Slider2 > 0) GameObject.Find("Game_Music").GetComponent<Button>().image.overrideSprite = Sprt4;
        else if (StageData.Slider2 == 0) GameObject.Find("Game_Music").GetComponent<Button>().image.overrideSprite = Sprt3;

        // The temporary position is loaded here, before BlockLoader is checked below.
        TempSave.TLoad();

        // Play view by default: maze camera on, UI camera off.
        FP.enabled = true;
        UP.enabled = false;

        // midsave keeps the game-sound level from before the story branch writes 0 into Slider2,
        // and StopAnim_3 writes it back. Moved below the branch, it would store 0 and game sound
        // would stay muted after the story.
        midsave = StageData.Slider2;
        
        // Block 0 is the first stage of a sequence, so the story chain plays: L6 and Video_1 show
        // Seq_Story_1 through the UI camera with game sound muted, and the maze HUD is hidden.
        if (StageData.BlockLoader == 0)
        {
            L6.enabled = true;
            TempSave.SSave(StageData.Graphics, StageData.Slider1, 0, StageData.Slider3);
            FP.enabled = false;
            UP.enabled = true;

            L9.enabled = false;

            GameObject.Find("Seq_Story_1").GetComponent<VideoPlayer>().Play();
            GameObject.Find("Video_1").GetComponent<MeshRenderer>().enabled = true;
            GameObject.Find("Video_2").GetComponent<MeshRenderer>().enabled = false;
            GameObject.Find("Video_3").GetComponent<MeshRenderer>().enabled = false;
        }

        // Clears any focused button so controller input starts with nothing selected.
        EventSystem.current.SetSelectedGameObject(null);

        // The hint countdown starts at 0 of 3 seconds. With buttonchecker at 0, pause and hint
        // input stay off until the panel has opened once.
        loadhint = 0; buttonchecker = 0;
        HintTimer = 3;
        LoadHinting = 0;

        // timeSpace is the minimum gap, 0.2 seconds, between accepted Y presses during the story
        // clips. timeswap is the earliest Time.time at which the next press counts.
        timeSpace = 0.2f;
        timeswap = 0;

        estim = 0.4f;
        estak = 0;

        // Achievement banner parts start hidden; LateUpdate shows them after an unlock.
        GameObject.Find("Achieve_Banner").GetComponent<Image>().enabled = false;
        GameObject.Find("Achieve_Achieve").GetComponent<Image>().enabled = false;
        GameObject.Find("Achieve_StarImg").GetComponent<Image>().enabled = false;
        GameObject.Find("Achieve_Player").GetComponent<Text>().enabled = false;
        GameObject.Find("Achieve_Star").GetComponent<Text>().enabled = false;

        // Clips are read once here, after the inspector has assigned the sources, and every
        // PlayOneShot call reuses them.
        CS1_C = CS1.clip;
        CS2_C = CS2.clip;
        CS3_C = CS3.clip;

        // Default text of the out screen.
        GameObject.Find("Descip2").GetComponent<Text>().text = "OOPS !!! TRY AGAIN";

        // When a clip ends, the chain moves on just as it does on a Y press: Seq_Story_1 goes to
        // StopAnimSelection and Seq_Story_2 to StopAnim_2. No handler is attached to Seq_Story_3
        // here, so the villain clip ends only through a call to StopAnim_3.
        GameObject.Find("Seq_Story_1").GetComponent<VideoPlayer>().loopPointReached += CheckOver1;
        GameObject.Find("Seq_Story_2").GetComponent<VideoPlayer>().loopPointReached += CheckOver2;

    }

    /// <summary>
    /// End-of-clip handler for Seq_Story_1; the VideoPlayer argument is not used.
    /// </summary>
    void CheckOver1(VideoPlayer vp)
    {
        StopAnimSelection();

    }

    /// <summary>
    /// End-of-clip handler for Seq_Story_2; the VideoPlayer argument is not used.
    /// </summary>
    void CheckOver2(VideoPlayer vp)
    {
        StopAnim_2();
    }


    /// <summary>
    /// Banner state: ach_count 0 means a banner is showing, ach_stay is how many seconds it stays,
    /// and ach_hold is the time since the last unlock. Starting ach_count at 1 keeps the banner
    /// hidden until an unlock.
    /// </summary>
    float ach_count = 1;
    float ach_stay = 6;
    float ach_hold = 0;

    /// <summary>
    /// Sound sources assigned in the inspector: CS1 plays on a win, CS2 when a hint coin is spent
    /// and CS3 on an achievement.
    /// </summary>
    public AudioSource CS1, CS2, CS3;
    AudioClip CS1_C, CS2_C, CS3_C;

    /// <summary>
    /// Runs after all Update calls each frame. It counts time, refreshes the counters, handles
    /// achievements and the banner, runs the hint countdown and then sends input to the open
    /// overlay. Each input block checks the canvas flags as they stand at that point, so a block
    /// can act on a flag that an earlier block changed in the same frame.
    /// </summary>
    void LateUpdate()
    {

        // Time.deltaTime is 0 while Time.timeScale is 0, so pause, hint and result screens add no
        // time.
        PlayedTime += Time.deltaTime;
        // Profile values are reloaded every frame so the labels below show the saved coins and
        // lives.
        Score.Player_Load();
        GameObject.Find("TimePlayed").GetComponent<Text>().text = "" + (int)PlayedTime;

        GameObject.Find("Card").GetComponent<Text>().text = "" + PlayerProfile.Cards_Data;
        GameObject.Find("Life").GetComponent<Text>().text = "" + PlayerProfile.Life_Data;

        GameObject.Find("Card_Display").GetComponent<Text>().text = "" + PlayerProfile.Cards_Data;
        GameObject.Find("Life_Display").GetComponent<Text>().text = "" + PlayerProfile.Life_Data;

        GameObject.Find("Life_Display_Out").GetComponent<Text>().text = "" + PlayerProfile.Life_Data;

        // Reloaded again before the achievement checks so they test the saved flags.
        Score.Player_Load();
        Score.Ach_Load();

        // First achievement, for any score above 0. It is a separate if, so it can fire in the
        // same frame as a score tier below; in that case the tier's text replaces the banner text
        // set here.
        if (PlayerProfile.ach1 == 0 && Score.TotalStar() > 0)
        {
            Score.Ach_Save(1, PlayerProfile.ach2, PlayerProfile.ach3, PlayerProfile.ach4, PlayerProfile.ach5, PlayerProfile.ach6, PlayerProfile.ach7, PlayerProfile.ach8, PlayerProfile.ach9, PlayerProfile.ach10);
            Debug.Log("First Achievement");
            CS3.PlayOneShot(CS3_C, StageData.Slider1 * 0.7f);
            GameObject.Find("Achieve_Achieve").GetComponent<Image>().overrideSprite = Resources.Load<Sprite>("Achieve/A1_1");
            GameObject.Find("Achieve_Player").GetComponent<Text>().text = "Bon Voyage";
            // Score padded to four digits; for example 7 becomes "Score 0007".
            GameObject.Find("Achieve_Star").GetComponent<Text>().text = "Score " + Score.TotalStar().ToString().PadLeft(4, '0');
            Steamworks.SteamUserStats.SetAchievement("ACH1");
            Steamworks.SteamUserStats.StoreStats();
            // Restarts the banner: count 0 shows it and hold 0 gives it the full ach_stay seconds.
            ach_count = 0;
            ach_hold = 0;
        }

        // Score tiers every 20 points from 20 to 160. The else-if chain handles at most one tier
        // per frame, the lowest one not yet earned. Each save writes 1 for that tier and every
        // tier below it, 0 for the tiers above, and keeps ach1 and ach10 as loaded. Example: score
        // 45 with ach2 at 1 and ach3 at 0 skips the first branch and unlocks tier 3, Amethyst.
        if (Score.TotalStar() >= 20 && PlayerProfile.ach2 == 0)
        {
            Score.Ach_Save(PlayerProfile.ach1, 1, 0, 0, 0, 0, 0, 0, 0, PlayerProfile.ach10);
            Debug.Log("Achievement 2");
            CS3.PlayOneShot(CS3_C, StageData.Slider1 * 0.7f);
            GameObject.Find("Achieve_Achieve").GetComponent<Image>().overrideSprite = Resources.Load<Sprite>("Achieve/A2_1");
            GameObject.Find("Achieve_Player").GetComponent<Text>().text = "Amber";
            GameObject.Find("Achieve_Star").GetComponent<Text>().text = "Score 0020";
            Steamworks.SteamUserStats.SetAchievement("ACH2");
            Steamworks.SteamUserStats.StoreStats();
            ach_count = 0;
            ach_hold = 0;
        }
        else if (Score.TotalStar() >= 40 && PlayerProfile.ach3 == 0)
        {
            Score.Ach_Save(PlayerProfile.ach1, 1, 1, 0, 0, 0, 0, 0, 0, PlayerProfile.ach10);
            Debug.Log("Achievement 3");
            CS3.PlayOneShot(CS3_C, StageData.Slider1 * 0.7f);
            GameObject.Find("Achieve_Achieve").GetComponent<Image>().overrideSprite = Resources.Load<Sprite>("Achieve/A3_1");
            GameObject.Find("Achieve_Player").GetComponent<Text>().text = "Amethyst";
            GameObject.Find("Achieve_Star").GetComponent<Text>().text = "Score 0040";
            Steamworks.SteamUserStats.SetAchievement("ACH3");
            Steamworks.SteamUserStats.StoreStats();
            ach_count = 0;
            ach_hold = 0;
        }
        else if (Score.TotalStar() >= 60 && PlayerProfile.ach4 == 0)
        {
            Score.Ach_Save(PlayerProfile.ach1, 1, 1, 1, 0, 0, 0, 0, 0, PlayerProfile.ach10);
            Debug.Log("Achievement 4");
            CS3.PlayOneShot(CS3_C, StageData.Slider1 * 0.7f);
            GameObject.Find("Achieve_Achieve").GetComponent<Image>().overrideSprite = Resources.Load<Sprite>("Achieve/A4_1");
            GameObject.Find("Achieve_Player").GetComponent<Text>().text = "Turquoise";
            GameObject.Find("Achieve_Star").GetComponent<Text>().text = "Score 0060";
            Steamworks.SteamUserStats.SetAchievement("ACH4");
            Steamworks.SteamUserStats.StoreStats();
            ach_count = 0;
            ach_hold = 0;
        }
        else if (Score.TotalStar() >= 80 && PlayerProfile.ach5 == 0)
        {
            Score.Ach_Save(PlayerProfile.ach1, 1, 1, 1, 1, 0, 0, 0, 0, PlayerProfile.ach10);
            Debug.Log("Achievement 5");
            CS3.PlayOneShot(CS3_C, StageData.Slider1 * 0.7f);
            GameObject.Find("Achieve_Achieve").GetComponent<Image>().overrideSprite = Resources.Load<Sprite>("Achieve/A5_1");
            GameObject.Find("Achieve_Player").GetComponent<Text>().text = "Emerald";
            GameObject.Find("Achieve_Star").GetComponent<Text>().text = "Score 0080";
            Steamworks.SteamUserStats.SetAchievement("ACH5");
            Steamworks.SteamUserStats.StoreStats();
            ach_count = 0;
            ach_hold = 0;
        }
        else if (Score.TotalStar() >= 100 && PlayerProfile.ach6 == 0)
        {
            Score.Ach_Save(PlayerProfile.ach1, 1, 1, 1, 1, 1, 0, 0, 0, PlayerProfile.ach10);
            Debug.Log("Achievement 6");
            CS3.PlayOneShot(CS3_C, StageData.Slider1 * 0.7f);
            GameObject.Find("Achieve_Achieve").GetComponent<Image>().overrideSprite = Resources.Load<Sprite>("Achieve/A6_1");
            GameObject.Find("Achieve_Player").GetComponent<Text>().text = "Ruby";
            GameObject.Find("Achieve_Star").GetComponent<Text>().text = "Score 0100";
            Steamworks.SteamUserStats.SetAchievement("ACH6");
            Steamworks.SteamUserStats.StoreStats();
            ach_count = 0;
            ach_hold = 0;
        }
        else if (Score.TotalStar() >= 120 && PlayerProfile.ach7 == 0)
        {
            Score.Ach_Save(PlayerProfile.ach1, 1, 1, 1, 1, 1, 1, 0, 0, PlayerProfile.ach10);
            Debug.Log("Achievement 7");
            CS3.PlayOneShot(CS3_C, StageData.Slider1 * 0.7f);
            GameObject.Find("Achieve_Achieve").GetComponent<Image>().overrideSprite = Resources.Load<Sprite>("Achieve/A7_1");
            GameObject.Find("Achieve_Player").GetComponent<Text>().text = "Diamond";
            GameObject.Find("Achieve_Star").GetComponent<Text>().text = "Score 0120";
            Steamworks.SteamUserStats.SetAchievement("ACH7");
            Steamworks.SteamUserStats.StoreStats();
            ach_count = 0;
            ach_hold = 0;
        }
        else if (Score.TotalStar() >= 140 && PlayerProfile.ach8 == 0)
        {
            Score.Ach_Save(PlayerProfile.ach1, 1, 1, 1, 1, 1, 1, 1, 0, PlayerProfile.ach10);
            Debug.Log("Achievement 8");
            CS3.PlayOneShot(CS3_C, StageData.Slider1 * 0.7f);
            GameObject.Find("Achieve_Achieve").GetComponent<Image>().overrideSprite = Resources.Load<Sprite>("Achieve/A8_1");
            GameObject.Find("Achieve_Player").GetComponent<Text>().text = "Sapphire";
            GameObject.Find("Achieve_Star").GetComponent<Text>().text = "Score 0140";
            Steamworks.SteamUserStats.SetAchievement("ACH8");
            Steamworks.SteamUserStats.StoreStats();
            ach_count = 0;
            ach_hold = 0;
        }
        else if (Score.TotalStar() >= 160 && PlayerProfile.ach9 == 0)
        {
            Score.Ach_Save(PlayerProfile.ach1, 1, 1, 1, 1, 1, 1, 1, 1, PlayerProfile.ach10);
            Debug.Log("Achievement 9");
            CS3.PlayOneShot(CS3_C, StageData.Slider1 * 0.7f);
            GameObject.Find("Achieve_Achieve").GetComponent<Image>().overrideSprite = Resources.Load<Sprite>("Achieve/A9_1");
            GameObject.Find("Achieve_Player").GetComponent<Text>().text = "Agate";
            GameObject.Find("Achieve_Star").GetComponent<Text>().text = "Score 0160";
            Steamworks.SteamUserStats.SetAchievement("ACH9");
            Steamworks.SteamUserStats.StoreStats();
            ach_count = 0;
            ach_hold = 0;
        }

        // ach_count stays at the 0 set by an unlock until the banner has been shown for ach_stay
        // seconds and is hidden again.
        if (ach_count == 0)
        {

            if (ach_hold <= ach_stay)
            {
                GameObject.Find("Achieve_Banner").GetComponent<Image>().enabled = true;
                GameObject.Find("Achieve_Achieve").GetComponent<Image>().enabled = true;
                GameObject.Find("Achieve_StarImg").GetComponent<Image>().enabled = true;
                GameObject.Find("Achieve_Player").GetComponent<Text>().enabled = true;
                GameObject.Find("Achieve_Star").GetComponent<Text>().enabled = true;
            }

            else
            {
                GameObject.Find("Achieve_Banner").GetComponent<Image>().enabled = false;
                GameObject.Find("Achieve_Achieve").GetComponent<Image>().enabled = false;
                GameObject.Find("Achieve_StarImg").GetComponent<Image>().enabled = false;
                GameObject.Find("Achieve_Player").GetComponent<Text>().enabled = false;
                GameObject.Find("Achieve_Star").GetComponent<Text>().enabled = false;

                ach_count = 1;
            }

        }

        // Grows every frame whether or not a banner shows; only its reset on unlock matters.
        // deltaTime is 0 while paused, so a banner raised on a paused screen stays up until play
        // resumes.
        ach_hold += Time.deltaTime;

        // A paid retry needs at least one life, and this re-checks that every frame. A retry on an
        // earlier sequence is free.
        if (PlayerProfile.Life_Data > 0 || StageData.SequenceLoader != PlayerProfile.Sequence_Data) GameObject.Find("Retry_Paid").GetComponent<Button>().interactable = true;
        else GameObject.Find("Retry_Paid").GetComponent<Button>().interactable = false;

        // Hint countdown. It runs only while the story, description, villain, hint and purchase
        // canvases are all closed, so it starts after the story chain. While it runs, the Pause
        // and Hint buttons are disabled.
        if (LoadHinting <= HintTimer && L5.enabled == false && L6.enabled == false && L7.enabled == false && L8.enabled == false && L11.enabled == false)
        {
            // For example, LoadHinting = 0.4 gives (int)2.6, which shows "2 Seconds".
            GameObject.Find("LoadHinter").GetComponent<Text>().text = "LOADING HINT IN " + (int)(HintTimer - LoadHinting) + " Seconds";
            LoadHinting = LoadHinting + Time.deltaTime;
            buttonchecker = 0;
            GameObject.Find("Pause").GetComponent<Button>().interactable = false;
            GameObject.Find("Hint").GetComponent<Button>().interactable = false;
        }

        else if (LoadHinting > HintTimer && L5.enabled == false && L6.enabled == false && L7.enabled == false && L8.enabled == false && L11.enabled == false && buttonchecker == 0)
        {
            // Runs once after the countdown passes HintTimer: the loading label and image hide,
            // the hint panel opens, and buttonchecker 1 keeps this branch from repeating and
            // enables pause and hint input.
            GameObject.Find("LoadHinter").GetComponent<Text>().enabled = false;
            GameObject.Find("HintImager").GetComponent<Image>().enabled = false;
            ToHint();
            buttonchecker = 1;
            GameObject.Find("Pause").GetComponent<Button>().interactable = true;
            GameObject.Find("Hint").GetComponent<Button>().interactable = true;
        }



        // B opens pause only during play, with no overlay open and the countdown done.
        if ((InputManager.Bpress()) && L1.enabled == false && L3.enabled == false && L4.enabled == false && L5.enabled == false && L6.enabled == false && L7.enabled == false && L8.enabled == false && L11.enabled == false && buttonchecker == 1)
        {
            UI_Sound_2(); PauseCmd();
        }


        // Pause menu inputs: A or Escape resumes, X reloads the stage without spending a life, Y
        // returns to the title, and left and right toggle background music and game sound.
        if (L1.enabled == true)
        {


            if (InputManager.Apress() || Input.GetKeyDown(KeyCode.Escape))
            {
                UI_Sound_2(); ResumeCmd();
            }
            else if (InputManager.Xpress())
            {
                UI_Sound_2(); SoftRetry();

            }
            else if (InputManager.Ypress())
            {
                UI_Sound_2(); PushMain();
            }
            else if (InputManager.NL()) { 
                UI_Sound_2();turnofmusic();
            }
            else if (InputManager.NR()) {
                UI_Sound_2(); turnofgamemusic();
            }
        }

        // X opens the hint panel whenever the pause, next-stage, out, first-clip and purchase
        // canvases are all closed. If the panel is already open, X resets it to the first hint.
        if ((InputManager.Xpress()) && L1.enabled == false && L3.enabled == false && L4.enabled == false && L6.enabled == false && L11.enabled == false && buttonchecker == 1)
        {
            UI_Sound_2(); ToHint();
        }

        // Hint panel: B closes it unless the spend confirmation is open, and Escape always closes
        // it.
        if (L5.enabled == true)
        {
            if ((InputManager.Bpress() && GameObject.Find("Canvas_Sure").GetComponent<Canvas>().enabled == false) || Input.GetKeyDown(KeyCode.Escape))
            {
                UI_Sound_2();
                GameObject.Find("Canvas_Sure").GetComponent<Canvas>().enabled = false;
                ResumeCmd();
            }
            // Left steps HintSelect down and right steps it up, clamped to 1..3. For example, from
            // 2 a left press shows tier 1 and sets 1, and a further left press stays at 1. Moving
            // to 3 opens the spend confirmation through ToHint_3 rather than showing the paid
            // hint.
            if (InputManager.NL())
            {

                if (HintSelect == 3)
                {
                    ToHint_2();
                    HintSelect -= 1;
                    UI_Sound_2();
                }
                else if (HintSelect == 2)
                {
                    ToHint_1();
                    HintSelect -= 1;
                    UI_Sound_2();
                }
                else if (HintSelect == 1)
                {
                    ToHint_1();
                    UI_Sound_2();
                }
            }
            if (InputManager.NR())
            {

                if (HintSelect == 1)
                {
                    ToHint_2();
                    HintSelect += 1;
                    UI_Sound_2();
                }
                else if (HintSelect == 2)
                {
                    ToHint_3();
                    HintSelect += 1;
                    UI_Sound_2();
                }
                else if (HintSelect == 3)
                {
                    ToHint_3();
                    UI_Sound_2();
                }
            }
        }

        // Spend confirmation: Y spends a coin only while the Spend button is enabled, which
        // ToHint_3 allows only with at least one coin. B goes back to the first hint.
        if (GameObject.Find("Canvas_Sure").GetComponent<Canvas>().enabled == true)
        {
            if (InputManager.Ypress() && GameObject.Find("Spend").GetComponent<Button>().interactable == true)
            {
                UI_Sound_2();
                EventSystem.current.SetSelectedGameObject(GameObject.Find("Hint_3"));
                AcceptHint();
            }
            else if (InputManager.Bpress())
            {
                UI_Sound_2();
                EventSystem.current.SetSelectedGameObject(GameObject.Find("Hint_1"));
                ToHint();
            }

        }

        // Next-stage screen: A moves on and Y returns to the title. X replays the stage through
        // ToRetry, which on the furthest sequence costs a life and does nothing when no lives are
        // left.
        if (L3.enabled == true)
        {
            if (InputManager.Apress())
            {
                UI_Sound_2(); WinMove();
            }
            else if (InputManager.Xpress())
            {
                UI_Sound_2(); ToRetry();
            }
            else if (InputManager.Ypress())
            {
                UI_Sound_2(); PushMain();
            }
        }

        // Out screen: X surrenders and A retries, each only while its button is enabled, so a
        // disabled button also blocks the controller.
        if (L4.enabled == true)
        {

            if (InputManager.Xpress() && GameObject.Find("Surrender_Lose").GetComponent<Button>().interactable == true)
            {
                UI_Sound_2(); ToSurrender();
            }
            else if (InputManager.Apress() && GameObject.Find("Retry_Paid").GetComponent<Button>().interactable == true)
            {
                UI_Sound_2(); ToRetry();
            }
        }

        // Story clips: Y skips to the next step of the chain, at most once per timeSpace seconds.
        // The gap is set at once, so the same press cannot also pass the next clip's block later
        // in this frame.
        if (L6.enabled == true)
        {
            if (L1.enabled == false && L3.enabled == false && L4.enabled == false && L5.enabled == false && L7.enabled == false && L11.enabled == false && L8.enabled == false)
            {
                if (InputManager.Ypress() && Time.time >= timeswap)
                {
                    UI_Sound_2(); StopAnimSelection();

                    timeswap = Time.time + timeSpace;
                }
            }
        }

        // Description clip: Y moves on to the villain clip, and B pauses or resumes it, with
        // Back8's text as the current state.
        if (L7.enabled == true)
        {
            if (L1.enabled == false && L3.enabled == false && L4.enabled == false && L5.enabled == false && L11.enabled == false && L6.enabled == false && L8.enabled == false)
            {

                // Limits the B toggle to one change per pass; it starts at 0 on every pass.
                int n = 0;

                if (InputManager.Ypress() && Time.time >= timeswap)
                {
                    UI_Sound_2(); StopAnim_2();

                    timeswap = Time.time + timeSpace;
                }

                if (InputManager.Bpress())
                {
                    UI_Sound_2();
                    string video_state = GameObject.Find("Back8").GetComponent<Text>().text;

                    if (video_state == "Pause" && n == 0)
                    {
                        PauseVideo2(0); n++;
                    }
                    else if (video_state == "Play" && n == 0)
                    {
                        PauseVideo2(1); n++;
                    }
                }

                if (estak >= estim) { estak = 0; n = 0; }
                estak += Time.time;
            }
        }

        // Villain clip: Y ends the chain and starts play through StopAnim_3.
        if (L8.enabled == true)
        {
            if (L1.enabled == false && L3.enabled == false && L4.enabled == false && L5.enabled == false && L6.enabled == false && L7.enabled == false && L11.enabled == false)
            {
                if (InputManager.Ypress() && Time.time >= timeswap)
                {
                    UI_Sound_2(); StopAnim_3();

                    timeswap = Time.time + timeSpace;
                }
            }
        }

        // End screen of the last maze. The scene check comes first, so C7, which only this scene
        // assigns, is read only there. Y quits the application.
        if (SceneManager.GetActiveScene().name == "Maze_12x12" && C7.enabled == true)
        {
            if (L6.enabled == false && L1.enabled == false && L3.enabled == false && L4.enabled == false && L5.enabled == false && L11.enabled == false)
            {
                L1.enabled = false;
                L3.enabled = false;
                L4.enabled = false;
                L5.enabled = false;
                L6.enabled = false;

                if (InputManager.Ypress())
                {
                    UI_Sound_2(); GameoverQuit();
                }
            }
        }



        // Purchase canvas: B or Escape closes it and resumes.
        if (L11.enabled == true)
        {
            if (InputManager.Bpress() || Input.GetKeyDown(KeyCode.Escape))
            {
                UI_Sound_2(); ResumeCmd();
            }
        }
    }

    /// <summary>
    /// Restores normal time before the title loads, because Time.timeScale is global and would
    /// otherwise stay 0 in the next scene.
    /// </summary>
    public void ToMainTitle()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene("Title");
        EventSystem.current.SetSelectedGameObject(null);
    }

    /// <summary>
    /// Shows the pause canvas and hides the result, hint, clip and purchase canvases, then freezes
    /// scaled time and blurs the background; ResumeCmd undoes all three.
    /// </summary>
    public void PauseCmd()
    {
        L1.enabled = true;
        L3.enabled = false;
        L4.enabled = false;
        L5.enabled = false;
        L7.enabled = false;
        L8.enabled = false;
        L11.enabled = false;
        Time.timeScale = 0;
        blurbg();
    }
    /// <summary>
    /// Hides the pause, result, hint, description, villain and purchase canvases and restores time,
    /// blur and focus. It leaves L6 and the HUD as they are.
    /// </summary>
    public void ResumeCmd()
    {
        L1.enabled = false;
        L3.enabled = false;
        L4.enabled = false;
        L5.enabled = false;
        L7.enabled = false;
        L8.enabled = false;
        L11.enabled = false;
        Time.timeScale = 1;
        unblurbg();
        EventSystem.current.SetSelectedGameObject(null);
    }

    /// <summary>
    /// Shows the out screen after a loss, saving through Score.SaveQ and reloading the profile
    /// first. On the sequence the profile has reached, a retry costs a life and surrender is
    /// offered, and with no lives the paid retry is greyed out and disabled. On an earlier sequence
    /// the retry is free and surrender is greyed out and disabled.
    /// </summary>
    public void RetryCmd()
    {
        SA.GameLostMusic();
        L1.enabled = false;
        L3.enabled = false;
        L4.enabled = true;
        L5.enabled = false;
        L7.enabled = false;
        L8.enabled = false;
        L11.enabled = false;
        blurbg();
        Time.timeScale = 0;
        Score.SaveQ(StageData.SequenceLoader, StageData.BlockLoader);
        Score.Player_Load();

        if (StageData.SequenceLoader == PlayerProfile.Sequence_Data)
        {
            if (PlayerProfile.Life_Data > 0)
            {
                GameObject.Find("Retry With Life").GetComponent<Text>().enabled = true;

                GameObject.Find("Life_Display_Out").GetComponent<Text>().enabled = true;
                GameObject.Find("Life_Image_Display_Out").GetComponent<Image>().enabled = true;
                GameObject.Find("X").GetComponent<Text>().enabled = true;
                GameObject.Find("RetryImage1").GetComponent<Image>().enabled = true;
                GameObject.Find("Free Retry").GetComponent<Text>().enabled = false;
                GameObject.Find("RetryImage2").GetComponent<Image>().enabled = false;
                GameObject.Find("Retry_Paid").GetComponent<Button>().image.overrideSprite = Resources.Load<Sprite>("Retry_Paid_btn");
            }
            else
            {
                GameObject.Find("Retry_Paid").GetComponent<Button>().image.overrideSprite = Resources.Load<Sprite>("Retry_btn_grey");
                GameObject.Find("Retry_Paid").GetComponent<Button>().interactable = false;

                GameObject.Find("Retry With Life").GetComponent<Text>().enabled = true;

                GameObject.Find("Life_Display_Out").GetComponent<Text>().enabled = true;
                GameObject.Find("Life_Image_Display_Out").GetComponent<Image>().enabled = true;
                GameObject.Find("X").GetComponent<Text>().enabled = true;
                GameObject.Find("RetryImage1").GetComponent<Image>().enabled = true;
                GameObject.Find("Free Retry").GetComponent<Text>().enabled = false;
                GameObject.Find("RetryImage2").GetComponent<Image>().enabled = false;
            }
            // Surrender is offered only on the furthest sequence, where ToSurrender sends progress
            // back to block 0.
            GameObject.Find("Surrender_Lose").GetComponent<Button>().interactable = true;
            GameObject.Find("Surrender_Lose").GetComponent<Button>().image.overrideSprite = Resources.Load<Sprite>("surrender");
        }
        else
        {
            GameObject.Find("Retry With Life").GetComponent<Text>().enabled = false;
            GameObject.Find("Life_Display_Out").GetComponent<Text>().enabled = false;
            GameObject.Find("Life_Image_Display_Out").GetComponent<Image>().enabled = false;
            GameObject.Find("X").GetComponent<Text>().enabled = false;
            GameObject.Find("RetryImage1").GetComponent<Image>().enabled = false;
            GameObject.Find("Free Retry").GetComponent<Text>().enabled = true;
            GameObject.Find("RetryImage2").GetComponent<Image>().enabled = true;
            GameObject.Find("Surrender_Lose").GetComponent<Button>().interactable = false;
            GameObject.Find("Retry_Paid").GetComponent<Button>().image.overrideSprite = Resources.Load<Sprite>("Retry_btn");
            GameObject.Find("Surrender_Lose").GetComponent<Button>().image.overrideSprite = Resources.Load<Sprite>("Surrender_btn_grey");
        }
    }

    /// <summary>
    /// Reloads the stage. On the furthest sequence it needs at least one life and saves the profile
    /// with one fewer; with 0 lives nothing happens. On an earlier sequence the reload is free.
    /// Example: with 3 lives on the current sequence, the stage reloads and 2 are saved.
    /// </summary>
    public void ToRetry()
    {
        if (StageData.SequenceLoader == PlayerProfile.Sequence_Data)
        {
            Score.Player_Load();
            GameObject.Find("Life_Display_Out").GetComponent<Text>().text = "" + PlayerProfile.Life_Data;
            if (PlayerProfile.Life_Data > 0)
            {
                Time.timeScale = 1;
                unblurbg();
                Score.Player_Load();
                // LoadScene does not replace the scene before this method returns, so the
                // Player_Save below still runs.
                SceneManager.LoadScene(SceneManager.GetActiveScene().name);
                Score.Player_Save(PlayerProfile.Sequence_Data, PlayerProfile.Block_Data, PlayerProfile.Life_Data - 1, PlayerProfile.Cards_Data);
            }
        }
        else
        {
            Time.timeScale = 1;
            unblurbg();
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        }
    }

    /// <summary>
    /// On the furthest sequence, sends both the saved profile and the temporary position back to
    /// block 0 of that sequence, so the reload starts at block 0 and replays the story chain. On an
    /// earlier sequence it only reloads the same stage.
    /// </summary>
    public void ToSurrender()
    {
        Time.timeScale = 1;
        TempSave.TLoad();
        Score.Player_Load();
        if (StageData.SequenceLoader == PlayerProfile.Sequence_Data)
        {
            Score.Player_Save(PlayerProfile.Sequence_Data, 0, PlayerProfile.Life_Data, PlayerProfile.Cards_Data);
            TempSave.TSave(StageData.SequenceLoader, 0);
        }
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        unblurbg();
    }

    /// <summary>
    /// Win flow: plays the win sound and music, freezes time and shows the next-stage canvas. It
    /// then saves stars for this sequence and block with the whole seconds played, updates the
    /// leaderboard, starts the confetti and fills the star images.
    /// </summary>
    public void ToWin()
    {
        CS1.PlayOneShot(CS1_C, StageData.Slider1 * 0.7f);
        SA.GameWinMusic();
        // Time is frozen here, so PlayedTime stops growing while the result shows.
        Time.timeScale = 0;
        L1.enabled = false;
        L3.enabled = true;
        L4.enabled = false;
        L5.enabled = false;
        L7.enabled = false;
        L8.enabled = false;
        L11.enabled = false;
        // For example, PlayedTime 83.9 becomes TotalPlay 83, which is the value saved with the
        // stars.
        TotalPlay = (int)PlayedTime;
        TempSave.TLoad();
        blurbg();
        Score.SaveStar(StageData.SequenceLoader, StageData.BlockLoader, TotalPlay);
        Score.LoadStar(StageData.SequenceLoader, StageData.BlockLoader);
        Score.SaveQ(StageData.SequenceLoader, StageData.BlockLoader);
        LeaderboardScript.AddScore();

        // LoadStar returns the stars kept for this stage. Each of the three checks below fills one
        // more star and counts down. Example: 2 fills WinStar_01 and WinStar_02 and leaves the
        // third as it was, and values above 3 still fill only three.
        int win_stars = Score.LoadStar(StageData.SequenceLoader, StageData.BlockLoader);
        GameObject.Find("Conf_2_Solid").GetComponent<confload_2>().Conf_on_2();
        GameObject.Find("Conf_3_Solid").GetComponent<confload_2>().Conf_on_2();
        GameObject.Find("Conf_4_Solid").GetComponent<confload_3>().Conf_on_3();
        GameObject.Find("Conf_5_Solid").GetComponent<confload_4>().Conf_on_4();

        if (win_stars != 0)
        {
            GameObject.Find("WinStar_01").GetComponent<Image>().overrideSprite = Resources.Load<Sprite>("full_star");
            win_stars -= 1;
        }
        if (win_stars != 0)
        {
            GameObject.Find("WinStar_02").GetComponent<Image>().overrideSprite = Resources.Load<Sprite>("full_star");
            win_stars -= 1;
        }
        if (win_stars != 0)
        {
            GameObject.Find("WinStar_03").GetComponent<Image>().overrideSprite = Resources.Load<Sprite>("full_star");
            win_stars -= 1;
        }

        // Total padded to three digits; for example 45 becomes "Total Score : 045".
        GameObject.Find("TotalScore").GetComponent<Text>().text = "Total Score : " + Score.TotalStar().ToString().PadLeft(3, '0');

        // Final achievement, checked on each win while the saved profile is at block 7 of sequence
        // 7 and ach10 is still 0. The save also sets ach1 to 1.
        if (PlayerProfile.ach10 == 0 && PlayerProfile.Sequence_Data == 7 && PlayerProfile.Block_Data == 7)
        {
            Score.Ach_Save(1, PlayerProfile.ach2, PlayerProfile.ach3, PlayerProfile.ach4, PlayerProfile.ach5, PlayerProfile.ach6, PlayerProfile.ach7, PlayerProfile.ach8, PlayerProfile.ach9, 1);
            Debug.Log("Last Achievement");
            CS3.PlayOneShot(CS3_C, StageData.Slider1 * 0.7f);
            GameObject.Find("Achieve_Achieve").GetComponent<Image>().overrideSprite = Resources.Load<Sprite>("Achieve/A10_1");
            GameObject.Find("Achieve_Player").GetComponent<Text>().text = "Journey Complete";
            GameObject.Find("Achieve_Star").GetComponent<Text>().text = "Score " + Score.TotalStar().ToString().PadLeft(4, '0');
            Steamworks.SteamUserStats.SetAchievement("ACH10");
            Steamworks.SteamUserStats.StoreStats();
            ach_count = 0;
            ach_hold = 0;
        }
    }

    /// <summary>
    /// Moves on after a win. Blocks run 0 to 7 within a sequence: below 7 the temporary position
    /// goes to the next block, and at 7 it goes to block 0 of the next sequence. The saved profile
    /// moves forward only when the new position is past it. Block 7 of sequence 7 saves 7,7 and
    /// runs Gameover instead of loading a scene.
    /// </summary>
    public void WinMove()
    {
        Time.timeScale = 1;
        TempSave.TLoad();
        // Example: sequence 2 block 7 saves temporary 3,0. A profile at sequence 2 then moves to
        // 3,0; one already at sequence 5 stays.
        if (StageData.BlockLoader >= 7)
        {
            if (StageData.SequenceLoader != 7)
            {
                TempSave.TLoad();
                Score.Player_Load();
                TempSave.TSave(StageData.SequenceLoader + 1, 0);
                // TSave has just put the next stage into StageData, so the saved profile moves
                // forward only when that stage is past it. Otherwise only the temporary position
                // moves.
                if (StageData.SequenceLoader > PlayerProfile.Sequence_Data)
                {
                    Score.Player_Save(PlayerProfile.Sequence_Data + 1, 0, PlayerProfile.Life_Data, PlayerProfile.Cards_Data);
                }
            }
            else if (StageData.SequenceLoader == 7)
            {

                Score.Player_Save(7, 7, PlayerProfile.Life_Data, PlayerProfile.Cards_Data);
                Gameover();
            }
        }
        else if (StageData.BlockLoader < 7)
        {
            TempSave.TLoad();
            Score.Player_Load();
            TempSave.TSave(StageData.SequenceLoader, StageData.BlockLoader + 1);
            // Example with the profile at 2,3: winning block 3 sets temporary 2,4 and profile 2,4,
            // while winning block 1 sets temporary 2,2 and leaves the profile as it is.
            if (StageData.SequenceLoader == PlayerProfile.Sequence_Data && StageData.BlockLoader > PlayerProfile.Block_Data)
            {
                Score.Player_Save(PlayerProfile.Sequence_Data, PlayerProfile.Block_Data + 1, PlayerProfile.Life_Data, PlayerProfile.Cards_Data);
            }
        }


        TempSave.TLoad();

        // Finished is 1 after Gameover, so no maze loads and the end screen stays. Otherwise
        // sequence n loads the maze of size n+5; for example 3 loads Maze_8x8.
        if (Finished != 1)
        {
            if (StageData.SequenceLoader == 0)
            {
                SceneManager.LoadScene("Maze_5x5");
            }
            if (StageData.SequenceLoader == 1)
            {
                SceneManager.LoadScene("Maze_6x6");
            }
            if (StageData.SequenceLoader == 2)
            {
                SceneManager.LoadScene("Maze_7x7");
            }
            if (StageData.SequenceLoader == 3)
            {
                SceneManager.LoadScene("Maze_8x8");
            }
            if (StageData.SequenceLoader == 4)
            {
                SceneManager.LoadScene("Maze_9x9");
            }
            if (StageData.SequenceLoader == 5)
            {
                SceneManager.LoadScene("Maze_10x10");
            }
            if (StageData.SequenceLoader == 6)
            {
                SceneManager.LoadScene("Maze_11x11");
            }
            if (StageData.SequenceLoader == 7)
            {
                SceneManager.LoadScene("Maze_12x12");
            }
        }
        // These run after LoadScene was called, before the new scene replaces this one.
        TempSave.TLoad();
        Score.Player_Load();
        unblurbg();
    }

    /// <summary>
    /// Opens the hint panel on the free first hint: hides the other overlays, freezes time, closes
    /// the spend confirmation and marks Hint_1 as selected.
    /// </summary>
    public void ToHint()
    {
        EventSystem.current.SetSelectedGameObject(GameObject.Find("Hint_1"));

        L1.enabled = false;
        L3.enabled = false;
        L4.enabled = false;
        L5.enabled = true;
        L7.enabled = false;
        L8.enabled = false;
        L11.enabled = false;
        Time.timeScale = 0;

        // Hints come from Primary.HintString, indexed by sequence, block and tier 0 to 2.
        GameObject.FindGameObjectWithTag("Hints").GetComponent<Text>().text = Primary.HintString[StageData.SequenceLoader, StageData.BlockLoader, 0];

        GameObject.Find("Canvas_Sure").GetComponent<Canvas>().enabled = false;

        GameObject.Find("Hint_1").GetComponent<Button>().image.overrideSprite = Resources.Load<Sprite>("hint_1_on");
        GameObject.Find("Hint_2").GetComponent<Button>().image.overrideSprite = Resources.Load<Sprite>("hint_2_off");
        GameObject.Find("Hint_3").GetComponent<Button>().image.overrideSprite = Resources.Load<Sprite>("hint_3_off");

        blurbg();

        HintSelect = 1;
    }

    /// <summary>
    /// Shows the first hint (tier index 0) and closes the spend confirmation if it was open.
    /// </summary>
    public void ToHint_1()
    {
        EventSystem.current.SetSelectedGameObject(GameObject.Find("Hint_1"));
        GameObject.FindGameObjectWithTag("Hints").GetComponent<Text>().text = Primary.HintString[StageData.SequenceLoader, StageData.BlockLoader, 0];

        GameObject.Find("Hint_1").GetComponent<Button>().image.overrideSprite = Resources.Load<Sprite>("hint_1_on");
        GameObject.Find("Hint_2").GetComponent<Button>().image.overrideSprite = Resources.Load<Sprite>("hint_2_off");
        GameObject.Find("Hint_3").GetComponent<Button>().image.overrideSprite = Resources.Load<Sprite>("hint_3_off");

        GameObject.Find("Canvas_Sure").GetComponent<Canvas>().enabled = false;
    }
    /// <summary>
    /// Shows the second hint (tier index 1), also free, and closes the spend confirmation.
    /// </summary>
    public void ToHint_2()
    {
        EventSystem.current.SetSelectedGameObject(GameObject.Find("Hint_2"));
        GameObject.FindGameObjectWithTag("Hints").GetComponent<Text>().text = Primary.HintString[StageData.SequenceLoader, StageData.BlockLoader, 1];

        GameObject.Find("Hint_1").GetComponent<Button>().image.overrideSprite = Resources.Load<Sprite>("hint_1_off");
        GameObject.Find("Hint_2").GetComponent<Button>().image.overrideSprite = Resources.Load<Sprite>("hint_2_on");
        GameObject.Find("Hint_3").GetComponent<Button>().image.overrideSprite = Resources.Load<Sprite>("hint_3_off");


        GameObject.Find("Canvas_Sure").GetComponent<Canvas>().enabled = false;
    }
    /// <summary>
    /// Does not show the paid hint yet. It opens the confirmation with the current coin count and
    /// enables Spend only with at least one coin. Canvas_Story is the same canvas as L5 and stays
    /// enabled.
    /// </summary>
    public void ToHint_3()
    {
        EventSystem.current.SetSelectedGameObject(GameObject.Find("Hint_3"));
        GameObject.Find("Canvas_Sure").GetComponent<Canvas>().enabled = true;
        GameObject.Find("Canvas_Story").GetComponent<Canvas>().enabled = true;
        GameObject.Find("Reminder").GetComponent<Text>().text = "Sure to Spend 1 Coin from " + PlayerProfile.Cards_Data + " ?";

        GameObject.Find("Hint_1").GetComponent<Button>().image.overrideSprite = Resources.Load<Sprite>("hint_1_off");
        GameObject.Find("Hint_2").GetComponent<Button>().image.overrideSprite = Resources.Load<Sprite>("hint_2_off");
        GameObject.Find("Hint_3").GetComponent<Button>().image.overrideSprite = Resources.Load<Sprite>("hint_3_on");
        Score.Player_Load();


        if (PlayerProfile.Cards_Data > 0) GameObject.Find("Spend").GetComponent<Button>().interactable = true;
        else GameObject.Find("Spend").GetComponent<Button>().interactable = false;

    }
    /// <summary>
    /// Plays the confetti and coin sound. If a coin is left, it saves the profile with one coin
    /// fewer and shows the third hint; with 0 coins the sound and confetti still play but nothing
    /// is spent or shown.
    /// </summary>
    public void AcceptHint()
    {
        Score.Player_Load();
        GameObject.Find("Canvas_Story").GetComponent<Canvas>().enabled = true;
        GameObject.Find("Conf_1_Solid").GetComponent<confload_1>().Conf_on();
        // Coin sound scaled by game sound; for example Slider2 0.7 gives volume 0.21.
        CS2.PlayOneShot(CS2_C, StageData.Slider2 * 0.3f);
        if (PlayerProfile.Cards_Data > 0)
        {
            Score.Player_Save(PlayerProfile.Sequence_Data, PlayerProfile.Block_Data, PlayerProfile.Life_Data, PlayerProfile.Cards_Data - 1);
            Score.Player_Load();
            DisplayHint3();
        }
    }
    /// <summary>
    /// Closes the confirmation and shows the paid hint, tier index 2.
    /// </summary>
    public void DisplayHint3()
    {
        EventSystem.current.SetSelectedGameObject(GameObject.Find("Hint_3"));
        GameObject.Find("Canvas_Sure").GetComponent<Canvas>().enabled = false;
        GameObject.Find("Canvas_Story").GetComponent<Canvas>().enabled = true;
        GameObject.FindGameObjectWithTag("Hints").GetComponent<Text>().text = Primary.HintString[StageData.SequenceLoader, StageData.BlockLoader, 2];

    }

    /// <summary>
    /// Blur image behind the pause, result, hint and purchase screens; unblurbg hides it again.
    /// </summary>
    public void blurbg()
    {
        GameObject.Find("Blur_BG").GetComponent<Image>().enabled = true;
    }

    public void unblurbg()
    {
        GameObject.Find("Blur_BG").GetComponent<Image>().enabled = false;
    }


    /// <summary>
    /// Toggles background music between 0 and 0.6, saving the new Slider1 with the other settings
    /// unchanged. It then sets the volume on the Maze_Audio source of Title_Controller_5x5 and
    /// swaps the icon. A negative Slider1 matches neither branch.
    /// </summary>
    public void turnofmusic()
    {
        TempSave.SLoad();
        if (StageData.Slider1 > 0)
        {
            // turn it off
            TempSave.SSave(StageData.Graphics, 0, StageData.Slider2, StageData.Slider3);

            TempSave.TLoad();
            GameObject.Find("Title_Controller_5x5").GetComponent<Maze_Audio>().Maze_Src.volume = 0;
            GameObject.Find("BG_Music").GetComponent<Button>().image.overrideSprite = Sprt2;
        }
        else if (StageData.Slider1 == 0)
        {
            TempSave.SSave(StageData.Graphics, 0.6f, StageData.Slider2, StageData.Slider3);
            TempSave.TLoad();
            GameObject.Find("Title_Controller_5x5").GetComponent<Maze_Audio>().Maze_Src.volume = 0.6f;
            GameObject.Find("BG_Music").GetComponent<Button>().image.overrideSprite = Sprt1;
        }
    }

    /// <summary>
    /// Game-sound level taken in Start before the story chain mutes it; StopAnim_3 writes it back
    /// into the settings.
    /// </summary>
    public static float midsave;

    /// <summary>
    /// Toggles Slider2 between 0 and 0.7 and swaps the icon. No source volume changes here, so the
    /// new level takes effect where Slider2 is read, such as the hint coin sound.
    /// </summary>
    public void turnofgamemusic()
    {
        TempSave.SLoad();
        if (StageData.Slider2 > 0)
        {
            // turn it off
            TempSave.SSave(StageData.Graphics, StageData.Slider1, 0, StageData.Slider3);
            TempSave.TLoad();
            GameObject.Find("Game_Music").GetComponent<Button>().image.overrideSprite = Sprt3;
        }
        else if (StageData.Slider2 == 0)
        {
            TempSave.SSave(StageData.Graphics, StageData.Slider1, 0.7f, StageData.Slider3);
            TempSave.TLoad();
            GameObject.Find("Game_Music").GetComponent<Button>().image.overrideSprite = Sprt4;
        }
    }

    /// <summary>
    /// Reloads the same stage without spending a life, saving the profile back with its current
    /// values.
    /// </summary>
    public void SoftRetry()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        Score.Player_Save(PlayerProfile.Sequence_Data, PlayerProfile.Block_Data, PlayerProfile.Life_Data, PlayerProfile.Cards_Data);
    }

    /// <summary>
    /// Calls UI_Intro.SceneChangeAdd before leaving for the title, which ToMainTitle does not. Time
    /// is restored first because timeScale carries across scene loads.
    /// </summary>
    public void PushMain()
    {
        UI_Intro.SceneChangeAdd();
        Time.timeScale = 1;
        SceneManager.LoadScene("Title");
    }

    /// <summary>
    /// Moves the story chain from the first clip to the description clip: L6 off, L7 on, Video_2
    /// shown and Seq_Story_2 playing.
    /// </summary>
    public void StopAnim()
    {
        L6.enabled = false;
        L7.enabled = true;

        GameObject.Find("Video_1").GetComponent<MeshRenderer>().enabled = false;
        GameObject.Find("Video_2").GetComponent<MeshRenderer>().enabled = true;
        GameObject.Find("Video_3").GetComponent<MeshRenderer>().enabled = false;

        GameObject.Find("Seq_Story_1").GetComponent<VideoPlayer>().Stop();
        GameObject.Find("Seq_Story_2").GetComponent<VideoPlayer>().Play();
    }

    /// <summary>
    /// A player with any score skips the description clip: a TotalStar above 0 goes straight to the
    /// villain clip, and 0 plays the description first.
    /// </summary>
    public void StopAnimSelection()
    {
        if (Score.TotalStar() > 0)
        {
            L6.enabled = false;
            GameObject.Find("Seq_Story_1").GetComponent<VideoPlayer>().Stop();
            StopAnim_2();
        }
        else
        {
            StopAnim();
        }
    }

    /// <summary>
    /// Moves to the villain clip on Video_3 and resets PlayedTime.
    /// </summary>
    public void StopAnim_2()
    {
        L7.enabled = false;
        L8.enabled = true;

        PlayedTime = 0;

        GameObject.Find("Video_1").GetComponent<MeshRenderer>().enabled = false;
        GameObject.Find("Video_2").GetComponent<MeshRenderer>().enabled = false;
        GameObject.Find("Video_3").GetComponent<MeshRenderer>().enabled = true;

        GameObject.Find("Seq_Story_2").GetComponent<VideoPlayer>().Stop();
        GameObject.Find("Seq_Story_3").GetComponent<VideoPlayer>().Play();
    }

    /// <summary>
    /// Ends the chain: hides all clip surfaces and the villain canvas, switches to the maze camera,
    /// shows the HUD and saves Slider2 back to midsave, undoing the mute set in Start. PlayedTime
    /// restarts here, so the timer counts from the start of play.
    /// </summary>
    public void StopAnim_3()
    {
        PlayedTime = 0;

        GameObject.Find("Video_1").GetComponent<MeshRenderer>().enabled = false;
        GameObject.Find("Video_2").GetComponent<MeshRenderer>().enabled = false;
        GameObject.Find("Video_3").GetComponent<MeshRenderer>().enabled = false;

        L8.enabled = false;

        FP.enabled = true;
        UP.enabled = false;

        L9.enabled = true;

        TempSave.SSave(StageData.Graphics, StageData.Slider1, midsave, StageData.Slider3);
    }

    /// <summary>
    /// Earliest Time.time at which a Y press during the story clips is accepted again.
    /// </summary>
    float timeswap;

    /// <summary>
    /// estim starts at 0.4 and estak at 0; the description-clip block of LateUpdate is the only
    /// code that uses them.
    /// </summary>
    float estim, estak;

    float timeSpace;

    /// <summary>
    /// Click at a fixed volume of 0.2, whatever the sound sliders are set to.
    /// </summary>
    public void UI_Sound_2()
    {
        UI_Src_2.PlayOneShot(UI_Clip_2, 0.2f);
    }

    /// <summary>
    /// Shows only the end canvas, switches to the UI camera and plays the credits clip on Video_4.
    /// Slider2 and Slider3 are saved as 0, while FinalAud takes the background-music level Slider1.
    /// With Finished set to 1, WinMove loads no next scene.
    /// </summary>
    public void Gameover()
    {
        L1.enabled = false;
        L3.enabled = false;
        L4.enabled = false;
        L5.enabled = false;
        L6.enabled = false;
        L7.enabled = false;
        L8.enabled = false;
        L9.enabled = false;
        L11.enabled = false;
        C7.enabled = true;

        FP.enabled = false;
        UP.enabled = true;

        GameObject.Find("Video_4").GetComponent<MeshRenderer>().enabled = true;

        GameObject.Find("End_Video").GetComponent<VideoPlayer>().Play();

        TempSave.TLoad();
        TempSave.SSave(StageData.Graphics, StageData.Slider1, 0.0f, 0.0f);
        TempSave.TLoad();
        SA.FinalAud.volume = StageData.Slider1;
        SA.FinalMusic();

        Finished = 1;
        DestroyFinal = 1;

        Debug.Log("Game Completed");
    }

    /// <summary>
    /// Stops the credits and saves game sound and Slider3 as 0.7 and 0.8, replacing the zeros
    /// Gameover saved, then quits the application.
    /// </summary>
    public void GameoverQuit()
    {
        GameObject.Find("End_Video").GetComponent<VideoPlayer>().Stop();

        TempSave.SSave(StageData.Graphics, StageData.Slider1, 0.7f, 0.8f);

        Debug.Log("Game Quit");

        TempSave.TLoad();

        Application.Quit();
    }

    /// <summary>
    /// Button version of the B toggle: reads Back8 to decide whether to pause or resume
    /// Seq_Story_2. Any other text matches neither branch.
    /// </summary>
    public void checkVid2()
    {
        string video_state = GameObject.Find("Back8").GetComponent<Text>().text;
        
        if (video_state == "Pause")
        {
            PauseVideo2(0);
        }
        else if (video_state == "Play")
        {
            PauseVideo2(1);
        }

    }

    /// <summary>
    /// s 0 pauses Seq_Story_2 and labels the button Play; s 1 resumes it and labels it Pause. Other
    /// values do nothing.
    /// </summary>
    public void PauseVideo2(int s)
    {
        if (s == 0)
        {
            GameObject.Find("Back8").GetComponent<Text>().text = "Play";
            GameObject.Find("Skip_Tuts_9").GetComponent<Button>().image.overrideSprite = Resources.Load<Sprite>("Resume_Vid");
            GameObject.Find("Seq_Story_2").GetComponent<VideoPlayer>().Pause();
        }
        else if (s == 1)
        {
            GameObject.Find("Back8").GetComponent<Text>().text = "Pause";
            GameObject.Find("Skip_Tuts_9").GetComponent<Button>().image.overrideSprite = Resources.Load<Sprite>("Pause");
            GameObject.Find("Seq_Story_2").GetComponent<VideoPlayer>().Play();
        }
    }

    /// <summary>
    /// Opens the purchase canvas with Purchase_1 focused for the controller and freezes time; B or
    /// Escape in LateUpdate closes it through ResumeCmd.
    /// </summary>
    public void purchaseshow()
    {

        EventSystem.current.SetSelectedGameObject(GameObject.Find("Purchase_1"));

        L1.enabled = false;
        L3.enabled = false;
        L4.enabled = false;
        L5.enabled = false;
        L7.enabled = false;
        L8.enabled = false;
        L11.enabled = true;
        Time.timeScale = 0;

        blurbg();
    }
    /// <summary>
    /// Clears all ten Steam achievements, ACH1 to ACH10. The ach flags saved through Score are not
    /// changed here.
    /// </summary>
    public void resetAchievement()
    {
        Steamworks.SteamUserStats.ClearAchievement("ACH1");
        Steamworks.SteamUserStats.ClearAchievement("ACH2");
        Steamworks.SteamUserStats.ClearAchievement("ACH3");
        Steamworks.SteamUserStats.ClearAchievement("ACH4");
        Steamworks.SteamUserStats.ClearAchievement("ACH5");
        Steamworks.SteamUserStats.ClearAchievement("ACH6");
        Steamworks.SteamUserStats.ClearAchievement("ACH7");
        Steamworks.SteamUserStats.ClearAchievement("ACH8");
        Steamworks.SteamUserStats.ClearAchievement("ACH9");
        Steamworks.SteamUserStats.ClearAchievement("ACH10");
    }
}

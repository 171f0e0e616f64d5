/*
 * Builds a Steam leaderboard screen for the Stars board. Each fetch clears earlier rows and fills
 * a scroll container with copies of a row template for the player's own score, friends' scores and
 * global entries. Start locates the container and template before the first fetch. In Update, B or
 * Escape returns to the title scene, and X plays a click and refetches. AddScore is a static entry
 * point that uploads the total star count.
 */
using UnityEngine;
using EasySteamLeaderboard;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LeaderboardScript : MonoBehaviour 
{
    public GameObject Copier;
    public GameObject Content;

	public AudioSource S1;
	public AudioSource S2;



	public AudioClip UI_Clip2;


    void Start()
	{
	
		// Both lookups must succeed before LeaderBrdEntry runs, because its callback clones
		// Content and parents the rows under Copier.
		Copier = GameObject.Find ("Content_Scroll");
		Content = GameObject.Find ("Panel_Score");
		LeaderBrdEntry ();


		TempSave.SLoad ();
		
		S1.volume  = StageData.Slider1;
		S2.volume  = StageData.Slider2;

		UI_Clip2 = S2.clip;

    }
    public void LeaderBrdEntry()
    {
        EasySteamLeaderboards.Instance.GetLeaderboard("Stars",
            delegate (ESL_Leaderboard result)
            {
                // Rows from an earlier fetch are removed when tagged DestroyScore. The object
                // named exactly Panel_Score is kept so it can still be cloned; its clones carry a
                // (Clone) suffix, so they do not match and are removed.
                GameObject[] gos = GameObject.FindGameObjectsWithTag("DestroyScore");

                foreach (GameObject go in gos)
                {
                    if (go.name != "Panel_Score")
                    {
                        GameObject.Destroy(go);
                    }
                }

                GameObject temp = Instantiate(Content);
                Text[] tex;
                // Each row needs at least three Text children, used in order as rank, name and
                // score.
                tex = temp.GetComponentsInChildren<Text>();
                tex[0].text = " ";
                tex[1].text ="YOUR SCORE";
                tex[2].text = " ";

                // Assigning parent directly keeps the row's world position rather than its local
                // offset.
                temp.transform.parent = Copier.transform;



                temp = Instantiate(Content);
                tex = temp.GetComponentsInChildren<Text>();
                tex[0].text =  "1";
                tex[1].text = result.SteamUserEntry.PlayerName;
                // Scores are zero-padded to four digits, so 42 shows as 0042 while 12345 keeps all
                // five digits.
                tex[2].text = result.SteamUserEntry.Score.ToString().PadLeft(4, '0');

                temp.transform.parent = Copier.transform;


                temp = Instantiate(Content);
                tex = temp.GetComponentsInChildren<Text>();
                tex[0].text =  " ";
                tex[1].text = " ";
                tex[2].text = " ";

                temp.transform.parent = Copier.transform;

                // The own-score rows above are built before this check, so they are filled from
                // the result even when the fetch failed.
                if (result.resultCode == ESL_ResultCode.Success)
                {
                    temp = Instantiate(Content);
                    tex = temp.GetComponentsInChildren<Text>();
                    tex[0].text =  " ";
                    tex[1].text = "YOUR FRIEND'S SCORE";
                    tex[2].text = " ";
                    temp.transform.parent = Copier.transform;
                    for (int a = 0;a < result.FriendsEntries.Count; a++)
                    {
                        temp = Instantiate(Content);
                        tex = temp.GetComponentsInChildren<Text>();
                        // The rank shown is the entry's position in the returned list plus one,
                        // not a rank read from the entry.
                        tex[0].text = (a + 1).ToString();
                        tex[1].text = result.FriendsEntries[a].PlayerName;
                        tex[2].text = result.FriendsEntries[a].Score.ToString().PadLeft(4, '0');
                        
                        temp.transform.parent = Copier.transform;
                    }

                    temp = Instantiate(Content);
                    tex = temp.GetComponentsInChildren<Text>();
                    tex[0].text =  " ";
                    tex[1].text = " ";
                    tex[2].text = " ";

                    temp.transform.parent = Copier.transform;
                    
                    temp = Instantiate(Content);
                    tex = temp.GetComponentsInChildren<Text>();
                    tex[0].text =  " ";
                    tex[1].text ="GLOBAL SCORE";
                    tex[2].text = " ";

                    temp.transform.parent = Copier.transform;
                    for (int b = 0;b < result.GlobalEntries.Count; b++)
                    {
                        temp = Instantiate(Content);
                        tex = temp.GetComponentsInChildren<Text>();
                        tex[0].text =  (b + 1).ToString();
                        tex[1].text = result.GlobalEntries[b].PlayerName;
                        tex[2].text = result.GlobalEntries[b].Score.ToString().PadLeft(4, '0');
                        
                        temp.transform.parent = Copier.transform;
                    }

                }

                else
                {
                    Debug.Log("Failed in Fetching");
                }
            }, 1, 100);
    }
    public void exitframe()
	{
		
		UI_Sound3();
		
		SceneManager.LoadScene ("Title",LoadSceneMode.Single);

	}
    /// <summary>
    /// Uploads Score.TotalStar() to the Stars board and only logs the outcome; it does not refresh
    /// the displayed rows.
    /// </summary>
    public static void AddScore()
	{
		
        EasySteamLeaderboards.Instance.UploadScoreToLeaderboard("Stars", Score.TotalStar(),
            delegate (ESL_UploadResult result)
            {
                if (result.resultCode == ESL_ResultCode.Success)
                {
                    //score uploaded
                    Debug.Log("Score Added Successfully");
                }
                else
                {
                    Debug.Log("Failed to Added Successfully");
                }
            });
	}
    

    void Update()
    {
		if( InputManager.Bpress() || Input.GetKeyDown(KeyCode.Escape))
		{
			exitframe ();

		}


	if(InputManager.Xpress())
	{

		UI_Sound3();

		LeaderBrdEntry();

	}


	}

	public void UI_Sound3()
	{
		// The 0.2 scale applies on top of S2.volume, which Start set from StageData.Slider2.
		S2.PlayOneShot (UI_Clip2,0.2f);
	}


}

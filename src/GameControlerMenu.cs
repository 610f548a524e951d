/*
 * Handles the main menu buttons. Play loads the season scene, and the others open the leaderboard,
 * the store page or a web page.
 */
using UnityEngine;

public class GameControlerMenu : MonoBehaviour
{
    private GooglePlayService GooglePlay;
    private string package = "com.lanvaria.aladanh";

	void Awake ()
	{

	}

	void Start ()
	{
        // Looked up once at start; the leaderboard button calls through it.
        GooglePlay= GameObject.Find("GooglePlayServices").GetComponent<GooglePlayService>();
	}

	void Update ()
	{

	}

	public void LoginPlay()
	{
	}

	public void ButtonPlayMenu()
	{
		Application.LoadLevel ("Seasson");
    }

	public void ButtonShowLeadboard()
	{
		GooglePlay.showLeaderBoardUI();
	}

    public void ButtonMarket()
    {
        // The market scheme opens the store listing for the id held in package.
        Application.OpenURL("market://details?id=" + package);
    }

    public void ButtonLike()
    {
        Application.OpenURL("https://m.facebook.com/pages/Example-Game-Page/1234567890");
    }
}

/*
 * Plays the story intro once and turns on the touch buttons after it ends. A saved Story value of
 * 2 marks the intro as seen, so later visits skip to the alpha object.
 */
using UnityEngine;

public class IntroStoryUI : MonoBehaviour
{
    public GameObject story1;
    public GameObject story2;
    public GameObject intro;
    public GameObject alpha;
    public GameObject skip;
    public bool showButton;
    public static IntroStoryUI instance;

    void Start()
    {
        instance = this;
        if (PlayerPrefs.GetInt("Story") == 2)
        {
            intro.SetActive(false);
            alpha.SetActive(true);
        }
    }

    void Update()
    {
            // When the first page has faded out fully, the second page appears.
            if (story1.GetComponent<TweenAlpha>().value == 0)
            {
                story2.SetActive(true);
            }

            if (intro.GetComponent<TweenAlpha>().value == 0)
            {
                intro.SetActive(false);
				PlayerPrefs.SetInt("Story", 2);
                skip.SetActive(false);
            }

            // Once the intro is faded or hidden, this runs every frame. Each run schedules the
            // buttons to come on two seconds later.
            if (intro.GetComponent<TweenAlpha>().value == 0 || intro.activeSelf == false)
            {
                GameControler.instanceControler.EnableButton();
            }
    }

    void DelayStory()
    {
        story2.SetActive(true);
    }
}

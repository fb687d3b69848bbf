/*
 * Shows an intro sequence only on the first launch, tracked by a PlayerPrefs flag, and later
 * launches jump straight to the level controller. Its public methods fire animations, sounds and a
 * fade, then hand off to gameplay.
 */
using UnityEngine;

public class First_Anim_Cam : MonoBehaviour {

    public GameObject Player, Enemy, Chair, Fader, Parent, Level_AController;
	public AudioClip[] Sound;
	// Use this for initialization
	void Start () {
        // A missing key reads as 0, so only the first run plays the intro.
        if (PlayerPrefs.GetInt("FirstAnim",0) == 0)
        {
            PlayerPrefs.SetInt("FirstAnim", 1);
        }
        else
        {
            Level_AController.SetActive(true);
            Parent.SetActive(false);
        }
    }
	
	// Update is called once per frame
	void Update () {

    }
    public void PlaySound(int S)
    {
        // S indexes Sound directly, and this object needs an AudioSource.
        gameObject.GetComponent<AudioSource>().PlayOneShot(Sound[S]);
    }
     public void Call_LaughAnim(int Play)
     {
        Player.GetComponent<Animator>().SetTrigger("Laugh");
    }
    public void Call_GetAngryAnim(int Play)
	{
        Enemy.GetComponent<Animator>().SetTrigger("Angry");
    }
    public void Call_ChairAnim(int Play)
    {
        Chair.GetComponent<Animator>().enabled = true;
    }
    public void Fade(int n)
    {
        Fader.gameObject.GetComponent<gameplay_Fade>().FadeIn();
    }
    public void StartGamePlay()
    {
        // Same handoff Start does when the intro is skipped.
        Level_AController.SetActive(true);
        Parent.SetActive(false);
    }
}

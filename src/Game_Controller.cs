/*
 * Runs one level of the game. Start reads the level index from PlayerPrefs, then places the
 * player, the first lock point and the enemies from the matching Levels entry. Update counts down
 * the level timer, plus a lock timer while an active object named "Lock" exists, and either one
 * running out ends the game with the TIME message. Call_LockPoint raises LockCount each time it
 * places a lock, and Call_LockAgain reads that count to place the next lock or mark the level
 * completable. Enemy_Count tallies kills and schedules Level_Complete on the last one. GO_Chk and
 * Time_Chk stop game over from firing twice, and Continue clears them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class Game_Controller : MonoBehaviour {

    /// <summary>
    /// Assigned in Start only while empty, so the first controller to start keeps it.
    /// </summary>
    public static Game_Controller Instance;

    /// <summary>
    /// Index into Levels, worked out in Start. For example, a stored "Level" of 3 gives 2, or 17 on
    /// mission 2. The UI shows LevelNo + 1.
    /// </summary>
    public int LevelNo;
	//Getting All Information Ready
	[HideInInspector]
	public GameObject Player;
	public Level_Design[] Levels;
	/// <summary>
	/// Enemy_Count uses indexes 0, 1, 2 and 4. Index 4 drops after a punch, and also when the
	/// "Weapon" pref is already at or above the tier of the killer's attack.
	/// </summary>
	public GameObject[] Drop_Objs;
	public GameObject[] P_Cruiser;
	/// <summary>
	/// Index 0 is the video continue button, 1 the cash continue button and 2 the final Continue
	/// button.
	/// </summary>
	public GameObject[] ContinueBtns;
	/// <summary>
	/// Get_Codes writes code i into Passcode_Texts[i] and [i + 3], so Passcode_Texts needs at least
	/// three more entries than this array.
	/// </summary>
	public GameObject[] Passcode_imgs;
    public GameObject[] Stealth_TImages;
    /// <summary>
    /// Index 0 shows kills, 1 the level number, 2 health and 3 the level timer, whose Animator is
    /// switched on by the alarm.
    /// </summary>
    public Text[] GameUI_Texts;
	public Text[] Passcode_Texts;
    /// <summary>
    /// Filled with a random accuracy of 70 to 89 when the completed panel opens.
    /// </summary>
    public Text Acc;
    /// <summary>
    /// Shows the seconds used, worked out as Timer minus the time left.
    /// </summary>
    public Text T;
    public Text GO_Msg;
	public Text T_E;
	public Text Cash_Txt;
	public Text Msg_Txt;
	public Text Lock_Txt;
	

	/// <summary>
	/// Counts down from Levels[LevelNo].Timer in Update. Call_Lvl_Cpanel uses it for the time
	/// taken, and Continue raises it back to at least 100.
	/// </summary>
	private float TotalTime;
	/// <summary>
	/// Set only in Start, so one budget is shared by every lock in the level. It counts down only
	/// while "Lock" is active.
	/// </summary>
	private float LockTime;
	/// <summary>
	/// Stops a timeout from calling Level_GameOver again on each frame. Continue clears it.
	/// </summary>
	private bool Time_Chk;
	
	//Some needs Checking
	public bool Alarm_Chk;
	/// <summary>
	/// Set when the lock timer runs out, so that Call_Lvl_Gpanel hides the "Lock" object.
	/// </summary>
	public bool Lock_Chk;
	/// <summary>
	/// Guards the one-time part of Level_GameOver. Continue clears it.
	/// </summary>
	public bool GO_Chk;
    public bool FoundCode_Chk;
	/// <summary>
	/// Set by the last kill in Enemy_Count. Call_LockAgain completes the level itself only when
	/// this is already true.
	/// </summary>
	public bool Enemies_Killed;

	//All Gameobjects Assigning
	public GameObject Enemy;
	public GameObject Lvl_Completed;
	public GameObject Lvl_Failed;
	public GameObject Lvl_Paused;
	public GameObject Gameplay_Panel;
	/// <summary>
	/// Receives the "ReturnMode" message on Continue.
	/// </summary>
	public GameObject Cam;
	public GameObject Pk_Msg;
	public GameObject Medkit;
    /// <summary>
    /// Its Indicator component's Enemies list loses each enemy that is counted as killed.
    /// </summary>
    public GameObject indicat;
    public GameObject WC_Btn;
    public GameObject Cash_Msg;
	/// <summary>
	/// A single object that is moved, renamed and activated for each lock in turn. If it is
	/// unassigned, Start places no lock and LockCount stays 0.
	/// </summary>
	public GameObject Lock_Scene_Changer;
	public GameObject Tutorial_Panel;
	public GameObject TipText;
    public GameObject Fade_C;
	/// <summary>
	/// Shown on level complete and 0.75 s into a game over. It is hidden when the completed panel
	/// opens and on Continue.
	/// </summary>
	public GameObject GC_Anim;
    public GameObject Mission_Des;
    public GameObject Cam_HackMsg;
    public GameObject PC_Msg;


	/// <summary>
	/// Kills counted so far. Enemy_Count compares it against the spawn count before raising it.
	/// </summary>
	private int EnemyKilled;
	private int Code;

    public GameObject[] All_Enemies;
    /// <summary>
    /// Game_Complete_Anim activates one of the first three entries, chosen at random.
    /// </summary>
    public GameObject[] GCA_Part;
	public GameObject[] GO_Img;
	
	public Image Xp_Img;

	/// <summary>
	/// One of the generated codes, chosen at random by Get_Codes.
	/// </summary>
	public int PassCode;
	/// <summary>
	/// Counts calls to Call_LockPoint. Call_LockAgain reads 1, 2 or 3 to decide what follows the
	/// lock just finished.
	/// </summary>
	public int LockCount;

    public GameObject Gameplay;
    public GameObject Animations;
    /// <summary>
    /// Its Moving_Pin gets False_Lock set when the lock timer runs out.
    /// </summary>
    public GameObject F_Lock;
    public GameObject C_Lock;
    public GameObject Fader;
    public GameObject Continue_Panel;
    public GameObject JoyPad;
    /// <summary>
    /// Switched on whenever a second or third lock is placed.
    /// </summary>
    public GameObject Locator;

    public AudioClip GamePlayMusic;
    public AudioClip Alarm;
	
	public Material[] EnemyFace;
	public Material[] PrisonerFace;

    /// <summary>
    /// Raised each time the level-completed panel is shown.
    /// </summary>
    public int Menu_Num;
    /// <summary>
    /// Counts closes of the continue panel, which picks the pause-ad request in
    /// Close_ContinuePanel.
    /// </summary>
    private int ContinuePanel_Closes = 0;

    [System.Serializable]
    public class Level_Design
    {
        public string Level_name;

        /// <summary>
        /// Enemies whose spawn index is below this number get First_Enemy set.
        /// </summary>
        public int E_NotAlert;

        public GameObject Tip;
        public GameObject Prisoners;
        public GameObject[] PlayerInJail_Pos;

        public GameObject PlayerStartPosition;

        public GameObject LockPickUp_Door;

        public GameObject Passcode_Door;

        public GameObject Laptop_Access;

        public GameObject Door_forPickuP;

        public GameObject Doorfor_Pass;

        /// <summary>
        /// Start places First_Lock. Call_LockAgain places Sec_Lock at a LockCount of 1 and
        /// Third_Lock at 2. None ends the chain and makes the level completable.
        /// </summary>
        public Lock_Term First_Lock;

        public Lock_Term Sec_Lock;

        public Lock_Term Third_Lock;

        /// <summary>
        /// The length of this array is the enemy count shown and used for the last kill. E_Pos is
        /// indexed in step with it, so it needs at least as many entries.
        /// </summary>
        public GameObject[] EnemyPostions;
        
        public GameObject[] ExtraObjs;
        
        public GameObject[] Btns_ToTurnOff;

        public Enemy_Move_Points[] E_Pos;

        public int Passcode_Provider;

        /// <summary>
        /// Starting seconds of the level timer, and the base for the time-taken figure.
        /// </summary>
        public float Timer;
        
        /// <summary>
        /// Seconds on the lock timer, shared across all locks in the level.
        /// </summary>
        public float Door_LockPick_Time;

        /// <summary>
        /// Level_Complete does nothing while this is false. Call_LockAgain sets it once no lock
        /// remains.
        /// </summary>
        public bool GameComplete_Chk = true;

        public enum Lock_Term
        {
            None,
            Laptop,
            Passcode,
            LockPickUp
        }
    }

    [System.Serializable]
    public class Enemy_Move_Points
    {
        /// <summary>
        /// Copied into the enemy's Enemy_Destinations only when Walk is true.
        /// </summary>
        public GameObject[] Move_Pos;
        public bool Walk;

        /// <summary>
        /// Matched as text against "Unarmed", "Knife", "Pistol" and "Rifle". Any other value leaves
        /// the spawned enemy's EnemyType as it was.
        /// </summary>
        public string AttackType;

        public enum AT
        {
            Unarmed,
            Knife,
            Pistol,
            Rifle
        }
    }

	/// <summary>
	/// Every later Levels lookup needs LevelNo, so it has to be set before any of them.
	/// </summary>
	void Start()
	{
		if(Instance == null)
		{
			Instance = this;
		}
		//Getting Player
		Player = GameObject.Find("Player");

        // Mission 2 levels sit from index 15 onward. For example, a stored "Level" of 1 maps to
        // index 15, shown as level 16.
        if (MissionSelectionUI.instance.Mission_No == 2)
        {
            LevelNo = PlayerPrefs.GetInt("Level") - 1 + 15;
        }
        else
        {
            LevelNo = PlayerPrefs.GetInt("Level") - 1;
        }

        	//Assgingn Level To TextUi
		GameUI_Texts[1].text = (LevelNo + 1).ToString();
		
		//Extra Objects
		if(Levels[LevelNo].ExtraObjs.Length != 0)
		{
			// Extra scene objects used only by this level are switched on.
			for(int i=0; i <= Levels[LevelNo].ExtraObjs.Length -1; ++i)
			{
				Levels[LevelNo].ExtraObjs[i].SetActive(true);
			}
		}

		print (Levels[LevelNo].Btns_ToTurnOff.Length);
		//Btns To Turn Off
		if(Levels[LevelNo].Btns_ToTurnOff.Length != 0)
		{
			// Buttons this level doesn't use are hidden.
			for(int i=0; i <= Levels[LevelNo].Btns_ToTurnOff.Length -1; ++i)
			{
				Levels[LevelNo].Btns_ToTurnOff[i].SetActive(false);
			}
		}
		
		//Locking Point
		Player.transform.position = Levels[LevelNo].PlayerStartPosition.transform.position;
		Player.transform.rotation = Levels[LevelNo].PlayerStartPosition.transform.rotation;

        if (Lock_Scene_Changer != null)
        {
            // Places the first lock, which raises LockCount to 1 even when First_Lock is None.
            Call_LockPoint(Levels[LevelNo].First_Lock);
        }

		//Timer
		TotalTime = Levels[LevelNo].Timer;
		// The lock budget is read once here. Nothing else resets it.
		LockTime = Levels[LevelNo].Door_LockPick_Time;
		
		//Total Enemies
		
		T_E.text = Levels[LevelNo].EnemyPostions.Length.ToString();

        //Making Enemies Behaviour
        for (int i = 0; i <= Levels[LevelNo].EnemyPostions.Length - 1; ++i)
        {
            // Spawns with no rotation, then copies the spawn point's rotation on the next line.
            GameObject En = Instantiate(Enemy, Levels[LevelNo].EnemyPostions[i].transform.position, 
                Quaternion.identity) as GameObject;
            En.transform.rotation = Levels[LevelNo].EnemyPostions[i].transform.rotation;
            // Enemy_E is switched on for every enemy except the first one on level index 2.
            En.GetComponent<Enemy_Behaviour>().Enemy_E.SetActive(true);

            if (LevelNo == 2 && i == 0)
            {
                En.GetComponent<Enemy_Behaviour>().Enemy_E.SetActive(false);
            }

            // An unmatched AttackType skips every case and leaves the prefab's EnemyType.
            switch (Levels[LevelNo].E_Pos[i].AttackType)
            {
                case "Unarmed":
                    En.GetComponent<Enemy_Behaviour>().EnemyType = EnemyCommonBehaviour.State.Unarmed;
                    break;
                case "Knife":
                    En.GetComponent<Enemy_Behaviour>().EnemyType = EnemyCommonBehaviour.State.Knife_Or_Rod;
                    break;
                case "Pistol":
                    En.GetComponent<Enemy_Behaviour>().EnemyType = EnemyCommonBehaviour.State.Pistol;
                    break;
                case "Rifle":
                    En.GetComponent<Enemy_Behaviour>().EnemyType = EnemyCommonBehaviour.State.Rifle;
                    break;
            }

            // A standing enemy starts Idle. A walking one starts in Walk2D with its own copy of
            // the move points.
            bool M = Levels[LevelNo].E_Pos[i].Walk;
            if (M == false)
            {
                En.GetComponent<Enemy_Behaviour>().StartState =
                Enemy_Behaviour.Enemy_StartState.Idle;
            }
            else if (M == true)
            {
                En.GetComponent<Enemy_Behaviour>().StartState =
                Enemy_Behaviour.Enemy_StartState.Walk2D;

                En.GetComponent<Enemy_Behaviour>().Enemy_Destinations =
                    new GameObject[Levels[LevelNo].E_Pos[i].Move_Pos.Length];

                for (int j = 0; j <= Levels[LevelNo].E_Pos[i].Move_Pos.Length - 1; ++j)
                {
                    En.GetComponent<Enemy_Behaviour>().Enemy_Destinations[j] =
                        Levels[LevelNo].E_Pos[i].Move_Pos[j];
                }

            }
            // For example, an E_NotAlert of 2 sets First_Enemy on enemies 0 and 1 only.
            if (i < Levels[LevelNo].E_NotAlert)
            {
                En.GetComponent<Enemy_Behaviour>().First_Enemy = true;
            }
        }
       
		// Prisoners are optional, but Tip below has no null check, so every level needs one
		// assigned.
		if(Levels[LevelNo].Prisoners != null)
		{
			Levels[LevelNo].Prisoners.SetActive(true);
		}

		if(Constants.isMusicOn())
		{
			SoundController.instance.PlayInGameMusic();
		}

		if(PlayerPrefs.GetInt("WeaponPicked", 0) >= 1)
		{
			WC_Btn.SetActive(true);
		}

		Levels[LevelNo].Tip.SetActive(true);

        // Invoke runs on scaled time, so the description waits 0.5 s of unpaused play.
        Invoke("Mission_Description", 0.5f);
	}
    public void Mission_Description()
    {
        Mission_Des.SetActive(true);
    }
	/// <summary>
	/// Moves the lock chain forward after a lock is finished. LockCount was raised when the current
	/// lock was placed, so 1 means the first lock is done. A None next step, or a count of 3, makes
	/// the level completable. Level_Complete then runs here only if all enemies are dead; otherwise
	/// the last kill in Enemy_Count runs it. Any other count skips the switch. In every case the
	/// player idles, enemies resume and the continue panel opens.
	/// </summary>
	public void Call_LockAgain()
	{
        switch (LockCount)
        {
            case 1:
                if (Levels[LevelNo].Sec_Lock != Level_Design.Lock_Term.None)
                {
                    Call_LockPoint(Levels[LevelNo].Sec_Lock);
                    Locator.SetActive(true);
                }
                else
                {
                    Levels[LevelNo].GameComplete_Chk = true;
                    if (Enemies_Killed == true)
                    {
                        Level_Complete();
                    }
                }
                break;
            case 2:
                if (Levels[LevelNo].Third_Lock != Level_Design.Lock_Term.None)
                {
                    Call_LockPoint(Levels[LevelNo].Third_Lock);
                    Locator.SetActive(true);
                }
                else
                {
                    Levels[LevelNo].GameComplete_Chk = true;
                    if (Enemies_Killed == true)
                    {
                        Level_Complete();
                    }
                }
                break;
            case 3:

                Levels[LevelNo].GameComplete_Chk = true;
                if (Enemies_Killed == true)
                {
                    Level_Complete();
                }
                break;
        }
		

        Player.GetComponent<Player_BehaviourController>().Player_Idle();

        // Switches back on the enemy Animators that Player_Lock_Rot turned off.
        Active_EnemiesOnLock();

        Open_ContinuePanel();
		        	
	}
	/// <summary>
	/// Moves Lock_Scene_Changer to the access point for the given lock type, names it after that
	/// type and activates it. None matches no case and only raises LockCount.
	/// </summary>
	void Call_LockPoint(Level_Design.Lock_Term LOCK)
	{
		switch(LOCK)
		{
            case Level_Design.Lock_Term.Laptop:
             
                Lock_Scene_Changer.transform.position = Levels[LevelNo].Laptop_Access.transform.position;
			// Keeps the access point's x and z but puts it at a fixed height of -3.5.
			Lock_Scene_Changer.transform.position = new Vector3(Levels[LevelNo].Laptop_Access.transform.position.x, -3.5f, Levels[LevelNo].Laptop_Access.transform.position.z);
			Lock_Scene_Changer.name = "Laptop";
			Lock_Scene_Changer.SetActive(true);	
		
                break;
            case Level_Design.Lock_Term.Passcode:

                Lock_Scene_Changer.transform.position = Levels[LevelNo].Passcode_Door.transform.position;
			Lock_Scene_Changer.transform.position = new Vector3(Levels[LevelNo].Passcode_Door.transform.position.x, -3.5f, Levels[LevelNo].Passcode_Door.transform.position.z);
			Lock_Scene_Changer.name = "Passcode";
			Lock_Scene_Changer.SetActive(true);	

                break;
            case Level_Design.Lock_Term.LockPickUp:

                Lock_Scene_Changer.transform.position = Levels[LevelNo].LockPickUp_Door.transform.position;
			Lock_Scene_Changer.transform.position = new Vector3(Levels[LevelNo].LockPickUp_Door.transform.position.x, -3.5f, Levels[LevelNo].LockPickUp_Door.transform.position.z);
            Lock_Scene_Changer.name = "LockPickUp";
            Lock_Scene_Changer.SetActive(true);		

                break;
		}
		// On level index 12 the height is taken from the access point instead, through
		// Upper_Level.
		if(LevelNo == 12)
		{
			Upper_Level(LOCK);
		}
        LockCount++;
				
	}
	/// <summary>
	/// Copies the full x, y and z of the access point, replacing the fixed height used by
	/// Call_LockPoint.
	/// </summary>
	void Upper_Level(Level_Design.Lock_Term L)
	{
        switch (L)
        {
            case Level_Design.Lock_Term.Laptop:
                Lock_Scene_Changer.transform.position = new Vector3(Levels[LevelNo].Laptop_Access.transform.position.x,
                    Levels[LevelNo].Laptop_Access.transform.position.y, Levels[LevelNo].Laptop_Access.transform.position.z);
                break;
            case Level_Design.Lock_Term.Passcode:
                Lock_Scene_Changer.transform.position = new Vector3(Levels[LevelNo].Passcode_Door.transform.position.x,
                    Levels[LevelNo].Passcode_Door.transform.position.y, Levels[LevelNo].Passcode_Door.transform.position.z);
                break;
            case Level_Design.Lock_Term.LockPickUp:
                Lock_Scene_Changer.transform.position =
                 new Vector3(Levels[LevelNo].LockPickUp_Door.transform.position.x,
                 Levels[LevelNo].LockPickUp_Door.transform.position.y,
                 Levels[LevelNo].LockPickUp_Door.transform.position.z);
                break;
        }
	}
    /// <summary>
    /// "L", "P" and "LP" turn the player to face the laptop, passcode door or lock-pick door. Any
    /// other string leaves the rotation, but enemies are frozen either way.
    /// </summary>
    public void Player_Lock_Rot(string S)
    {
        switch (S)
        {
            case "L":
                Player.transform.rotation = Levels[LevelNo].Laptop_Access.transform.rotation;
                break;
            case "P":
                Player.transform.rotation = Levels[LevelNo].Passcode_Door.transform.rotation;
                break;
            case "LP":
                Player.transform.rotation = Levels[LevelNo].LockPickUp_Door.transform.rotation;
                break;
        }
        Stop_EnemiesOnLock();
    }
    public void Stop_EnemiesOnLock()
    {
        // Only active objects tagged "Enemy" at this moment are found. Each needs an Animator.
        GameObject[] Ens = GameObject.FindGameObjectsWithTag("Enemy");
        foreach (GameObject E in Ens)
        {
            E.GetComponent<Animator>().enabled = false;
        }
    }
    public void Active_EnemiesOnLock()
    {
        GameObject[] Ens = GameObject.FindGameObjectsWithTag("Enemy");
        foreach (GameObject E in Ens)
        {
            E.GetComponent<Animator>().enabled = true;
        }
    }
    /// <summary>
    /// Repeated calls start extra coroutines, and each one hides all the images 8 s after its own
    /// start.
    /// </summary>
    public void StealthTip()
    {
        foreach (GameObject G in Stealth_TImages)
        {
            G.SetActive(true);
        }
        StartCoroutine(Stop_StealthTips());
    }
    IEnumerator Stop_StealthTips()
    {
        yield return new WaitForSeconds(8);

        foreach (GameObject G in Stealth_TImages)
        {
            G.SetActive(false);
        }
    }

    public void Show_Tip()
    {
        print("I am GOGO");
        // The stored "Tip" flag makes this tip show once across sessions.
        if (PlayerPrefs.GetInt("Tip", 0) == 0)
        {
            TipText.SetActive(true);
            PlayerPrefs.SetInt("Tip", 1);
            StartCoroutine(Stop_Tip());
        }
    }
    IEnumerator Stop_Tip()
    {
        yield return new WaitForSeconds(7.5f);
        TipText.SetActive(false);
    }
    public void Alert_AllCrusiers()
    {
        for (int i = 0; i <= P_Cruiser.Length - 1; ++i )
        {
            P_Cruiser[i].GetComponent<Enemy_FrontView>().Kill_Colliders();
        }
    }
	/// <summary>
	/// Counts a kill and destroys the enemy after 1.5 s. The check runs before the increment. With
	/// 3 spawns, the first two kills (EnemyKilled 0 and 1, both below 2) drop an item. The third
	/// kill (2) drops nothing, sets Enemies_Killed and calls Level_Complete 3 s later.
	/// </summary>
	public void Enemy_Count(GameObject E)
	{
        Enemy_Behaviour EB = E.GetComponent<Enemy_Behaviour>();
        if (Levels[LevelNo].EnemyPostions.Length - 1 > EnemyKilled)
        {
            EnemyKilled++;
            indicat.GetComponent<Indicator>().Enemies.Remove(E);
            StartCoroutine(Destroy_E(E));
            // An attack name outside these four cases drops nothing.
            switch (EB.Enemy_Attack)
            {
                case "Punch":
                    GameObject Kits = Instantiate(Drop_Objs[4], E.transform.position, Quaternion.identity) as GameObject;
                    // Lifts the drop 1 unit above the enemy's position.
                    Kits.transform.position = Kits.transform.position + new Vector3(0, 1, 0);
                    break;
                case "BatAttack":
                    if (PlayerPrefs.GetInt("Weapon") >= 1)
                    {
                        Kits = Instantiate(Drop_Objs[4], E.transform.position, Quaternion.identity) as GameObject;
                    }
                    else
                    {
                        Kits = Instantiate(Drop_Objs[0], E.transform.position, Quaternion.identity) as GameObject;
                    }
                    Kits.transform.position = Kits.transform.position + new Vector3(0, 1, 0);
                    break;
                case "PistolFire":
                    if (PlayerPrefs.GetInt("Weapon") >= 2)
                    {
                        Kits = Instantiate(Drop_Objs[4], E.transform.position, Quaternion.identity) as GameObject;
                    }
                    else
                    {
                        // The pistol drop is spawned turned 90 degrees about z.
                        Kits = Instantiate(Drop_Objs[1], E.transform.position, Quaternion.Euler(0, 0, 90)) as GameObject;
                    }
                    Kits.transform.position = Kits.transform.position + new Vector3(0, 1, 0);
                    break;
                case "RifleFire":
                    if (PlayerPrefs.GetInt("Weapon") >= 3)
                    {
                        Kits = Instantiate(Drop_Objs[4], E.transform.position, Quaternion.identity) as GameObject;
                    }
                    else
                    {
                        Kits = Instantiate(Drop_Objs[2], E.transform.position, Quaternion.identity) as GameObject;
                    }
                    Kits.transform.position = Kits.transform.position + new Vector3(0, 1, 0);
                    break;
            }
        }
        else
        {
            EnemyKilled++;
            StartCoroutine(Destroy_E(E));
            indicat.GetComponent<Indicator>().Enemies.Remove(E);
            Enemies_Killed = true;
            Invoke("Level_Complete", 3f);
        }
        Count_EnemyKilled();


	}
    /// <summary>
    /// Shows one code per passcode image and picks entry 0, 1 or 2 as the real code. The integer
    /// Random.Range excludes its upper bound, so codes run from 1111 to 9998. With fewer than three
    /// images the pick may match none of them, and PassCode keeps its old value.
    /// </summary>
    public void Get_Codes()
    {
        PC_Msg.SetActive(true);

        int I = Random.Range(0, 3);

        for (int i = 0; i <= Passcode_imgs.Length - 1; i++)
        {
            Passcode_imgs[i].SetActive(true);
            Code = Random.Range(1111, 9999);
            Passcode_Texts[i].text = Code.ToString();
            Passcode_Texts[i + 3].text = Code.ToString();

            if (I == i)
            {
                PassCode = Code;
            }
        }
        FoundCode_Chk = true;
        StartCoroutine(Close_PCMsg());
    }
    IEnumerator Close_PCMsg()
    {
        yield return new WaitForSeconds(3);
        PC_Msg.SetActive(false);
        StopCoroutine(Close_PCMsg());
    }
	/// <summary>
	/// Asks the tutorial panel to show its third page after 3 s.
	/// </summary>
	IEnumerator Tutorial()
	{
		yield return new WaitForSeconds(3);
		Tutorial_Panel.GetComponent<MainTutorial>().Active_Panel3();
	}
	IEnumerator Destroy_E(GameObject En)
	{
		yield return new WaitForSeconds(1.5f);
		Destroy(En);
	}

    /// <summary>
    /// Both timers use Time.deltaTime, so they stop while timeScale is 0. The int cast truncates
    /// toward zero. At -0.4 s left the display still reads "0 Secs", and the timeout fires only
    /// once the time reaches -1.
    /// </summary>
    void Update()
	{
		TotalTime -= Time.deltaTime;
		if((int)TotalTime >= 0)
		{
			GameUI_Texts[3].text = ((int)TotalTime).ToString() + " Secs";
			// Alarm_Chk is shared with the lock timer, so the alarm sound starts once a life,
			// whichever timer drops under 20 first. Enemies get the Alert message only from this
			// level timer.
			if((int)TotalTime < 20 && Alarm_Chk == false)
			{
                // All enemies present at that moment get an Alert message.
                if (GameObject.FindGameObjectWithTag("Enemy")!=null)
                {
                    All_Enemies = GameObject.FindGameObjectsWithTag("Enemy");

                    for (int i = 0; i <= All_Enemies.Length - 1;++i )
                    {
                        All_Enemies[i].SendMessage("Alert");
                    }
                }						
				//All_Enemies calls the Method Alert
				
				GameUI_Texts[3].GetComponent<Animator>().enabled = true;

				if(Constants.isSoundOn())
				{
					// Enabling the AudioSource is what sounds the alarm.
					GetComponent<AudioSource>().enabled = true;
				}
				Alarm_Chk = true;
			}
		}
		else
		{
			// The timeout runs Level_GameOver once, until Continue clears Time_Chk.
			if(Time_Chk == false)
			{
				Level_GameOver("TIME");
				Time_Chk = true;
			}
            
		}
        // GameObject.Find only sees active objects, so the lock timer pauses whenever "Lock" is
        // hidden.
        if ( GameObject.Find("Lock") )
        {
         GameObject L= GameObject.Find("Lock");
        if (L)
        {
            LockTime -= Time.deltaTime;
            if ((int)LockTime >= 0)
            {
                Lock_Txt.text = "Remaining Time : " + ((int)LockTime).ToString();
                if ((int)LockTime < 20 && Alarm_Chk == false)
                {
                    if (Constants.isSoundOn())
                    {
                        GetComponent<AudioSource>().enabled = true;
                    }
                    Alarm_Chk = true;

                }
            }
            else
            {
                if (Time_Chk == false)
                {
                    // Marks the lock as failed before the game-over screen, so that
                    // Call_Lvl_Gpanel hides "Lock".
                    Lock_Chk = true;
                    F_Lock.GetComponent<Moving_Pin>().False_Lock = true;
                    Level_GameOver("TIME");
                    Time_Chk = true;
                }
            }
        }
        }
	
	}
    /// <summary>
    /// An unknown key leaves GO_Msg unchanged.
    /// </summary>
    public void Level_GameOver_Text(string Msg)
    {
        switch (Msg)
        {
            case "CAM":
                GO_Msg.text = "THEIR SECURITY CAMERAS DETECTED YOU!,YOU CAN'T HIDE NOW.";
                break;
            case "ENEMY":
                GO_Msg.text = "BRUTAL GUARDS ATTACKS MADE YOU PASS OUT.";
                break;
            case "WINDOW":
                GO_Msg.text = "A GUARD SAW YOU FROM WINDOW AND CALLED FOR BACKUP.";
                break;
            case "TIME":
                GO_Msg.text = "YOU CAN'T ESCAPE NOW,THEIR BACKUP IS HERE.";
                break;
        }
    }
	public void Count_EnemyKilled()
	{
		GameUI_Texts[0].text = EnemyKilled.ToString();
	}
	public void Count_Health(float Life)
	{
		GameUI_Texts[2].text = Life.ToString() + "%";
	}
	/// <summary>
	/// Shows the completion flow only while GameComplete_Chk is true. It then releases player
	/// input, silences the alarm source and logs the 1-based level.
	/// </summary>
	public void Level_Complete()
	{
        if (Levels[LevelNo].GameComplete_Chk)
        {
		    Gameplay_Panel.SetActive(false);	
		    StartCoroutine(Call_Lvl_Cpanel());


            GC_Anim.SetActive(true);
		
		    Player.GetComponent<Player_BehaviourController>().PlayerBehaviour_OnBtnReleased();

		    GetComponent<AudioSource>().enabled = false;
            GoogleAnalyticsV4.instance.LogEvent("GamePlay", "Completed", "Level " + (LevelNo + 1), (LevelNo + 1));



            // Index 14 is the last level before mission 2's block at 15. The "Once" flag is set
            // here, 1 s before Call_Lvl_Cpanel runs its matching check, so that check finds it
            // already set.
            if (LevelNo == 14 && PlayerPrefs.GetInt("Once",0)==0)
            {
                PlayerPrefs.SetString("unlockedMissions", "2_1" );
                PlayerPrefs.SetInt("Once", 1);
            }

         

		    if(Constants.isSoundOn())
		    {
			    GetComponent<AudioSource>().enabled = false;
		    }
         }
	}
	/// <summary>
	/// After 2 s, hides the player and shows one of three finishing parts. Five seconds later it
	/// opens the completed panel.
	/// </summary>
	IEnumerator Game_Complete_Anim()
	{
        yield return new WaitForSeconds(2f);
        Player.SetActive(false);
        int N = Random.Range(0, 3);
        GCA_Part[N].SetActive(true);
        yield return new WaitForSeconds(5f);
        StartCoroutine(Call_Lvl_Cpanel());
	}
    /// <summary>
    /// Example: a Timer of 300 with 212.7 s left shows "87 Secs". Setting timeScale to 0 freezes
    /// both countdowns behind the panel.
    /// </summary>
    IEnumerator Call_Lvl_Cpanel()//Calling Level Completed After 1 second 
    {
        yield return new WaitForSeconds(1);
        GC_Anim.SetActive(false);
        T.text = ((int)(Levels[LevelNo].Timer - TotalTime)).ToString() + " Secs";
        Acc.text = Random.Range(70, 90).ToString() + "%";
        Lvl_Completed.SetActive(true);
        Singleton<GameController>.Instance.UnlockNextStage();

        if (LevelNo == 14 && PlayerPrefs.GetInt("Once",0)==0)
        {
			                                                    // unlocking extra missions
            PlayerPrefs.SetString("unlockedMissions", "2_1");
        }

        Time.timeScale = 0;
        Menu_Num++;
}
	/// <summary>
	/// A timeScale of 0 also stops the WaitForSeconds coroutines. The ad request is skipped when
	/// the "remove_ads" pref isn't "0".
	/// </summary>
	public void Level_Paused()
	{
		Gameplay_Panel.SetActive(false);
		Lvl_Paused.SetActive(true);
		Time.timeScale = 0;
		GoogleAnalyticsV4.instance.LogEvent("GamePlay", "Paused", "Level " + (LevelNo + 1), (LevelNo + 1));

		IntegrationManager.Instance.LogEvent("Level " + (LevelNo + 1) + " Paused");
        if (PlayerPrefs.GetString("remove_ads", "0") == "0")
        {
		IntegrationManager.Instance.OnPauseAds(3); 
        }
	}
	
	/// <summary>
	/// The guarded block runs only on the first call. Showing GO_Img and the final AudioSource step
	/// run on every call. With sound on, the source ends up enabled, and Call_Lvl_Gpanel disables
	/// it again 2 s later.
	/// </summary>
	public void Level_GameOver(string GO_MSGT)
	{
		if(GO_Chk == false)
		{
			GO_Chk = true;
			Gameplay_Panel.SetActive(false);
			
			Player.GetComponent<Player_BehaviourController>().PlayerBehaviour_OnBtnReleased();
			
			StartCoroutine(Call_Lvl_Gpanel());

			StartCoroutine(GO_Fader());

            Level_GameOver_Text(GO_MSGT);

			GoogleAnalyticsV4.instance.LogEvent("GamePlay", "Failed", "Level " + (LevelNo + 1), (LevelNo + 1));
			
			// Clears the message and shows the current cash and Xp for the continue options.
			Msg_Txt.text = string.Empty;
			Cash_Txt.text = PlayerPrefs.GetInt("Cash").ToString();
			Xp_Img.fillAmount = PlayerPrefs.GetFloat("Xp");
			


			if(Constants.isSoundOn())
			{
				GetComponent<AudioSource>().enabled = false;
			}
			
			if(Constants.isSoundOn())
			{
				GetComponent<AudioSource>().enabled = false;
			}

		
		}
		foreach(GameObject Img in GO_Img)
		{
			Img.SetActive(true);
		}

        if (Constants.isSoundOn())
        {
            GetComponent<AudioSource>().enabled = true;
        }
	}
	IEnumerator GO_Fader()
    {
        yield return new WaitForSeconds(0.75f);
        GC_Anim.SetActive(true);
	}
    /// <summary>
    /// Opens the failed panel after 2 s. After a lock timeout it also hides "Lock", which stops the
    /// lock countdown in Update.
    /// </summary>
    IEnumerator Call_Lvl_Gpanel()
    {
        yield return new WaitForSeconds(2f);

        foreach (GameObject G in GO_Img)
        {
            G.SetActive(true);
        }
        if (Constants.isSoundOn())
        {
            GetComponent<AudioSource>().enabled = false;
        }
        Gameplay_Panel.SetActive(false);
        Lvl_Failed.SetActive(true);
       

        if (Lock_Chk)
        {
            GameObject L = GameObject.Find("Lock");
            if (L)
            {
                L.SetActive(false);
            }
        }
    }
	public void ResumeBtn()
	{
		Gameplay_Panel.SetActive(true);
		Lvl_Paused.SetActive(false);
		Time.timeScale = 1;
	}
	public void RestartBtn()
	{
		 
        // Time.timeScale outlives scene loads, so it has to be reset before reloading after a
        // pause or completion.
        Time.timeScale = 1;
		Application.LoadLevel(Application.loadedLevel);
		IntegrationManager.Instance.LogEvent("Level " + (LevelNo + 1) + " Restarted");
		GoogleAnalyticsV4.instance.LogEvent("GamePlay", "Restarted", "Level " + (LevelNo + 1), (LevelNo + 1));
		if (PlayerPrefs.GetString("remove_ads", "0") == "0")
        {
		IntegrationManager.Instance.OnReplayAds(3); 
        }
	} 
	public void MenuBtn()
	{
		Time.timeScale = 1;
		Application.LoadLevel(0);
		
		if (PlayerPrefs.GetString("remove_ads", "0") == "0")
        {
		// The integer Random.Range passes 2 or 3.
		IntegrationManager.Instance.OnHomeAds(Random.Range(2,4));
        
        }
	}

    

	public void Vid_Continue_Btn()
	{
		ContinueBtns[0].SetActive(false);
		// Active_Continue_btn runs as soon as the ad request returns.
		AllAds.instance.showUnityAdRewarded();
		Active_Continue_btn();
	}
	/// <summary>
	/// A continue costs 500 cash. For example, 650 leaves 150. The cash button is hidden even when
	/// funds are short.
	/// </summary>
	public void Cash_Continue_Btn()
	{
		ContinueBtns[1].SetActive(false);
		if(PlayerPrefs.GetInt("Cash") >= 500)
		{
			PlayerPrefs.SetInt("Cash",PlayerPrefs.GetInt("Cash") - 500);
			Cash_Txt.text = PlayerPrefs.GetInt("Cash").ToString();
			Active_Continue_btn();
		}
		else
		{
			Msg_Txt.text = "SORRY,NOT ENOUGH CASH!";
		}
	}
	public void Active_Continue_btn()
	{
		ContinueBtns[2].SetActive(true);
		Msg_Txt.text = "PRESS CONTINUE BUTTON TO RETURN TO GAME";
		
	}
	/// <summary>
	/// Revives the player and clears GO_Chk, Time_Chk and Alarm_Chk so the timers and game over can
	/// fire again. LockTime and Lock_Chk are left as they are.
	/// </summary>
	public void Continue()
    {
		ContinueBtns[2].SetActive(false);
		Player.GetComponent<Player_BehaviourController>().Return_Back_toLife();
        Cam.SendMessage("ReturnMode");
		
		Gameplay_Panel.SetActive(true);
		Lvl_Failed.SetActive(false);
		
		// Stops the timer's alarm animation that Update started.
		GameUI_Texts[3].GetComponent<Animator>().enabled = false;
		GC_Anim.SetActive(false);
		Time.timeScale = 1;
		GO_Chk = false;
		Time_Chk = false;
		Alarm_Chk = false;
		
		// For example, -1.2 s left becomes 100, while 140 is kept.
		if(TotalTime <= 100)
		{
			TotalTime = 100;
		}

		if(Constants.isSoundOn())
		{
			GetComponent<AudioSource>().enabled = false;
		}

		Fader.SetActive(false);
		
	}
	public void Cash_Picked()
	{
		Cash_Msg.SetActive(true);
		StartCoroutine(Stop_CashMsg());
	}
	IEnumerator Stop_CashMsg()
	{
		yield return new WaitForSeconds(1.5f);
		Cash_Msg.SetActive(false);
	}
    /// <summary>
    /// Two seconds later the gameplay root is swapped for the animations root.
    /// </summary>
    public void Call_Animation()
    {
        StartCoroutine(Call_Animations());
    }
    public IEnumerator Call_Animations()
    {
        yield return new WaitForSeconds(2f);
        Animations.SetActive(true);
        Gameplay.SetActive(false);
    }
    public void Open_PickUPDoor()
    {
        // A level without this door skips it. Enabling the Animator plays the door opening.
        if (Levels[LevelNo].Door_forPickuP != null)
        {
            Levels[LevelNo].Door_forPickuP.GetComponent<Animator>().enabled = true;
        }
    }
    public void Open_PassDoor()
    {
        if (Levels[LevelNo].Doorfor_Pass != null)
        {
            Levels[LevelNo].Doorfor_Pass.GetComponent<Animator>().enabled = true;
        }
    }
    /// <summary>
    /// Hides the joypad while the panel is up. Close_ContinuePanel brings it back.
    /// </summary>
    public void Open_ContinuePanel()
    {
        JoyPad.SetActive(false);
        Continue_Panel.SetActive(true);
    }
    public void Close_ContinuePanel()
    {
        JoyPad.SetActive(true);
        
        if (PlayerPrefs.GetString("remove_ads", "0") == "0")
        {
        // Pause ads are requested with 1, 3 and 1 on the first three closes of this panel and
        // not after that.
        switch (ContinuePanel_Closes)
        {
            case 0:
                IntegrationManager.Instance.OnPauseAds(1);
                break;
            case 1:
                IntegrationManager.Instance.OnPauseAds(3);
                break;
            case 2:
                IntegrationManager.Instance.OnPauseAds(1);
                break;
        }
        }
        // Counts every close, even with ads removed, so those closes still use up the three-step
        // schedule.
        ContinuePanel_Closes++;
        Continue_Panel.SetActive(false);
    }
}

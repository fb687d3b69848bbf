/*
 * Drives the game through Gameplay_Scene and Engine.Frame and checks what the player would see and
 * what gets saved. Load wipes PlayerPrefs, marks the intro as seen with FirstAnim, resets
 * timeScale and builds a fresh scene, which destroys the previous one. Start adds one 0.25 s
 * frame, so the controller's Start has run before any assertion. Run turns a duration into whole
 * 0.25 s frames, and Output captures what the analytics and ad services print.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The scripts share static state (PlayerPrefs, the scene, Time), so nothing runs in parallel.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    Game_Controller G;

    /// <summary>
    /// Frames are counted from 0 while below Seconds, so Run(1) is four frames, Run(1.5) six and
    /// Run(0.25) one.
    /// </summary>
    static void Run(float Seconds)
    {
        for (float T = 0; T < Seconds; T += 0.25f)
        {
            Engine.Frame(0.25f);
        }
    }

    /// <summary>
    /// Console.Out is restored in finally, so a throwing Call still leaves the console as it was.
    /// </summary>
    static string Output(Action Call)
    {
        TextWriter Console_Out = Console.Out;
        StringWriter Writer = new StringWriter();
        Console.SetOut(Writer);
        try
        {
            Call();
        }
        finally
        {
            Console.SetOut(Console_Out);
        }
        return Writer.ToString();
    }

    // Loads the level past the intro; the first frame starts the controller.
    Game_Controller Load(int Mission = 1, int Level = 1)
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("FirstAnim", 1);
        // Completion and pause leave timeScale at 0, which would freeze every timer in the next
        // test.
        Time.timeScale = 1;
        Gameplay_Scene.Load(Mission, Level);
        return G = Gameplay_Scene.Controller;
    }

    Game_Controller Start(int Mission = 1, int Level = 1)
    {
        Load(Mission, Level);
        Run(0.25f);
        return G;
    }

    GameObject[] Enemies()
    {
        // Only active objects count, so the inactive enemy template is left out.
        return GameObject.FindGameObjectsWithTag("Enemy");
    }

    [Fact]
    public void Intro_SavesFirstStart_PlaysEvents_ThenLaterStartsSkipIt()
    {
        // Unlike Load, this does not set FirstAnim, so this first start plays the intro and saves
        // FirstAnim on its first frame.
        PlayerPrefs.DeleteAll();
        Gameplay_Scene.Load(1, 1);
        First_Anim_Cam Intro = Gameplay_Scene.Intro;
        Run(0.25f);
        Assert.Equal(1, PlayerPrefs.GetInt("FirstAnim"));
        Assert.True(Intro.Parent.activeSelf);
        Assert.False(Intro.Level_AController.activeSelf);

        // Calls the intro's events in order; PlaySound(1) plays the second clip, "Steps".
        Intro.PlaySound(1);
        Intro.Call_LaughAnim(1);
        Intro.Call_GetAngryAnim(1);
        Intro.Call_ChairAnim(1);
        Intro.Fade(1);
        Assert.Equal("Steps", Intro.GetComponent<AudioSource>().lastPlayed.name);
        Assert.Equal("Laugh", Intro.Player.GetComponent<Animator>().lastTrigger);
        Assert.Equal("Angry", Intro.Enemy.GetComponent<Animator>().lastTrigger);
        Assert.True(Intro.Chair.GetComponent<Animator>().enabled);
        Assert.True(Intro.Fader.activeSelf);
        Intro.StartGamePlay();
        Assert.True(Intro.Level_AController.activeSelf);
        Assert.False(Intro.Parent.activeSelf);

        // With FirstAnim saved, the next load goes straight to play.
        Gameplay_Scene.Load(1, 1);
        Run(0.25f);
        Assert.True(Gameplay_Scene.Intro.Level_AController.activeSelf);
        Assert.False(Gameplay_Scene.Intro.Parent.activeSelf);
        Assert.Equal("1", Gameplay_Scene.Controller.GameUI_Texts[1].text);
    }

    [Fact]
    public void Door_FindsItsObstacle_AndTurnsCarvingOn()
    {
        DoorController Door = Start().Levels[0].Door_forPickuP.GetComponent<DoorController>();
        Door.Door_NavMeshObstacle();
        Assert.True(Door.DoorObstacle.carving);
        Assert.Equal(0.25f, Door.DoorObstacle.carvingTimeToStationary);
    }

    [Fact]
    public void LevelStart_PlacesPlayer_SpawnsEnemies_SetsFirstLock_ThenShowsMission()
    {
        Load(1, 2);
        // Set after Load but before the first frame, so the controller's Start sees it and shows
        // WC_Btn.
        PlayerPrefs.SetInt("WeaponPicked", 1);
        Run(0.25f);
        Game_Controller.Level_Design L = G.Levels[1];
        Assert.Equal("2", G.GameUI_Texts[1].text);
        Assert.Equal("3", G.T_E.text);
        Assert.Equal(L.PlayerStartPosition.transform.position, G.Player.transform.position);
        Assert.True(L.ExtraObjs[0].activeSelf && L.Tip.activeSelf && G.WC_Btn.activeSelf);
        Assert.False(L.Btns_ToTurnOff[0].activeSelf);
        Assert.Equal("Laptop", G.Lock_Scene_Changer.name);
        // The lock trigger takes the laptop's X and Z at height -3.5; level index 12 is the
        // exception tested below.
        Assert.Equal(new Vector3(2, -3.5f, 10), G.Lock_Scene_Changer.transform.position);
        Assert.Equal(1, G.LockCount);
        Assert.Equal("InGameMusic", SoundController.instance.GetComponent<AudioSource>().lastPlayed.name);
        Assert.False(G.Mission_Des.activeSelf);

        // The mission description appears one frame after the level starts.
        Run(0.25f);
        Assert.True(G.Mission_Des.activeSelf);
        Enemy_Behaviour[] E = Enemies().Select(En => En.GetComponent<Enemy_Behaviour>()).ToArray();
        // The Unarmed, Pistol and Rifle entries of E_Pos become these attacks through
        // EnemyCommonBehaviour.Start.
        Assert.Equal(new[] { "Punch", "PistolFire", "RifleFire" }, E.Select(En => En.Enemy_Attack));
        Assert.Equal(L.EnemyPostions[2].transform.position, E[2].transform.position);
        Assert.Equal(Enemy_Behaviour.Enemy_StartState.Walk2D, E[1].StartState);
        Assert.Equal(L.E_Pos[1].Move_Pos, E[1].Enemy_Destinations);
        Assert.Equal(Enemy_Behaviour.Enemy_StartState.Idle, E[0].StartState);
        // Only the first spawned enemy is First_Enemy.
        Assert.Equal(new[] { true, false, false }, E.Select(En => En.First_Enemy));
        Assert.True(E.All(En => En.Enemy_E.activeSelf));
        Assert.Equal(3, G.indicat.GetComponent<Indicator>().Enemies.Count);
    }

    [Fact]
    public void Timers_CountDown_AlertUnderTwenty_AndEndInOneTimeGameOver()
    {
        Load();
        // A Timer of 21 reads "20 Secs" after the first frame and "19 Secs" a second later; only
        // below twenty do the alarm, the timer animation and the enemies' Alert start.
        G.Levels[0].Timer = 21;
        Run(0.25f);
        Assert.Equal("20 Secs", G.GameUI_Texts[3].text);
        Assert.False(G.Alarm_Chk);
        // Showing the lock parent starts its own countdown from Door_LockPick_Time, 30, which
        // reads 29 a second later.
        G.F_Lock.transform.parent.gameObject.SetActive(true);
        Run(1);
        Assert.Equal("19 Secs", G.GameUI_Texts[3].text);
        Assert.Equal("Remaining Time : 29", G.Lock_Txt.text);
        Assert.True(G.Alarm_Chk && G.GetComponent<AudioSource>().enabled);
        Assert.True(G.GameUI_Texts[3].GetComponent<Animator>().enabled);
        Assert.All(Enemies(), En => Assert.Equal("Alert", En.GetComponent<Animator>().lastTrigger));

        // Twenty-five more seconds take the timer past zero.
        Run(25);
        Assert.True(G.GO_Chk);
        Assert.Equal("YOU CAN'T ESCAPE NOW,THEIR BACKUP IS HERE.", G.GO_Msg.text);
        // Called once, the game over's alarm stops with the failed panel.
        Assert.False(G.GetComponent<AudioSource>().enabled);
    }

    [Fact]
    public void LockTimer_RunningOut_FailsThePickAndHidesTheLock()
    {
        Load();
        // Two seconds to pick the lock: after three the pick fails and the game is over, and two
        // more seconds show the failed panel and hide the lock.
        G.Levels[0].Door_LockPick_Time = 2;
        Run(0.25f);
        GameObject Lock = G.F_Lock.transform.parent.gameObject;
        Lock.SetActive(true);
        Run(3);
        Assert.True(G.F_Lock.GetComponent<Moving_Pin>().False_Lock && G.Lock_Chk && G.GO_Chk);
        Run(2);
        Assert.True(G.Lvl_Failed.activeSelf);
        Assert.False(Lock.activeSelf);
    }

    [Fact]
    public void Locks_FaceTheLock_FreezeEnemies_ThenMoveOnAndOpenTheContinuePanel()
    {
        Start();
        Run(0.25f);
        // "P" turns the player to the passcode door's rotation and freezes every enemy's Animator
        // until the next lock.
        G.Player_Lock_Rot("P");
        Assert.Equal(G.Levels[0].Passcode_Door.transform.rotation, G.Player.transform.rotation);
        Assert.All(Enemies(), En => Assert.False(En.GetComponent<Animator>().enabled));

        // Moves to the next lock, here Passcode, opens the continue panel over a hidden joypad and
        // unfreezes the enemies.
        G.Call_LockAgain();
        Assert.Equal("Passcode", G.Lock_Scene_Changer.name);
        Assert.True(G.Locator.activeSelf && G.Continue_Panel.activeSelf);
        Assert.False(G.JoyPad.activeSelf);
        Assert.Equal("Idle", G.Player.GetComponent<Animator>().lastTrigger);
        Assert.All(Enemies(), En => Assert.True(En.GetComponent<Animator>().enabled));

        G.Close_ContinuePanel();
        Assert.True(G.JoyPad.activeSelf);
        Assert.False(G.Continue_Panel.activeSelf);
    }

    [Fact]
    public void LockChain_GoesLaptopPasscodePick_AndCompletesOnlyWithEnemiesDead()
    {
        Start();
        // Three calls run through the three locks and set GameComplete_Chk, yet with enemies still
        // alive no completed panel follows.
        G.Levels[0].GameComplete_Chk = false;
        G.Call_LockAgain();
        G.Call_LockAgain();
        Assert.Equal("LockPickUp", G.Lock_Scene_Changer.name);
        G.Call_LockAgain();
        Assert.True(G.Levels[0].GameComplete_Chk);
        Run(1.25f);
        Assert.False(G.Lvl_Completed.activeSelf);

        Start();
        // With Sec_Lock set to None the chain ends after the laptop, and since Enemies_Killed is
        // already true the level completes.
        G.Levels[0].Sec_Lock = Game_Controller.Level_Design.Lock_Term.None;
        G.Levels[0].GameComplete_Chk = false;
        G.Enemies_Killed = true;
        G.Call_LockAgain();
        Assert.Equal("Laptop", G.Lock_Scene_Changer.name);
        Run(1.25f);
        Assert.True(G.Lvl_Completed.activeSelf);
    }

    [Fact]
    public void LockTrigger_OnLevelIndexTwelve_KeepsTheTargetsHeight()
    {
        // Start(1, 13) plays index 12, where the trigger keeps the laptop's height of 1.
        Start(1, 13);
        Assert.Equal(new Vector3(2, 1, 10), G.Lock_Scene_Changer.transform.position);
    }

    [Fact]
    public void Passcode_ShowsTheCodes_AndPicksOneOfThem()
    {
        Start();
        // Both rows of three texts show the same codes, and PassCode is one of them; the message
        // hides within three seconds.
        G.Get_Codes();
        Assert.True(G.PC_Msg.activeSelf && G.FoundCode_Chk);
        Assert.All(G.Passcode_imgs, Img => Assert.True(Img.activeSelf));
        string[] Codes = G.Passcode_Texts.Take(3).Select(T => T.text).ToArray();
        Assert.Equal(Codes, G.Passcode_Texts.Skip(3).Select(T => T.text));
        Assert.Contains(G.PassCode.ToString(), Codes);
        Run(3);
        Assert.False(G.PC_Msg.activeSelf);
    }

    [Fact]
    public void Kills_AreCounted_DropLoot_AndTheLastCompletesTheLevel()
    {
        Start();
        Run(0.25f);
        GameObject[] E = Enemies();
        // Loot appears one unit above the killed enemy: the unarmed enemy's drop is Drop_4, the
        // rifle's Drop_2, and with no saved weapon the pistol's kill leaves no active Drop_1.
        Vector3 Where = E[0].transform.position + new Vector3(0, 1, 0);
        G.Enemy_Count(E[0]);
        Assert.Equal("1", G.GameUI_Texts[0].text);
        Assert.Equal(Where, GameObject.Find("Drop_4").transform.position);
        Assert.DoesNotContain(E[0], G.indicat.GetComponent<Indicator>().Enemies);
        G.Enemy_Count(E[2]);
        Assert.NotNull(GameObject.Find("Drop_2"));
        // The killed enemy is destroyed within 1.5 s and then compares equal to null.
        Run(1.5f);
        Assert.True(E[0] == null);

        G.Enemy_Count(E[1]);
        Assert.Null(GameObject.Find("Drop_1"));
        Assert.True(G.Enemies_Killed);
        // The last kill sets Enemies_Killed, and the completed panel shows within four seconds.
        Run(4);
        Assert.True(G.Lvl_Completed.activeSelf);
    }

    [Fact]
    public void Loot_FollowsTheAttack_AndTheSavedWeaponTier()
    {
        Load();
        // Changed before the first frame, so the spawned enemy carries it.
        G.Levels[0].E_Pos[0].AttackType = "Knife";
        PlayerPrefs.SetInt("Weapon", 1);
        Run(0.5f);
        GameObject[] E = Enemies();
        G.Enemy_Count(E[0]);
        Assert.NotNull(GameObject.Find("Drop_4"));
        G.Enemy_Count(E[1]);
        // With Weapon 1 the pistol's kill drops Drop_1 turned 90 degrees about Z, readable as z
        // because Quaternion keeps Euler angles.
        Assert.Equal(90, GameObject.Find("Drop_1").transform.rotation.z);
    }

    [Fact]
    public void LevelComplete_ShowsResults_UnlocksTheNextStage_AndStopsTime()
    {
        // Level 3 reports "Completed, Level 3, 3", unlocks stage 4 as "1_4", stops time and shows
        // the completed panel a second later, with an accuracy between 70 and 89.
        Start(1, 3);
        string Said = Output(G.Level_Complete);
        Assert.Contains("Completed, Level 3, 3", Said);
        Assert.False(G.Gameplay_Panel.activeSelf);
        Assert.True(G.GC_Anim.activeSelf);
        Run(1);
        Assert.False(G.GC_Anim.activeSelf);
        Assert.True(G.Lvl_Completed.activeSelf);
        Assert.Equal("1 Secs", G.T.text);
        Assert.InRange(int.Parse(G.Acc.text.TrimEnd('%')), 70, 89);
        Assert.Equal("1_4", PlayerPrefs.GetString("unlockedMissions"));
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(1, G.Menu_Num);
    }

    [Fact]
    public void Completion_IsBlockedWithoutGameCompleteChk()
    {
        Start();
        G.Levels[0].GameComplete_Chk = false;
        G.Level_Complete();
        Run(1);
        Assert.True(G.Gameplay_Panel.activeSelf);
        Assert.False(G.Lvl_Completed.activeSelf);
    }

    [Fact]
    public void Unlocks_LevelIndexFourteenOpensMissionTwo_AndNothingIsLowered()
    {
        // Index 14 is the last level of mission 1, so completing it saves "2_1" rather than a
        // sixteenth stage.
        Start(1, 15);
        G.Level_Complete();
        Run(1);
        Assert.Equal("2_1", PlayerPrefs.GetString("unlockedMissions"));

        Start(1, 2);
        // A saved "1_5" is ahead of stage 3, so it stays.
        PlayerPrefs.SetString("unlockedMissions", "1_5");
        G.Level_Complete();
        Run(1);
        Assert.Equal("1_5", PlayerPrefs.GetString("unlockedMissions"));

        Start(1, 15);
        PlayerPrefs.SetString("unlockedMissions", "2_3");
        PlayerPrefs.SetInt("Once", 1);
        G.Level_Complete();
        Run(1);
        Assert.Equal("2_3", PlayerPrefs.GetString("unlockedMissions"));
    }

    [Fact]
    public void MissionTwo_StartsAtIndexFifteen()
    {
        // Mission 2, level 1 is index 15, shown as 16.
        Start(2, 1);
        Assert.Equal(15, G.LevelNo);
        Assert.Equal("16", G.GameUI_Texts[1].text);
    }

    [Fact]
    public void GameOver_ShowsItsReason_ThenTheFailedPanelWithCashAndXp()
    {
        Start();
        PlayerPrefs.SetInt("Cash", 350);
        PlayerPrefs.SetFloat("Xp", 0.5f);
        // The reason code picks the message, and the saved Cash and Xp fill the panel; the failed
        // panel shows within two seconds.
        G.Level_GameOver("CAM");
        Assert.Equal("THEIR SECURITY CAMERAS DETECTED YOU!,YOU CAN'T HIDE NOW.", G.GO_Msg.text);
        Assert.Equal("350", G.Cash_Txt.text);
        Assert.Equal(0.5f, G.Xp_Img.fillAmount);
        Assert.False(G.Gameplay_Panel.activeSelf);
        Run(2);
        Assert.True(G.Lvl_Failed.activeSelf && G.GC_Anim.activeSelf);

        // After ENEMY then FALL, the guards' message is the one shown.
        G.Level_GameOver_Text("ENEMY");
        G.Level_GameOver_Text("FALL");
        Assert.Equal("BRUTAL GUARDS ATTACKS MADE YOU PASS OUT.", G.GO_Msg.text);
    }

    [Fact]
    public void Continue_ByVideoOrCash_ThenBackToPlayWithAtLeastHundredSeconds()
    {
        Start();
        // A video continue prints the rewarded ad, hides its button and shows ContinueBtns[2].
        Assert.Contains("Rewarded ad", Output(G.Vid_Continue_Btn));
        Assert.False(G.ContinueBtns[0].activeSelf);
        Assert.True(G.ContinueBtns[2].activeSelf);

        // A continue costs 500 cash: 499 is refused, and 600 leaves 100.
        PlayerPrefs.SetInt("Cash", 499);
        G.ContinueBtns[2].SetActive(false);
        G.Cash_Continue_Btn();
        Assert.Equal("SORRY,NOT ENOUGH CASH!", G.Msg_Txt.text);
        Assert.False(G.ContinueBtns[2].activeSelf);
        PlayerPrefs.SetInt("Cash", 600);
        G.Cash_Continue_Btn();
        Assert.Equal(100, PlayerPrefs.GetInt("Cash"));
        Assert.Equal("100", G.Cash_Txt.text);
        Assert.Equal("PRESS CONTINUE BUTTON TO RETURN TO GAME", G.Msg_Txt.text);

        // Continue restores 100% health, puts the camera back behind the player and keeps the time
        // left, here about 119 seconds.
        G.Level_GameOver("ENEMY");
        G.Continue();
        Assert.Equal("100%", G.GameUI_Texts[2].text);
        Assert.Equal(G.Player.transform.position + new Vector3(0, 3, -5), G.Cam.transform.position);
        Assert.True(G.Gameplay_Panel.activeSelf);
        Assert.False(G.Lvl_Failed.activeSelf || G.Fader.activeSelf || G.ContinueBtns[2].activeSelf);
        Assert.Equal(1, Time.timeScale);
        Run(0.5f);
        Assert.Equal("119 Secs", G.GameUI_Texts[3].text);
        G.Level_GameOver("WINDOW");
        Run(2);
        Assert.Equal("A GUARD SAW YOU FROM WINDOW AND CALLED FOR BACKUP.", G.GO_Msg.text);
        Assert.True(G.Lvl_Failed.activeSelf);

        Load();
        // Once the timer has run out, Continue grants 100 seconds: "99 Secs" after one frame,
        // below twenty after 81 more seconds, and over again 23 seconds later.
        G.Levels[0].Timer = 12;
        Run(16);
        Assert.True(G.Lvl_Failed.activeSelf);
        G.Continue();
        Run(0.25f);
        Assert.Equal("99 Secs", G.GameUI_Texts[3].text);
        Run(81);
        Assert.True(G.GameUI_Texts[3].GetComponent<Animator>().enabled);
        Run(23);
        Assert.True(G.Lvl_Failed.activeSelf);
    }

    [Fact]
    public void PauseResumeRestartAndMenu()
    {
        Start(1, 4);
        // Pausing sets timeScale to 0, so a second of frames leaves the timer at "119 Secs".
        string Said = Output(G.Level_Paused);
        Assert.True(G.Lvl_Paused.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("Paused, Level 4, 4", Said);
        Assert.Contains("Event: Level 4 Paused", Said);
        Assert.Contains("Pause ad: 3", Said);
        Run(1);
        Assert.Equal("119 Secs", G.GameUI_Texts[3].text);
        G.ResumeBtn();
        Assert.False(G.Lvl_Paused.activeSelf);
        Assert.Equal(1, Time.timeScale);

        // Restart puts timeScale back to 1 and reloads the level, so the old G reads as null.
        Time.timeScale = 0;
        Said = Output(G.RestartBtn);
        Assert.Equal(1, Time.timeScale);
        Assert.True(G == null);
        Assert.Contains("Event: Level 4 Restarted", Said);
        Assert.Contains("Replay ad: 3", Said);

        Start();
        // MenuBtn loads scene 0, and the home ad placement is 2 or 3.
        Said = Output(G.MenuBtn);
        Assert.Equal(0, Application.loadedLevel);
        Assert.Matches("Home ad: [23]", Said);
    }

    [Fact]
    public void Ads_OnTheFirstThreeCloses_AndNoneWithRemoveAds()
    {
        Start();
        string Said = Output(() =>
        {
            // Four closes give three pause ads, with placements 1, 3 and 1.
            for (int i = 0; i < 4; i++)
            {
                G.Close_ContinuePanel();
            }
        });
        Assert.Equal(new[] { "1", "3", "1" }, Said.Split('\n').Where(L => L.StartsWith("Pause ad: ")).Select(L => L.Substring(10).Trim()));

        Start();
        // A remove_ads value of "1" silences every ad call from close, pause and restart.
        PlayerPrefs.SetString("remove_ads", "1");
        Said = Output(() =>
        {
            G.Close_ContinuePanel();
            G.Level_Paused();
            G.RestartBtn();
        });
        Assert.DoesNotContain(" ad: ", Said);
    }

    [Fact]
    public void Hud_ShowsHealthCashAndTips_TheTipOnlyOnce()
    {
        Start();
        // Health 75 reads "75%"; the cash message goes within 1.5 s, the tip within 7.5 s and the
        // stealth images by 8 s, and a second Show_Tip shows nothing.
        G.Count_Health(75);
        Assert.Equal("75%", G.GameUI_Texts[2].text);
        G.Cash_Picked();
        G.Show_Tip();
        G.StealthTip();
        Assert.True(G.Cash_Msg.activeSelf && G.TipText.activeSelf);
        Assert.All(G.Stealth_TImages, Img => Assert.True(Img.activeSelf));
        Run(1.5f);
        Assert.False(G.Cash_Msg.activeSelf);
        Run(6);
        Assert.False(G.TipText.activeSelf);
        Run(0.5f);
        Assert.All(G.Stealth_TImages, Img => Assert.False(Img.activeSelf));
        G.Show_Tip();
        Assert.False(G.TipText.activeSelf);
    }

    [Fact]
    public void Doors_Animations_AndCruisers()
    {
        Start();
        G.Open_PickUPDoor();
        G.Open_PassDoor();
        Assert.True(G.Levels[0].Door_forPickuP.GetComponent<Animator>().enabled);
        Assert.True(G.Levels[0].Doorfor_Pass.GetComponent<Animator>().enabled);
        // Alerting the cruisers disables their view colliders; Call_Animation then shows
        // Animations and hides the gameplay root within two seconds.
        G.Alert_AllCrusiers();
        Assert.All(G.P_Cruiser, C => Assert.False(C.GetComponent<Collider>().enabled));
        G.Call_Animation();
        Run(2);
        Assert.True(G.Animations.activeSelf);
        Assert.False(G.Gameplay.activeSelf);
    }
}

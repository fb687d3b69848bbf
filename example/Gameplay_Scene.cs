// The engine's part: loads the gameplay level as the menu would and builds the scene that the
// inspector describes for the scripts. The example and the tests both load it from here.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the gameplay scene in code, in an order that matters: LoadLevel clears first, explicit
/// fields are set before the reflection pass fills the rest, and that pass runs before its objects
/// are switched on.
/// </summary>
public static class Gameplay_Scene
{
    /// <summary>
    /// Reassigned by each Load; a reference kept from an earlier Load reads as null once that scene
    /// is destroyed.
    /// </summary>
    public static First_Anim_Cam Intro;
    public static Game_Controller Controller;

    public static void Load(int Mission, int Level)
    {
        // Must come first: it destroys every object and every pending Invoke or coroutine, so
        // anything built earlier would be lost.
        Application.LoadLevel(1);
        // Read by the scripts later; Load(1, 3) saves Level 3, and completing that level unlocks
        // "1_4".
        PlayerPrefs.SetInt("Level", Level);
        Make("MissionSelectionUI", null).AddComponent<MissionSelectionUI>().Mission_No = Mission;
        GameObject Sound = Make("SoundController", null);
        Sound.AddComponent<AudioSource>();
        Sound.AddComponent<SoundController>().InGameMusic = new AudioClip { name = "InGameMusic" };

        // Built inactive, so nothing under it gets Awake, Start or Update until it is switched on,
        // as StartGamePlay or a saved FirstAnim does in the tests.
        GameObject Level_A = Make("Level_A", null, false);
        GameObject Parent = Make("Intro", null);
        Parent.AddComponent<AudioSource>();
        Intro = Parent.AddComponent<First_Anim_Cam>();
        Intro.Parent = Parent;
        Intro.Level_AController = Level_A;
        Intro.Player = Animated("Intro_Player", Parent);
        Intro.Enemy = Animated("Intro_Enemy", Parent);
        Intro.Chair = Animated("Chair", Parent);
        Intro.Chair.GetComponent<Animator>().enabled = false;
        Intro.Fader = Make("Intro_Fader", Parent, false);
        Intro.Fader.AddComponent<gameplay_Fade>();
        Intro.Sound = new[] { new AudioClip { name = "Door" }, new AudioClip { name = "Steps" } };

        GameObject G = Make("Game_Controller", Level_A);
        // The alarm source starts disabled; the tests expect it on under twenty seconds and off
        // again at game over.
        G.AddComponent<AudioSource>().enabled = false;
        Controller = G.AddComponent<Game_Controller>();
        Controller.Gameplay = Level_A;
        Controller.Animations = Make("Animations", null, false);
        GameObject Player = Animated("Player", Level_A);
        Player.AddComponent<Player_BehaviourController>();
        Cam_Follow Cam = Make("Camera", Level_A).AddComponent<Cam_Follow>();
        Cam.Player = Player;
        // ReturnMode adds this, so a player at (1, 0, 1) puts the camera at (1, 3, -4).
        Cam.Offset = new Vector3(0, 3, -5);
        Controller.Cam = Cam.gameObject;
        Controller.indicat = Make("Indicator", Level_A);
        Controller.indicat.AddComponent<Indicator>();

        // The template is a root tagged Enemy but inactive, so FindGameObjectsWithTag skips it and
        // counts only active copies.
        Controller.Enemy = Animated("Enemy", null);
        Controller.Enemy.tag = "Enemy";
        Controller.Enemy.SetActive(false);
        Controller.Enemy.AddComponent<Enemy_Behaviour>().Enemy_E = Make("Enemy_E", Controller.Enemy, false);
        // Inactive templates; GameObject.Find sees only active objects, so any Drop_n the tests
        // find is one that was made active.
        Controller.Drop_Objs = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            Controller.Drop_Objs[i] = Make("Drop_" + i, null, false);
        }
        Controller.P_Cruiser = new GameObject[2];
        for (int i = 0; i < 2; i++)
        {
            Controller.P_Cruiser[i] = Make("Cruiser_" + i, Level_A);
            Controller.P_Cruiser[i].AddComponent<Enemy_FrontView>().View_Colliders =
                new[] { Controller.P_Cruiser[i].AddComponent<Collider>() };
        }
        // F_Lock and C_Lock wake only once this inactive parent is switched on.
        GameObject Lock = Make("Lock", Level_A, false);
        Controller.F_Lock = Make("F_Lock", Lock);
        Controller.F_Lock.AddComponent<Moving_Pin>();
        Controller.C_Lock = Make("C_Lock", Lock);
        Controller.Tutorial_Panel = Make("Tutorial_Panel", Level_A);
        Controller.Tutorial_Panel.AddComponent<MainTutorial>().Panels = Many("Tutorial", Controller.Tutorial_Panel);

        // Fields that only need an object: hidden ones at first, texts shown.
        GameObject UI = Make("Canvas", Level_A);
        // Fills each public field that is still null and not HideInInspector, by its type:
        // GameObjects inactive under the Canvas, arrays of three, Texts active, six Texts per
        // array, AudioClips named after the field; fields of other types stay unset.
        foreach (FieldInfo F in typeof(Game_Controller).GetFields())
        {
            if (F.GetValue(Controller) != null || F.IsDefined(typeof(HideInInspector)))
            {
                continue;
            }
            if (F.FieldType == typeof(GameObject))
            {
                F.SetValue(Controller, Make(F.Name, UI, false));
            }
            else if (F.FieldType == typeof(GameObject[]))
            {
                F.SetValue(Controller, Many(F.Name, UI));
            }
            else if (F.FieldType == typeof(Text))
            {
                F.SetValue(Controller, Make(F.Name, UI).AddComponent<Text>());
            }
            else if (F.FieldType == typeof(Text[]))
            {
                // Six covers GameUI_Texts up to index 3 and Passcode_Texts as two rows of three,
                // entries 0-2 and 3-5.
                Text[] Texts = new Text[6];
                for (int i = 0; i < 6; i++)
                {
                    Texts[i] = Make(F.Name + "_" + i, UI).AddComponent<Text>();
                }
                F.SetValue(Controller, Texts);
            }
            else if (F.FieldType == typeof(AudioClip))
            {
                F.SetValue(Controller, new AudioClip { name = F.Name });
            }
        }
        Controller.Xp_Img = Make("Xp_Img", UI).AddComponent<Image>();
        // The timer text ("20 Secs"); its Animator starts off, and the tests expect it on when
        // time runs low.
        Controller.GameUI_Texts[3].gameObject.AddComponent<Animator>().enabled = false;
        // The loop left every GameObject inactive; these four must show when play starts.
        Controller.Gameplay_Panel.SetActive(true);
        Controller.JoyPad.SetActive(true);
        Controller.ContinueBtns[0].SetActive(true);
        Controller.ContinueBtns[1].SetActive(true);

        // Mission 1 is levels 1 to 15, mission 2 starts at index 15.
        Controller.Levels = new Game_Controller.Level_Design[16];
        // One shared layout; only PlayerStart's X follows the index, so index 1 (Level 2) starts
        // the player at (1, 0, 1).
        for (int i = 0; i < 16; i++)
        {
            GameObject L = Make("Level_" + (i + 1), Level_A);
            GameObject[] Route = { At("Route_0", L, 5, 0, 5), At("Route_1", L, 5, 0, 15) };
            // E_Pos[n] pairs with EnemyPostions[n], giving Punch, PistolFire and RifleFire; a
            // Timer of 120 already reads "119 Secs" after the first frame.
            Controller.Levels[i] = new Game_Controller.Level_Design
            {
                Level_name = "Level " + (i + 1),
                E_NotAlert = 1,
                Tip = Make("Tip", L, false),
                PlayerStartPosition = At("PlayerStart", L, i, 0, 1),
                Laptop_Access = At("Laptop", L, 2, 1, 10),
                Passcode_Door = At("Passcode_Door", L, 4, 1, 20),
                LockPickUp_Door = At("LockPickUp_Door", L, 6, 1, 30),
                Door_forPickuP = Door("Door_forPickuP", L),
                Doorfor_Pass = Door("Doorfor_Pass", L),
                First_Lock = Game_Controller.Level_Design.Lock_Term.Laptop,
                Sec_Lock = Game_Controller.Level_Design.Lock_Term.Passcode,
                Third_Lock = Game_Controller.Level_Design.Lock_Term.LockPickUp,
                EnemyPostions = new[] { At("Enemy_0", L, 0, 0, 8), At("Enemy_1", L, 5, 0, 5), At("Enemy_2", L, 9, 0, 25) },
                ExtraObjs = new[] { Make("Extra", L, false) },
                Btns_ToTurnOff = new[] { Make("Btn", L) },
                E_Pos = new[]
                {
                    new Game_Controller.Enemy_Move_Points { AttackType = "Unarmed" },
                    new Game_Controller.Enemy_Move_Points { AttackType = "Pistol", Walk = true, Move_Pos = Route },
                    new Game_Controller.Enemy_Move_Points { AttackType = "Rifle" }
                },
                Timer = 120,
                Door_LockPick_Time = 30
            };
        }
    }

    /// <summary>
    /// Active is applied before any component is added, so a later AddComponent runs Awake only if
    /// this object and all its parents are active.
    /// </summary>
    static GameObject Make(string Name, GameObject Parent, bool Active = true)
    {
        GameObject G = new GameObject(Name);
        G.transform.parent = Parent == null ? null : Parent.transform;
        G.SetActive(Active);
        return G;
    }

    static GameObject[] Many(string Name, GameObject Parent)
    {
        GameObject[] Objs = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            Objs[i] = Make(Name + "_" + i, Parent, false);
        }
        return Objs;
    }

    static GameObject Animated(string Name, GameObject Parent)
    {
        GameObject G = Make(Name, Parent);
        G.AddComponent<Animator>();
        return G;
    }

    /// <summary>
    /// Sets the world position; only the Y angle is set, at X times 10 degrees, so Passcode_Door at
    /// X 4 faces 40.
    /// </summary>
    static GameObject At(string Name, GameObject Parent, float X, float Y, float Z)
    {
        GameObject G = Make(Name, Parent);
        G.transform.position = new Vector3(X, Y, Z);
        G.transform.rotation = Quaternion.Euler(0, X * 10, 0);
        return G;
    }

    /// <summary>
    /// In the tests, Door_NavMeshObstacle finds the NavMeshObstacle on this door's child
    /// "Obstacle".
    /// </summary>
    static GameObject Door(string Name, GameObject Parent)
    {
        GameObject G = Animated(Name, Parent);
        G.GetComponent<Animator>().enabled = false;
        G.AddComponent<DoorController>();
        Make("Obstacle", G).AddComponent<NavMeshObstacle>();
        return G;
    }
}

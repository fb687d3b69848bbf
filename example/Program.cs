// The start: loads a level as the menu would (mission and level from the arguments, else mission
// 1, level 1), plays the intro's animation events, then a few seconds of play, and prints what
// the player would see as it changes.
using System;
using UnityEngine;

int Mission = args.Length > 0 ? int.Parse(args[0]) : 1;
int Level = args.Length > 1 ? int.Parse(args[1]) : 1;
Gameplay_Scene.Load(Mission, Level);
First_Anim_Cam Intro = Gameplay_Scene.Intro;
Game_Controller Controller = Gameplay_Scene.Controller;
string Seen = "";

void Play(float Seconds)
{
    for (float T = 0; T < Seconds; T += 0.25f)
    {
        Engine.Frame(0.25f);
        string Now = !Controller.gameObject.activeInHierarchy ? "" :
            "Level " + Controller.GameUI_Texts[1].text + " | Enemies " + Controller.T_E.text +
            " | Time " + Controller.GameUI_Texts[3].text + (Controller.Mission_Des.activeSelf ? " | Mission description shown" : "");
        if (Now != Seen)
        {
            Console.WriteLine(Now);
            Seen = Now;
        }
    }
}

void Event(string Name, Action Call)
{
    Console.WriteLine("Intro: " + Name);
    Call();
    Play(0.5f);
}

Play(0.5f);
Event("PlaySound", () => Intro.PlaySound(0));
Event("PlaySound", () => Intro.PlaySound(1));
Event("Call_LaughAnim", () => Intro.Call_LaughAnim(1));
Event("Call_GetAngryAnim", () => Intro.Call_GetAngryAnim(1));
Event("Call_ChairAnim", () => Intro.Call_ChairAnim(1));
Event("Fade", () => Intro.Fade(1));
Event("StartGamePlay", Intro.StartGamePlay);
Play(5);

using UnityEngine;

public class GameController : Singleton<GameController>
{
    // Saves the stage after the one just played as "mission_stage" under "unlockedMissions",
    // never lowering what is saved there.
    public void UnlockNextStage()
    {
        int Mission = MissionSelectionUI.instance.Mission_No;
        int Stage = PlayerPrefs.GetInt("Level") + 1;
        string[] Saved = PlayerPrefs.GetString("unlockedMissions", "1_1").Split('_');
        int SavedMission = int.Parse(Saved[0]);
        if (Mission > SavedMission || (Mission == SavedMission && Stage > int.Parse(Saved[1])))
        {
            PlayerPrefs.SetString("unlockedMissions", Mission + "_" + Stage);
        }
    }
}

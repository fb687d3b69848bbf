using UnityEngine;

public class MissionSelectionUI : MonoBehaviour
{
    public static MissionSelectionUI instance;

    // The mission being played, 1 or 2.
    public int Mission_No = 1;

    void Awake()
    {
        instance = this;
    }
}

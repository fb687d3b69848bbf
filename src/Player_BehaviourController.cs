/*
 * Idle requests set the Animator's Idle trigger; Return_Back_toLife also refills Life to 100 and
 * passes it to Game_Controller.Count_Health.
 */
using UnityEngine;

public class Player_BehaviourController : MonoBehaviour
{
    public float Life = 100;

    public void Player_Idle()
    {
        GetComponent<Animator>().SetTrigger("Idle");
    }

    public void PlayerBehaviour_OnBtnReleased()
    {
        Player_Idle();
    }

    public void Return_Back_toLife()
    {
        Life = 100;
        Player_Idle();
        Game_Controller.Instance.Count_Health(Life);
    }
}

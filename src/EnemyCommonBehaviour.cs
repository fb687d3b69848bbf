using UnityEngine;

public class EnemyCommonBehaviour : MonoBehaviour
{
    public enum State
    {
        Unarmed,
        Knife_Or_Rod,
        Pistol,
        Rifle
    }

    public State EnemyType;
    // The attack that the enemy's weapon gives; Game_Controller drops loot by it.
    public string Enemy_Attack;

    protected void Start()
    {
        switch (EnemyType)
        {
            case State.Unarmed:
                Enemy_Attack = "Punch";
                break;
            case State.Knife_Or_Rod:
                Enemy_Attack = "BatAttack";
                break;
            case State.Pistol:
                Enemy_Attack = "PistolFire";
                break;
            case State.Rifle:
                Enemy_Attack = "RifleFire";
                break;
        }
    }

    // Sent by Game_Controller when the level's time runs low.
    public void Alert()
    {
        GetComponent<Animator>().SetTrigger("Alert");
    }
}

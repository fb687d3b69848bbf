/*
 * Adds a start state, walk route, first-enemy flag and child object to the shared enemy setup.
 */
using UnityEngine;

public class Enemy_Behaviour : EnemyCommonBehaviour
{
    public enum Enemy_StartState
    {
        Idle,
        Walk2D
    }

    public GameObject Enemy_E;
    public Enemy_StartState StartState;
    public GameObject[] Enemy_Destinations;
    public bool First_Enemy;
}

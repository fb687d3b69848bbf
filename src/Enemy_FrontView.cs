/*
 * Kill_Colliders disables each collider in View_Colliders; the object stays active.
 */
using UnityEngine;

public class Enemy_FrontView : MonoBehaviour
{
    public Collider[] View_Colliders;

    public void Kill_Colliders()
    {
        foreach (Collider C in View_Colliders)
        {
            C.enabled = false;
        }
    }
}

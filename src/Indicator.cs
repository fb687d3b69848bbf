/*
 * Start lists the active Enemy-tagged objects once; this class never refreshes the list.
 */
using UnityEngine;
using System.Collections.Generic;

public class Indicator : MonoBehaviour
{
    public List<GameObject> Enemies;

    void Start()
    {
        Enemies = new List<GameObject>(GameObject.FindGameObjectsWithTag("Enemy"));
    }
}

/*
 * FadeIn only switches its own GameObject on.
 */
using UnityEngine;

public class gameplay_Fade : MonoBehaviour
{
    public void FadeIn()
    {
        gameObject.SetActive(true);
    }
}

using UnityEngine;

public class Moving_Pin : MonoBehaviour
{
    // Set when the lock was not picked in time.
    public bool False_Lock;
}

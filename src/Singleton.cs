using UnityEngine;

public class Singleton<T> : MonoBehaviour where T : MonoBehaviour, new()
{
    private static T instance;

    // The scene's T, or a new one when the scene has none.
    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = (T)FindObjectOfType(typeof(T));
                if (instance == null)
                {
                    instance = new GameObject(typeof(T).Name).AddComponent<T>();
                }
            }
            return instance;
        }
    }
}

using UnityEngine;

/// <summary>
/// Keeps one AudioController; later copies destroy their own object.
/// </summary>
public class AudioController : MonoBehaviour
{
    private static AudioController instance;

    // Método de inicialización en el Singleton
    public static AudioController Instance
    {
        get
        {
            return instance;
        }
        private set
        {
            instance = value;
        }
    }

    // Método de inicio para configurar la instancia única
    private void Start()
    {
        // Set in Start, not Awake, so Instance stays null until the first Start runs.
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
    }
}

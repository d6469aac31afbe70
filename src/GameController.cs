using UnityEngine;

/// <summary>
/// Runs the rounds one after another and counts down the current one's time. After the last round
/// it starts again from the first, one difficulty higher, up to 3.
/// </summary>
public class GameController : MonoBehaviour
{
    public static GameController Instance;
    public Animator TelonAnimator;
    public Partida[] partidas;
    public int dificultad = 1;

    int actual;
    bool tiempoAgotado;
    bool terminada;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        IniciarPartida();
    }

    void Update()
    {
        Partida partida = partidas[actual];
        if (tiempoAgotado)
        {
            return;
        }
        partida.tiempoRestante -= Time.deltaTime;
        // The round's own result goes with it, once.
        if (partida.tiempoRestante <= 0)
        {
            tiempoAgotado = true;
            partida.TerminarPartida(partida.victoria);
        }
    }

    void IniciarPartida()
    {
        Partida partida = partidas[actual];
        tiempoAgotado = false;
        terminada = false;
        partida.dificultad = dificultad;
        partida.gameObject.SetActive(true);
        partida.IniciarPartida();
        Debug.Log("Partida " + partida.gameObject.name + " iniciada, dificultad " + dificultad);
    }

    /// <summary>
    /// Only the current round's first report counts.
    /// </summary>
    public void PartidaTerminada(Partida partida)
    {
        if (partida != partidas[actual] || terminada)
        {
            return;
        }
        terminada = true;
        Debug.Log("Partida " + partida.gameObject.name + " terminada: " + (partida.victoria ? "victoria" : "derrota"));
        partida.gameObject.SetActive(false);
        actual++;
        if (actual == partidas.Length)
        {
            actual = 0;
            dificultad = Mathf.Min(dificultad + 1, 3);
        }
        IniciarPartida();
    }
}

/*
 * Runs a press-or-don't round. IniciarPartida flips a coin for apretar, shows the matching sign
 * for 1.5 seconds and sets the time by difficulty. A click on a BurbujaExplosiva below it marks
 * apretado and calls Detener, which sets victoria to whether apretado matches apretar; Update also
 * calls Detener once when tiempoRestante drops below 1. When TerminarPartida is called, a win
 * shows Win and plays yupi. A loss plays c4, then after 1.8 seconds shows End and the explosion.
 * Both paths end in terminar.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class NoApretar : Partida
{
    [SerializeField] public bool apretado;
    [SerializeField] private bool apretar;
    [SerializeField] private AudioSource explosion;
    [SerializeField] private GameObject Win;
    [SerializeField] private GameObject End;
    [SerializeField] private bool bandera;
    [SerializeField] private AudioSource yupi;
    [SerializeField] public bool bandera2 = true;

    [SerializeField] private GameObject cartelApretar;
    [SerializeField] private GameObject cartelNoApretar;

    AudioSource c4;
    // Start is called before the first frame update
    void Start()
    {
        c4 = GetComponent<AudioSource>();
        IniciarPartida();

    }
    private void Update()
    {
        if (tiempoRestante < 1f && bandera == false)
        {
            Detener();
            bandera = true;
        }
    }

    public override void IniciarPartida()
    {
        base.IniciarPartida();
        bandera = false;
        bandera2 = true;
        apretado = false;
        definirDificultad();
        desactivarCarteles();
        // Integer Range excludes 2, so this is an even draw between 0 and 1.
        apretar = Random.Range(0, 2) == 1;
        activarCarteles();
        Invoke("desactivarCarteles", 1.5f);
        Win.SetActive(false);
        End.SetActive(false);
        // Before any click apretado is false, so the round starts as won exactly when the order is
        // not to press.
        victoria = apretar == false;


    }

    protected override void AparecerCartel()
    {

    }

    protected override void DesaparecerCartel()
    {

    }

    private void activarCarteles()
    {
        if (apretar)
        {
            cartelApretar.SetActive(true);
        }
        else
        {
            cartelNoApretar.SetActive(true);
        }

    }
    private void desactivarCarteles()
    {
        cartelApretar.SetActive(false);
        cartelNoApretar.SetActive(false);
    }

    private void definirDificultad()
    {
        if (dificultad == 1)
        {
            tiempoRestante = 3;
        }
        if (dificultad == 2)
        {
            tiempoRestante = 2.2f;

        }
        if (dificultad == 3)
        {
            tiempoRestante = 1.7f;

        }
    }
    void Ganar()
    {
        Win.SetActive(true);
        yupi.Play();

    }

    void perder()
    {
        End.SetActive(true);
        explosion.Play();
        CancelInvoke();
        Invoke("terminar", 1.5f);
    }

    public override void TerminarPartida(bool victoria)
    {
        if (victoria)
        {
            // CancelInvoke clears every pending Invoke on this object, including a
            // desactivarCarteles still waiting, before terminar is scheduled.
            CancelInvoke();
            Invoke("terminar", 1.4f);
            Ganar();
            
        }
        else
        {
            reproducirSonido();
            Invoke("perder", 1.8f);
        }
    }

    public void Detener()
    {
        if (apretado != apretar)
        {
            victoria = false;
        }
        if (apretado == apretar)
        {
            victoria = true;
        }
    }
    public void reproducirSonido()
    {
        
        c4.Play();
        bandera2 = false;
    }
}

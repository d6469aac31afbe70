using UnityEngine;


/// <summary>
/// Round controller for the dodge round, and the cactus chase's end screen. Like camaraScript, it
/// shows its end screen one second after the timer drops below 1.
/// </summary>
public class edgecollider : Partida
{


    [SerializeField]
    private spawnPoint spawn;

    private EdgeCollider2D boundaryCollider;
   
    public GameObject burbuja;


    Camera cam;
    bool bandera;

    public Transform posicionInicial;

    public GameObject[] finalJuego;


    
    public override void IniciarPartida(){
        base.IniciarPartida();
        bandera = false;
        // The spawn point must get the difficulty before Reiniciar so that it restarts with the
        // right settings.
        spawn.dificultad = dificultad;
        spawn.Reiniciar(); 
        victoria = true;
        burbuja.transform.position = posicionInicial.position;

        finalJuego[0].SetActive(false);
        finalJuego[1].SetActive(false);
    }
    void Start() {
        // Obtener el EdgeCollider2D del objeto actual
        boundaryCollider = GetComponent<EdgeCollider2D>();
        cam = GetComponent<Camera>();
        // Without an EdgeCollider2D, Start only logs the error and stops there.
        if (boundaryCollider == null) {
            Debug.LogError("EdgeCollider2D no encontrado. Asegúrate de que el objeto tenga el componente EdgeCollider2D.");
            return;
        }
    }

    void Update()
    {
        // The flag limits this to one scheduled pantallaFinal per round. IniciarPartida clears it.
        if(tiempoRestante <1f & !bandera){
            
            tiempoRestante = 2f;

            Invoke("pantallaFinal",1f);
            bandera = true;
        } 
    }
    /// <summary>
    /// Called when the player dies. It makes the same one-time schedule as the timer path.
    /// </summary>
    public void detenerTodo(){

        if(!bandera){
            tiempoRestante = 2f;
            Invoke("pantallaFinal",1f);
            bandera = true;
        }
    }

    /// <summary>
    /// Shows finalJuego[0] on a win or finalJuego[1] on a loss.
    /// </summary>
    private void pantallaFinal(){
        if (victoria == true){
            finalJuego[0].SetActive(true);
        } else {
            finalJuego[1].SetActive(true);
        }
    }
}

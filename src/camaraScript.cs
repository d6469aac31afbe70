/*
 * Controls a round in which a wind-pushed body (manejarViento) avoids spawned hazards.
 * IniciarPartida picks the duration by difficulty, revives the body and hides both end screens.
 * detenerTodo(true) puts the body in its falling death state. The first such call in a round, or
 * the timer dropping below 1, schedules pantallaFinal one second later, and bandera keeps this to
 * once per round. pantallaFinal halts the child spawner, freezes the body and shows the win or the
 * loss screen according to victoria.
 */
using UnityEngine;

public class camaraScript : Partida
{
    private Camera cam;
    [SerializeField]
    private Animator animator;
    [SerializeField]
    private Rigidbody2D rb;
    public GameObject[] finalJuego;
    bool bandera;
   
    

    public override void IniciarPartida(){


        // Difficulty 1, 2 or 3 gives 6, 7 or 8 seconds. Any other value leaves duracionPartida as
        // it was.
        if(dificultad == 1){
            duracionPartida = 6f;
        }
        if (dificultad == 2){
            duracionPartida = 7f;

        }
        if (dificultad == 3 ){
            duracionPartida = 8f;
        }
        
        

        base.IniciarPartida();

        // With false, the colliders become solid again, the death animation is cleared and the
        // body has no gravity or velocity.
        detenerTodo(false);
        
        

        rb.gameObject.transform.position = rb.GetComponent<manejarViento>().posicionInicial.position;
        
        bandera = false;

        GetComponentInChildren<spawner>().bandera = true;
        GetComponentInChildren<spawner>().dificultad = dificultad;
        rb.GetComponent<manejarViento>().bandera = true;

        finalJuego[0].SetActive(false);
        finalJuego[1].SetActive(false);
        

        animator.SetBool("muerte", false);
        rb.gravityScale= 0;

        rb.velocity = Vector3.zero;
        rb.SetRotation(0);
        rb.GetComponent<manejarViento>().vivo = true;

        // victoria starts true. manejarViento sets it to false when the body dies.
        victoria = true; 

        cam = GetComponent<Camera>();
    }
    public void detenerTodo(bool estado){
        foreach (Collider2D colisionador in GetComponents<Collider2D>() ){

            colisionador.isTrigger = estado;
        }
 

        animator.SetBool("muerte",estado);
        rb.gravityScale= estado ? 1 : 0; // ternario xd
        rb.velocity = estado? Vector2.down*2: Vector2.zero; // ternario xd
        
        


        // manejarViento calls detenerTodo(true) every frame while the body is dead, so bandera
        // stops pantallaFinal from being invoked again each frame.
        if (!bandera && estado == true){
            tiempoRestante = 2f;
            Invoke("pantallaFinal",1f);
            bandera = true;
        }

        
        
    }

    /// <summary>
    /// Clearing bandera on manejarViento stops mouse input from pushing the frozen body while the
    /// end screen shows.
    /// </summary>
    private void pantallaFinal(){ 
        

        GetComponentInChildren<spawner>().destruirTodo();
        GetComponentInChildren<spawner>().DetenerVelocidadDeEnemigos();

        
        rb.velocity = Vector2.zero;
        rb.angularVelocity = 0;
        rb.SetRotation(0);
        

        rb.GetComponent<manejarViento>().bandera = false;
        

        if (victoria == true){
                finalJuego[0].SetActive(true);
            } else {
                finalJuego[1].SetActive(true);
            }
        
        
    }

    /// <summary>
    /// The base runs first, and then the body enters its death state, which also schedules the end
    /// screen.
    /// </summary>
    public override void TerminarPartida(bool victoria)
    {
        base.TerminarPartida(victoria);
        detenerTodo(true);
    }

    
    void Start()
    {
    }

    void Update()
    {
        // For example, when the timer goes from 1.02 to 0.99 the end screen shows one second
        // later. bandera keeps this from repeating.
        if(tiempoRestante <1f & !bandera){
            
            tiempoRestante = 2f;

            Invoke("pantallaFinal",1f);
            bandera = true;
        } 
    }
}

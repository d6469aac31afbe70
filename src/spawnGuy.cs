/*
 * Runs the catching round. While victoria holds, Update spawns a random cubo prefab at a random
 * point every tiempoEnemigos seconds, parented here so that each cubo can report back. Difficulty
 * sets the interval, the rising force handed to each cubo and the fall gravity. A missed cubo
 * turns victoria off and zeroes tiempoRestante through pantalla. TerminarPartida clears the
 * spawned items, and on a loss it shows fondo and delays terminar by one second.
 */
using System.Collections.Generic;
using UnityEngine;

public class spawnGuy : Partida
{
   
    [SerializeField]
    private Transform[] posiciones;

    [SerializeField]
    private GameObject[] enemigos;

    /// <summary>
    /// Seconds since the last spawn. It resets to 0 each time an item appears.
    /// </summary>
    private float tiempoSiguienteEnemigo;
    [SerializeField]
    private float tiempoEnemigos;
    public AudioSource atrapar;
    
    public bool spawnBandera = true;

    public Camera cam;
    public bool vivo;

    /// <summary>
    /// Taken from one of the three Inspector values according to difficulty, and handed to each
    /// cubo as its upward force after a catch.
    /// </summary>
    float multiplicador;
    public float multiplicador1;
    public float multiplicador2;
    public float multiplicador3;
    /// <summary>
    /// Entries whose objects have been destroyed compare equal to null, so every loop over this
    /// list checks for null first.
    /// </summary>
    private List<Rigidbody2D> enemigosRigidbody = new List<Rigidbody2D>();

    public Animator animator;

    public GameObject fondo;


    void Start()
    {
        
    }

    

    public override void IniciarPartida()
    {

        base.IniciarPartida();

         // fondo is hidden at the start and shown only on a loss.
         fondo.SetActive(false);

        spawnBandera = true;

        destruirEnemigos();

        victoria = true; 

        // Starting from 0, the first item appears after a full interval, for example 1.5 s on
        // difficulty 2.
        tiempoSiguienteEnemigo = 0;

        // All three difficulties give 7 s. Any other value keeps the previous interval and
        // multiplier.
        if(dificultad == 1){
            tiempoEnemigos = 2f;
            tiempoRestante = 7f;
            multiplicador = multiplicador1;
        }

        if(dificultad == 2){
            tiempoEnemigos = 1.5f;
            tiempoRestante = 7f;
            multiplicador = multiplicador2;
        }

        if (dificultad == 3){
            tiempoEnemigos = 0.7f;
            tiempoRestante = 7f;
            multiplicador = multiplicador3;

        }
    }

    private void destruirEnemigos(){

         if(enemigosRigidbody.Count > 0){
            foreach(Rigidbody2D rb in enemigosRigidbody){
                if (rb != null){
                   Destroy(rb.gameObject);
                }
            }
        }
    }

    public override void TerminarPartida(bool victoria)
    {
        if(!victoria){


            destruirEnemigos();
            fondo.SetActive(true);
            Invoke(nameof(terminar),1);
            // This stops spawn from placing items even while victoria is still true.
            spawnBandera = false;
        }else{
            
            
            destruirEnemigos();
            terminar();
        }
        
    }

    void Update()
    {   
        // A missed cubo sets victoria to false, which stops spawning.
        if (victoria){
            
        

            tiempoSiguienteEnemigo += Time.deltaTime;
            if(tiempoSiguienteEnemigo >= tiempoEnemigos){
                tiempoSiguienteEnemigo = 0;
                
                spawn();
            }

        }
    }

    void spawn(){
        
        if(spawnBandera){
           

            int indiceElemento = Random.Range(0, enemigos.Length);
            int indiceposicion = Random.Range(0, posiciones.Length);

        // Parenting here lets each cubo find this controller through GetComponentInParent.
        GameObject enem = Instantiate(enemigos[indiceElemento], posiciones[indiceposicion].position, Quaternion.identity, transform);

            enem.GetComponent<cubo>().atrapar = atrapar;
            enem.GetComponent<cubo>().multiplicador = multiplicador;
        Rigidbody2D rbenem= enem.GetComponent<Rigidbody2D>();

        if (rbenem != null)
        {
            // Añadir el enemigo a la lista
            enemigosRigidbody.Add(rbenem);

            // Difficulty 1, 2 or 3 gives a gravity of 0.3, 0.5 or 1, so items fall faster on
            // harder levels.
            if(dificultad == 1){
                rbenem.gravityScale= 0.3f ;
                
            } else if (dificultad == 2){
                rbenem.gravityScale = 0.5f ;
            }else if (dificultad == 3){
                rbenem.gravityScale = 1f ;
            }
            
        }
            
        }else {
            spawnBandera = false;
        }

        
    }

    /// <summary>
    /// Zeroes the remaining time. cubo calls this when an item reaches limite uncaught.
    /// </summary>
    public void pantalla(){

        
        tiempoRestante =0;
        
        
    }

    /// <summary>
    /// Null entries are collected first and removed after the loop, because removing from a List
    /// during foreach throws InvalidOperationException.
    /// </summary>
    void DetenerVelocidadDeEnemigos()
    {   

        List<Rigidbody2D> destruidos = new List<Rigidbody2D>();
        // Ahora recorremos la lista de enemigos para detenerles la velocidad
        foreach (Rigidbody2D rb in enemigosRigidbody)
        {
            if(rb != null){
                rb.velocity = Vector2.zero;
            
                // También podríamos detener la gravedad si es necesario
                rb.gravityScale = 0f;
            }else{
                destruidos.Add(rb);
            }
       
        }

        foreach(Rigidbody2D rb1 in destruidos){

            enemigosRigidbody.Remove(rb1);
        }
    }

}

/*
 * Spawns hazards for the wind round at random points inside the box spanned by puntos, at an
 * interval set by difficulty, and also sets the player's push strength pj.intensidad. It runs
 * until destruirTodo clears bandera. Once pj is dead it stops spawning and freezes every tracked
 * hazard each frame. camaraScript sets bandera and dificultad at the start of a round and calls
 * destruirTodo from its end screen.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class spawner : MonoBehaviour
{
    /// <summary>
    /// Each hazard is destroyed 6 s after it spawns, which leaves null entries here until
    /// DetenerVelocidadDeEnemigos prunes them.
    /// </summary>
    private List<Rigidbody2D> enemigosRigidbody = new List<Rigidbody2D>();
    float minX;
    float minY;
    float maxX;
    float maxY;
    [SerializeField]
    private Transform[] puntos;

    [SerializeField]
    private GameObject[] enemigos;

    [SerializeField]
    private float tiempoEnemigos;
    private float tiempoSiguienteEnemigo;
    
    

    public manejarViento pj;
    public int dificultad;

    public bool bandera = true;
    
    void Start()

    {
    }

    /// <summary>
    /// Only clears bandera so that Update returns early. Hazards already spawned stay until their
    /// 6-second timer destroys them.
    /// </summary>
    public void destruirTodo()
    {   
        bandera = false;
    }
    void Update()
    {

        if (!bandera){
            return;
        };

        // The box is recomputed each frame, so moving points move the spawn area. Points at x -3
        // and 5 give x values between -3 and 5.
        maxX = puntos.Max(punto => punto.position.x);
        minX = puntos.Min(punto => punto.position.x);
        
        maxY = puntos.Max(punto => punto.position.y);
        minY = puntos.Min(punto => punto.position.y);


       tiempoSiguienteEnemigo += Time.deltaTime;
        if( pj.vivo){

            // Reapplied every frame while pj is alive. Difficulty 1, 2 or 3 gives intervals of 1,
            // 1.5 and 0.2 s and push strengths of 6, 4 and 3.
            if(dificultad == 1){
            tiempoEnemigos = 1f;
            pj.intensidad = 6;
        } else if(dificultad == 2){
            tiempoEnemigos = 1.5f;
            pj.intensidad = 4;
        } else if(dificultad == 3){
            tiempoEnemigos = 0.2f;
            pj.intensidad = 3;
            
        }
        }


        // The timer keeps counting after death, but no hazard spawns once pj is dead.
        if (tiempoSiguienteEnemigo >= tiempoEnemigos && pj.vivo){
            tiempoSiguienteEnemigo = 0;
            spawn();
        }

        if (!pj.vivo){

                DetenerVelocidadDeEnemigos();
            
        }
    }

    void spawn(){
        int indice = Random.Range(0,enemigos.Length);
        
         // Hazards are placed at z 1, at a random x and y inside the box of puntos.
         Vector3 spawnPoint = new Vector3(Random.Range(minX,maxX) ,Random.Range(minY,maxY),1);

        GameObject ene = Instantiate(enemigos[indice], spawnPoint, Quaternion.identity);

        Rigidbody2D rbEnemy = ene.GetComponent<Rigidbody2D>();

        if (rbEnemy != null)
        {
            // Añadir el enemigo a la lista
            enemigosRigidbody.Add(rbEnemy);

            if(dificultad == 1){
                rbEnemy.gravityScale= 0.3f ;
                
            } else if (dificultad == 2){
                rbEnemy.gravityScale = 0.5f ;
            }else if (dificultad == 3){
                rbEnemy.gravityScale = 1f ;
            }
            
        }

        // Applies to every hazard, whether or not it has a Rigidbody2D and is in the list.
        Destroy(ene, 6f);


    }

    /// <summary>
    /// Null entries are gathered first and removed after the loop, because changing a List during
    /// foreach throws InvalidOperationException.
    /// </summary>
    public void DetenerVelocidadDeEnemigos()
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

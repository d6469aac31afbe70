/*
 * Spawns bouncing enemies under objetoPadre and keeps their Rigidbody2D components in
 * enemigosRigidbody. Start is empty, so nothing spawns until Reiniciar is called: it destroys the
 * current enemies, sets Pj.vivo back to true and runs spawn, whose count and layout depend on
 * dificultad. While Pj.vivo is false, Update zeroes every tracked enemy's velocity and gravity
 * each frame and prunes destroyed entries.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class spawnPoint : MonoBehaviour
{
    [SerializeField] private GameObject[] enemigos;
    [SerializeField] Transform[] posiciones; 
    /// <summary>
    /// This list can hold entries that compare equal to null once their enemy is destroyed;
    /// Reiniciar and DetenerVelocidadDeEnemigos prune them.
    /// </summary>
    private List<Rigidbody2D> enemigosRigidbody = new List<Rigidbody2D>();
    [SerializeField] Transform objetoPadre;
    public MoveToClick Pj;
    InfiniteBounce bounce;
    public int dificultad;
    void Start()
    {
        
    }

   public void Reiniciar()
    {
        // Eliminar los enemigos existentes antes de respawnear.
        foreach (Rigidbody2D rigidbody2D in enemigosRigidbody)
        {
            // Destroy is deferred to the end of the frame, so these entries do not yet compare
            // equal to null for the RemoveAll below and may stay in the list after respawning.
            if (rigidbody2D != null)
            {
                Destroy(rigidbody2D.gameObject);
            }
        }

        // Elimina las referencias nulas de la lista.
        enemigosRigidbody.RemoveAll(rb => rb == null);

        // Restablece el estado del personaje principal.
        Pj.vivo = true;

        // Respawnear enemigos nuevamente.
        spawn();
    }
    void Update()
    {
        // This runs every frame while Pj.vivo is false, so enemies stay frozen even if something
        // else sets their velocity again.
        if (Pj.vivo == false)
        {
            // Llama a la función para detener la velocidad de los enemigos
            DetenerVelocidadDeEnemigos();
        }
    }

    void spawn()
    {
         // speed is written on the first prefab before cloning, so clones of enemigos[0] start
         // with it while clones of other prefabs keep their own value.
         bounce = enemigos[0].GetComponent<InfiniteBounce>();

        // A dificultad outside 1 to 3 spawns nothing.
        if (dificultad == 1)
        {
            bounce.speed = 3;
            int numeroAleatorioEnemigo = UnityEngine.Random.Range(0, enemigos.Length);
            int numeroAleatorioPosicion = UnityEngine.Random.Range(0, posiciones.Length);
            // A random prefab at a random position; SetParent keeps the world position by default.
            GameObject InstantiatedEnemigo = Instantiate(enemigos[numeroAleatorioEnemigo], posiciones[numeroAleatorioPosicion].transform.position, Quaternion.identity);
            InstantiatedEnemigo.transform.SetParent(objetoPadre); // Hacer que el enemigo sea hijo del objeto padre
            Rigidbody2D enemigoRigidbody = InstantiatedEnemigo.GetComponent<Rigidbody2D>();
            enemigosRigidbody.Add(enemigoRigidbody);
        }
        if (dificultad == 2)
        {
            bounce.speed = 4;
            int numeroAleatorioEnemigo = UnityEngine.Random.Range(0, enemigos.Length);
            int numeroAleatorioPosicion = UnityEngine.Random.Range(0, posiciones.Length);
            int numeroAleatorioPosicionDos;

            // Redraws until the second position differs from the first, so posiciones needs at
            // least two entries or this loop never ends. Both enemies use the same prefab.
            do
            {
                numeroAleatorioPosicionDos = UnityEngine.Random.Range(0, posiciones.Length);
            } while (numeroAleatorioPosicion == numeroAleatorioPosicionDos);
            GameObject InstantiatedEnemigo = Instantiate(enemigos[numeroAleatorioEnemigo], posiciones[numeroAleatorioPosicion].transform.position, Quaternion.identity);
            GameObject InstantiatedEnemigodos = Instantiate(enemigos[numeroAleatorioEnemigo], posiciones[numeroAleatorioPosicionDos].transform.position, Quaternion.identity);
            InstantiatedEnemigo.transform.SetParent(objetoPadre); // Hacer que el enemigo sea hijo del objeto padre
            InstantiatedEnemigodos.transform.SetParent(objetoPadre);
            Rigidbody2D enemigoRigidbody = InstantiatedEnemigo.GetComponent<Rigidbody2D>();
            Rigidbody2D enemigoRigidbodydos = InstantiatedEnemigodos.GetComponent<Rigidbody2D>();
            enemigosRigidbody.Add(enemigoRigidbody);
            enemigosRigidbody.Add(enemigoRigidbodydos);

        }
        if (dificultad == 3)
        {
            Debug.Log("AJSDHJNOASDHJNASJDNJASKDJNHADS");
            bounce.speed = 5;
            // Fixed layout: enemigos[0] at posiciones 0 and 1 and enemigos[1] at 2 and 3, so this
            // level needs at least two prefabs and four positions.
            GameObject InstantiatedEnemigo = Instantiate(enemigos[0], posiciones[0].transform.position, Quaternion.identity);
            GameObject InstantiatedEnemigodos = Instantiate(enemigos[0], posiciones[1].transform.position, Quaternion.identity);
            
            GameObject InstantiatedEnemigotres = Instantiate(enemigos[1], posiciones[2].transform.position, Quaternion.identity);
            GameObject InstantiatedEnemigocuatro = Instantiate(enemigos[1], posiciones[3].transform.position, Quaternion.identity);
            InstantiatedEnemigo.transform.SetParent(objetoPadre);
            InstantiatedEnemigodos.transform.SetParent(objetoPadre);
            InstantiatedEnemigotres.transform.SetParent(objetoPadre);
            InstantiatedEnemigocuatro.transform.SetParent(objetoPadre);



            Rigidbody2D enemigoRigidbody = InstantiatedEnemigo.GetComponent<Rigidbody2D>();
            Rigidbody2D enemigoRigidbodydos = InstantiatedEnemigodos.GetComponent<Rigidbody2D>();
            Rigidbody2D enemigoRigidbodytres = InstantiatedEnemigotres.GetComponent<Rigidbody2D>();
            Rigidbody2D enemigoRigidbodycuatro = InstantiatedEnemigocuatro.GetComponent<Rigidbody2D>();
            enemigosRigidbody.Add(enemigoRigidbody);
            enemigosRigidbody.Add(enemigoRigidbodydos);
            enemigosRigidbody.Add(enemigoRigidbodytres);
            enemigosRigidbody.Add(enemigoRigidbodycuatro);
        }
       

    }
    private void DetenerVelocidadDeEnemigos()
    {
        // Entries to drop are gathered first, because removing from a List while a foreach walks
        // it throws InvalidOperationException.
        List<Rigidbody2D> objetosAEliminar = new List<Rigidbody2D>();

        foreach (Rigidbody2D rigidbody2D in enemigosRigidbody)
        {
            if (rigidbody2D != null)
            {
                rigidbody2D.velocity = Vector2.zero;
                // Gravity is zeroed as well as velocity, so the body does not start falling once
                // stopped.
                rigidbody2D.gravityScale = 0f;
            }
            else
            {
                // Marcar el objeto nulo para eliminarlo.
                objetosAEliminar.Add(rigidbody2D);
            }
        }

        // Eliminar objetos marcados fuera del bucle foreach.
        foreach (Rigidbody2D objetoAEliminar in objetosAEliminar)
        {
            enemigosRigidbody.Remove(objetoAEliminar);
        }
    }
    void Reanudar ()
    {
    }
}

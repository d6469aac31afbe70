/*
 * Runs the cactus chase round. It spawns NavMesh cacti as its children according to difficulty,
 * moves the player's bubble to spawnBurbuja, bakes the NavMesh and resets the player's
 * MoveToClickVaquero flags. IACactus reads burbuja from this component to know what to chase.
 * MoveToClickVaquero calls TerminarPartida(false) when the player is caught, which redirects the
 * agents and hides the cacti a second later. IniciarPartida also runs from Start.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using NavMeshPlus.Components;
using UnityEngine.SceneManagement;



public class controlar : Partida
{
    /// <summary>
    /// Holds only the current round's cacti. Speed tuning, stopping and hiding all go through this
    /// list.
    /// </summary>
    private List<GameObject> cactusEnemigos = new List<GameObject>();
    public Transform burbuja;
    public Transform spawnBurbuja;

    public Transform[] spawn;

    public GameObject cactusPrefab;

    public GameObject navmesh;

    void Start()
    {
        IniciarPartida();
    }

    public override void IniciarPartida()
    {
        base.IniciarPartida();
        spawnearEnemigos();
        burbuja.transform.position = spawnBurbuja.transform.position;

        NavMeshSurface navmeshsurface = navmesh.GetComponent<NavMeshSurface>();
        // The surface object is turned -90 degrees about x and set to collect render meshes before
        // the bake at the end of this method.
        navmesh.transform.rotation = Quaternion.Euler(-90, 0, 0);
        navmeshsurface.useGeometry = NavMeshCollectGeometry.RenderMeshes;
        victoria = true; 

        MoveToClickVaquero mtc = burbuja.GetComponent<MoveToClickVaquero>();
        mtc.terminado = false;
        

        mtc.vivo = true;
        // The bake runs after the cacti and the bubble are in place.
        navmeshsurface.BuildNavMesh();

    }

    void spawnearEnemigos(){

        // The cacti of earlier rounds go, so the list holds only this round's.
        foreach (GameObject cactus in cactusEnemigos)
        {
            Destroy(cactus);
        }
        cactusEnemigos.Clear();

        int cantenem = 0;
        // Difficulty 1, 2 or 3 gives 1, 2 or 4 cacti, and any other value gives none. spawn needs
        // at least that many points.
        if(dificultad == 1 ){
            cantenem = 1;
        }

        if(dificultad == 2 ){
            cantenem = 2;
        }

        if(dificultad == 3){
            cantenem = 4;
        }

        for (int i = 0; i < cantenem; i++)
        {
            // Parenting to this controller lets each IACactus find it through GetComponentInParent
            // and take burbuja as its target.
            GameObject cactus = Instantiate(cactusPrefab, spawn[i].transform.position, Quaternion.identity, transform);
            cactusEnemigos.Add(cactus);
        }

        setDificultad();

    }
    /// <summary>
    /// The indexes rely on the counts from spawnearEnemigos. Difficulty 3, for instance, gives
    /// speeds of 4, 6, 6.5 and 6.5.
    /// </summary>
    void setDificultad(){
        if (dificultad == 1)
        {
            cactusEnemigos[0].GetComponent<NavMeshAgent>().speed = 5;
        }
        if (dificultad == 2)
        {
            cactusEnemigos[0].GetComponent<NavMeshAgent>().speed = 5 ;
            cactusEnemigos[1].GetComponent<NavMeshAgent>().speed = 6 ;
        }
        if (dificultad == 3)
        {
            cactusEnemigos[0].GetComponent<NavMeshAgent>().speed = 4 ;
            cactusEnemigos[1].GetComponent<NavMeshAgent>().speed = 6 ;
            cactusEnemigos[2].GetComponent<NavMeshAgent>().speed = 6.5f;
            cactusEnemigos[3].GetComponent<NavMeshAgent>().speed = 6.5f;
        }
    }

    /// <summary>
    /// Each agent's destination becomes this controller's own position.
    /// </summary>
    public void detener()
    {

        foreach (GameObject cactus in cactusEnemigos)
        {
            NavMeshAgent agent = cactus.GetComponent<NavMeshAgent>();

            // Detener el agente actual
            agent.SetDestination(transform.position);
        }

        // One second later every cactus is deactivated. The objects stay in the list until the
        // next spawnearEnemigos destroys them.
        Invoke("desactivar", 1);
        
    }

    public void desactivar()
    {
        foreach (GameObject cactus in cactusEnemigos)
        {
            cactus.SetActive(false);
        }
    }

    

    public override void TerminarPartida(bool victoria)
    {
        base.TerminarPartida(victoria);
        detener();
    }

    void Update()
    {


    }


}

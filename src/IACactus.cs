using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// Chases objetivo on the navmesh until it touches the player, then stays where it is.
/// </summary>
public class IACactus : MonoBehaviour
{

    public Transform objetivo; // El objetivo hacia el cual el enemigo se moverá

    public bool victoria= true;
    private NavMeshAgent agente;

    // Start is called before the first frame update
    void Start()
    {
        agente = GetComponent<NavMeshAgent>();
        objetivo = GetComponentInParent<controlar>().burbuja;
        // Inicializamos el componente NavMeshAgent

        agente.updateRotation = false;
        agente.updateUpAxis = false;
    }

    // Update is called once per frame
    void Update()
    {       
        Debug.Log(victoria);
        if (victoria == true)
        {
            // Actualizamos la posición del destino a la del jugador
            agente.SetDestination(objetivo.position); // Establecemos el nuevo destino del enemigo
        } else {
            agente.SetDestination(transform.position);
        }
    }

    void OnTriggerEnter2D(Collider2D collision){

        if(collision.CompareTag("player")){
            // Turning this false makes Update hold position every frame from now on.
            victoria = false;

        }
        
        
    }
    
}

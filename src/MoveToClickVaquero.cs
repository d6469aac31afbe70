using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Moves the player in a straight line to the clicked point. An enemy collision ends the round
/// once.
/// </summary>
public class MoveToClickVaquero : MonoBehaviour
{
    public float moveSpeed = 5f; // Velocidad a la que se mueve el objeto
    public bool  vivo= true;
    private Vector3 targetPosition; // Almacena la posición objetivo del objeto
    private bool isMoving = false; // Indica si el objeto está en movimiento
    private float stopThreshold = 0.1f; // Margen a partir del cual el objeto se detiene

    Camera cam;

    public Rigidbody2D rb;
    Animator animator;


    controlar controlador;
    private Vector3 previousPosition;
    public bool terminado;
    
    void Start(){
        controlador = GetComponentInParent<controlar>();
        rb = GetComponent<Rigidbody2D>();
        animator = GetComponent<Animator>();
        cam = GetComponentInParent<Camera>();
        previousPosition = transform.position;
    }
    
    void Update()
    {
        // Comparar la posición actual con la anterior
        if ((Vector2)rb.transform.position != (Vector2)previousPosition)
        {
            // Si ha cambiado, activa el Trigger para animar
            animator.SetBool("semueve",true);
        } else {
            animator.SetBool("semueve",false);
        }
        previousPosition = transform.position; // Actualizamos la posición anterior

        if(vivo == true){
            
                if (Input.GetMouseButtonDown(0))
                {
                    targetPosition = cam.ScreenToWorldPoint(Input.mousePosition);
                    // z is fixed at 1, so the target stays on the sprites' plane and not on the
                    // camera's.
                    targetPosition = new Vector3(targetPosition.x, targetPosition.y, 1);

                    // Si el objeto ya está en movimiento, lo detenemos y comenzamos un nuevo movimiento
                    if (isMoving){
                        // Any earlier movement is stopped, so only one coroutine moves the object
                        // at a time.
                        StopAllCoroutines();
                    }   

                    StartCoroutine(MoveToPosition(targetPosition));
                }
            } 
            else if (terminado == false){
                controlador.TerminarPartida(false);
                controlador.victoria = false;
                terminado = true;
                StopAllCoroutines();
                transform.position = Vector2.zero;
                rb.velocity =  Vector2.zero;
                animator.SetBool("semueve", false);

                cam.GetComponent<edgecollider>().detenerTodo();
                cam.GetComponent<edgecollider>().victoria = false;
            }
    }

    /// <summary>
    /// Moves at moveSpeed per second and snaps onto the target once it is within 0.1 units.
    /// </summary>
    private IEnumerator MoveToPosition(Vector3 targetPosition)
    {
        isMoving = true;

        // Mientras la distancia entre la posición actual y la objetivo sea mayor que el umbral de detención
        while (Vector2.Distance(transform.position, targetPosition) > stopThreshold)
        {
            transform.position = Vector3.MoveTowards(transform.position, targetPosition, moveSpeed * Time.deltaTime);
            
            yield return null; // Esperar hasta el siguiente frame
        }

        transform.position = targetPosition;
        isMoving = false; // El objeto se detiene al llegar a su destino
    }


    
    void OnCollisionEnter2D(Collision2D collision)
    {
        // Verificar si el objeto con el que se colisiona tiene el tag "enemy"
        if (collision.collider.CompareTag("enemy"))
        {
            vivo = false ;
        }
    }
}

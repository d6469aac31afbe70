/*
 * An item that starts to fall one second after it appears and can be caught by clicking. Once
 * caught, it rises under a steady force. If it reaches a trigger tagged limite before being
 * caught, the parent spawnGuy loses the round.
 */
using UnityEngine;

public class cubo : MonoBehaviour
{
    
    public float multiplicador;
    Rigidbody2D rb;
    public float velocidadInicial;
    public SpriteRenderer rbSprite;
    public spawnGuy spawnController;
    public Animator animator;

    /// <summary>
    /// True before the throw and again after a catch. Clicks and the limite check only act while it
    /// is false.
    /// </summary>
    [SerializeField] bool bandera = true;
    
    public bool setiro;
    AudioSource caer;
    public AudioSource atrapar;

    bool bandera2;
    
    void Start()
    {
        bandera = true;
        caer = GetComponent<AudioSource>();
        rb = GetComponent<Rigidbody2D>();
        spawnController = GetComponentInParent<spawnGuy>();
        animator = GetComponent<Animator>();

        rb.gravityScale= 0;

        rbSprite.enabled= false;

        // Every new item sets the parent's victoria back to true.
        spawnController.victoria = true;

        
        Invoke("tirar",1);
    }

    public void tirar(){
        bandera = false;
        caer.Play();
        rb.velocity = Vector2.down * velocidadInicial;
        animator.SetBool("salto", true);
        setiro = true;
    }

    void FixedUpdate()
    {
        // After a catch, the same upward force, scaled by multiplicador, is added on each physics
        // step.
        if (bandera2){
            rb.AddForce(Vector3.up*multiplicador);

        }
    }

    void OnMouseDown(){                    // Detectar clic y aplicar fuerza cuando se hace clic
        if (!bandera){
            Debug.Log(bandera);
            bandera2 = true;
            bandera = true;
            animator.SetBool("atrapado", true);
            rbSprite.enabled = true;
            atrapar.Play();
        }
    }

    void OnTriggerEnter2D(Collider2D collision){

        // Caught items are ignored here, so only a missed item ends the round.
        if(collision.CompareTag("limite") && !bandera){
        
            spawnController.victoria = false ;

            spawnController.pantalla();
        
        }
    }


}

/*
 * A lid slides back and forth above a cup until any mouse click, then drops. When it hits the
 * object tagged Vaso, the share of its width lying over the cup sets the parent animator's "nose"
 * flag to true or false. Once choque is set, Update stops moving the lid.
 */
using UnityEngine;

public class TapaController : MonoBehaviour
{
    public Transform vaso;
    public float velocidad = 2f;
    public float rangoAceptable = 0.5f;
    public float alturaDeteccion = -4.5f;
    public float porcentajeContactoAceptable = 0.75f;

    private Rigidbody2D rb;
    private Collider2D tapaCollider;
    private Collider2D vasoCollider;
    private bool cayendo = false;
    private bool choque = false;
    private float yInicial;
    Animator animator;
    private void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        rb.isKinematic = true;
        tapaCollider = GetComponent<Collider2D>();
        vasoCollider = vaso.GetComponent<Collider2D>();
        yInicial = transform.position.y;
        animator = GetComponentInParent<Animator>();
        animator.enabled = false;
    }

    private void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // This flag is never cleared here, so the first click anywhere commits the drop.
            cayendo = true;
        }

        if (cayendo && !choque)
        {
           
            transform.position += Vector3.down * velocidad * Time.deltaTime;
            // The transform moves down by velocidad units per second, while the body, no longer
            // kinematic, also takes part in physics collisions.
            rb.isKinematic = false;
        }

        // Si la tapa no está cayendo, realiza el movimiento de vaivén
        if (!cayendo && !choque)
        {
            // x runs back and forth from -4 to 4.
            float xPos = Mathf.PingPong(Time.time * velocidad, 8f) - 4f;
            transform.position = new Vector2(xPos, yInicial);
        }
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Vaso")
        {
            if (CheckContactoAceptable())
            {
                Debug.Log("¡La tapa cayó correctamente sobre el vaso!");
                animator.enabled = true;
                animator.SetBool("nose", true);
            }
            if (!CheckContactoAceptable())

            {
                Debug.Log("Fallaste. La tapa no tuvo suficiente contacto con el vaso.");
                animator.enabled = true;
                animator.SetBool("nose", false);
            }
            choque = true;
        }
    }

    private bool CheckContactoAceptable()
    {
        Bounds tapaBounds = tapaCollider.bounds;
        Bounds vasoBounds = vasoCollider.bounds;

        float inicioContacto = Mathf.Max(tapaBounds.min.x, vasoBounds.min.x);
        float finContacto = Mathf.Min(tapaBounds.max.x, vasoBounds.max.x);

        if (inicioContacto >= finContacto)
        {
            return false; // No hay contacto
        }

        // Overlap is divided by the lid's width. If the lid spans x 0 to 2 and the cup 0.5 to 3,
        // they overlap from 0.5 to 2, so 1.5 / 2 = 0.75, which passes at the default 0.75.
        float porcentajeCobertura = (finContacto - inicioContacto) / tapaBounds.size.x;

        return porcentajeCobertura >= porcentajeContactoAceptable;
    }
}

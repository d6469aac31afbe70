/*
 * Moves the body each physics step along the normalized input direction, so diagonals are no
 * faster than straight moves. Touching an object tagged enemy clears vivo, and the next Update
 * destroys this object.
 */
using UnityEngine;
using UnityEngine.AI;
using NavMeshPlus.Components;

public class moveCharacter : MonoBehaviour
{
    [SerializeField] public float velocidadMovimiento;
    [SerializeField] public Vector2 direccion;
    public bool  sepuedemover = true;
    private  bool vivo = true;
    Rigidbody2D rb;
    public float movimientox;
    public float movimientoy;
    // Start is called before the first frame update
    private void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        movimientox = 1;
        movimientoy = 0;
    }

    // Update is called once per frame
    private void Update()
    {
        if (vivo == true)
        {
            if (sepuedemover == true)
            {
                movimientox = Input.GetAxisRaw("Horizontal");
                movimientoy = Input.GetAxisRaw("Vertical");

                // Normalizing turns input (1, 1) into about (0.71, 0.71). With velocidadMovimiento
                // 5 and a 0.02 s step, the body moves 0.1 units per step.
                direccion = new Vector2(Input.GetAxisRaw("Horizontal"), Input.GetAxisRaw("Vertical")).normalized;
            }
            else
            {
                direccion = Vector2.zero;
            }
        }
        else
        {
            Destroy(this.gameObject);
        }

    }

    private void FixedUpdate()
    {
        rb.MovePosition(rb.position + direccion * velocidadMovimiento * Time.fixedDeltaTime);
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.collider.CompareTag("enemy"))
        {
            vivo = false;
        }
    }
    private void Oncollision2D(Collider2D collision)
    {
       
    }
}

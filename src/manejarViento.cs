using UnityEngine;

/// <summary>
/// Each click pushes the bubble away from the mouse, and the push is stronger the closer the mouse
/// is.
/// </summary>
public class manejarViento : MonoBehaviour
{
    public Camera cam;
    public bool vivo = true;
    public Rigidbody2D rb;
    public float intensidad;

    public bool bandera = true;
    public LayerMask clickableLayer;

    public Transform posicionInicial;
    AudioSource audio1;
    AudioSource audio2;
    


    void Start()
    {
        AudioSource[] audioSources = GetComponents<AudioSource>();
        // The sounds are only assigned when at least two AudioSources exist. With fewer, the hit
        // sound in OnTriggerEnter2D has no source to play.
        if (audioSources.Length >= 2)
        {
            audio1 = audioSources[0];
            audio2 = audioSources[1];
            
        }
        transform.position = posicionInicial.position;


    }

    // Update is called once per frame
    void Update()
    {
        // Once dead, this runs every frame. detenerTodo only schedules the end screen once,
        // because of its flag.
        if(vivo){


            if (Input.GetMouseButton(0) && bandera)
            {
                
                

                Vector2 pos = cam.ScreenToWorldPoint(Input.mousePosition); // Obtener las posición del mouse
                

                Vector2 dir = (Vector2) transform.position - pos; // Obtener el vector dirección al mouse desde el objeto
                
                float distance = dir.magnitude; // Obtener la distancia al mouse

                
                // The push is inversely proportional to distance. With intensidad 6, a mouse 2
                // units away gives an impulse of 3, and one 0.5 units away gives 12. Closer in, the
                // push stays at that of 0.5 units, and a mouse exactly on the center gives none.
                float fuerzavector = intensidad/Mathf.Max(distance, 0.5f); // Intensidad (fuerza) en base a la distancia al mouse
                
                rb.AddForce(dir.normalized * fuerzavector, ForceMode2D.Impulse); // Aplicarle una fuerza al objetoo
                
            }
                
        } else {
                cam.GetComponent<camaraScript>().detenerTodo(true);
                cam.GetComponent<camaraScript>().victoria = false ;
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Touching an enemy only marks the bubble dead here. Update then ends the round on the
        // next frame.
        if (collision.CompareTag("enemy"))
        {
            
            audio1.Play();
            audio2.Play();
            vivo = false;
        }
    }

}

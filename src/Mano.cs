/*
 * Ends the falling-fist round on its first trigger contact. A hit on a Burbuja-tagged object marks
 * the parent round as won, plays the crush animation and both sounds, and then the parent
 * PapelBurbuja is stopped.
 */
using UnityEngine;

public class Mano : MonoBehaviour
{
    public AudioSource sonidoBurbuja;
    public AudioSource sonidoPuño;

    void Start()
    {
        
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.CompareTag("Burbuja")){

            GetComponentInParent<Partida>().victoria = true;
            collision.gameObject.GetComponent<Animator>().SetBool("aplastado", true);

            sonidoBurbuja.Play();
            sonidoPuño.Play();
        }

        Debug.Log("Partida terminada " + GetComponentInParent<Partida>().victoria);
        // Runs for every trigger, bubble or not, so any other contact ends the round with victoria
        // still false, as IniciarPartida left it.
        GetComponentInParent<PapelBurbuja>().Detener();
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}

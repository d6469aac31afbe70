/*
 * On click, marks the parent NoApretar as pressed if its bandera2 still allows it, has it settle
 * victoria through Detener, then fires the Morir animation trigger.
 */
using UnityEngine;

public class BurbujaExplosiva : MonoBehaviour
{
    private void OnMouseDown()
    {
        if (GetComponentInParent<NoApretar>().bandera2 == true)
        {
            GetComponentInParent<NoApretar>().apretado = true;
        }
   
        GetComponentInParent<NoApretar>().Detener();
        GetComponent<Animator>().SetTrigger("Morir");
    }

    public void ReproducirSonido()
    {
        GetComponent<AudioSource>().Play();
    }
}

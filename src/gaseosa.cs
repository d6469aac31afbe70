/*
 * Runs a stop-the-needle round. valor sweeps between -50 and 50 at valorAumentado units per second
 * and is drawn on medidor between the two escalas x positions. Holding the left button, or
 * TerminarPartida, calls detener. It freezes the needle and wins when valor is within rango of 0,
 * then sets the matching animator flag and plays one sound.
 */
using UnityEngine;

public class gaseosa : Partida
{
    public float valor;
    public float valorAumentado;
    public bool presionado;
    public Transform medidor;
    public Transform[] escalas;
    public Transform[] escalas2;
    public bool bandera;
    public bool detenerMov;
    private float rango;
    public float rango1;
    public float rango2;
    public float rango3;
    public GameObject[] resultadoJuego;
    public AudioSource destapa;
    public AudioSource explota;
    public Animator animator;
    public override void IniciarPartida()
    {
        GameController.Instance.TelonAnimator.SetBool("Coca", true);
        base.IniciarPartida();
        animator.SetBool("gano", false);
        animator.SetBool("perdio", false);
        valor = 0;
        bandera = false;
        detenerMov = false;
        victoria = false;
        sereproducio = true;
        // The win window is always -6 to 6, 12 units of the 100-unit sweep: at 80 units per second
        // it is open for 0.15 s per pass, at 200 for 0.06 s.
        if(dificultad == 1)
        {
            valorAumentado = 80;
            rango = 6;
        }
        else if(dificultad == 2)
        {
            valorAumentado = 120;
            rango = 6;
           
        }
        else if(dificultad == 3)
        {
            valorAumentado = 200;
            rango = 6;
         
        }
    }

    void FixedUpdate()
    {
        if (Input.GetMouseButton(0))
        {
            detener();

        }
        if (!detenerMov)
        {
            // Reflects at the ends: bandera true moves up and false moves down. Starting at 0 with
            // bandera false, the first move is downward.
            if (valor <= -50)
            {
                bandera = true;
                valor = -50;
            }
            else if (valor >= 50)
            {
                bandera = false;
                valor = 50;
            }

            if (bandera)
            {
                valor += valorAumentado * Time.fixedDeltaTime;
                

            }
            else if (!bandera)
            {
                valor -= valorAumentado * Time.fixedDeltaTime;

            }
           
                float escalaMin = escalas[0].position.x;
                float escalaMax = escalas[1].position.x;
                // Shifts valor to the range 0 to 100, then scales it: with escalas at x -3 and 3,
                // valor 0 gives 0.
                float escalaValor = ((valor + 50) * (escalaMax - escalaMin)) / 100 + escalaMin;

                escalaValor = Mathf.Clamp(escalaValor, escalaMin, escalaMax);

                medidor.position = new Vector3(escalaValor, medidor.transform.position.y, 0.3f);
                Debug.Log("Valor Escalado: " + escalaValor);
            

        }


    }
    public bool sereproducio = true;

    public override void TerminarPartida(bool victoria)
    {
        base.TerminarPartida(victoria);
        detener();
    }

    public void detener()
    {
        detenerMov = true;

        if (Mathf.Abs(valor) < rango)
        {
            victoria = true;
        }


        if (victoria)
        {
            animator.SetBool("gano", true);

            // detener runs every fixed step while the button is held, and sereproducio lets the
            // sound play only once per round.
            if (sereproducio == true)
            {
                destapa.Play();
                sereproducio = false;
            }

        }
        else
        {
            animator.SetBool("perdio", true);
            if (sereproducio == true)
            {
                explota.Play();
                sereproducio = false;
            }

        }




    }

}

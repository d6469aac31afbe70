/*
 * Runs a click-to-blow gum round. Each click on this object, when it is tagged chicle, adds
 * valorAumentado to valor. FixedUpdate drains the same amount per second, swaps the gum sprite by
 * thresholds and slides the meter between the two escalas heights. Reaching 100 plays pop, starts
 * the animator, sets victoria and stops the drain, with terminar called one second later.
 */
using UnityEngine;
using NavMeshPlus;
using UnityEngine.AI;

public class chicle : Partida
{
    public float valor;
    public float valorAumentado;
    public bool presionado;
    public Transform medidor;
    public Transform[] escalas;
    public Sprite[] sprites;
    public bool bandera = true;
    public SpriteRenderer mascar;
    private bool bandera2 = true;
    public Animator animator;
    public AudioSource pop;
    public override void IniciarPartida()
    {
        base.IniciarPartida();
        mascar.sprite = sprites[0];
        victoria = false;
        bandera2 = true;
        valor = 0;
        animator.enabled = false;
        bandera = true;
        // Click gain and drain per second are equal at every difficulty, so the player must click
        // more than once a second to gain. Difficulty 1 needs about 17 net clicks and difficulty 3
        // about 34.
        if (dificultad == 1)
        {
            valorAumentado = 6;
            
        }
        else if(dificultad == 2)
        {
            valorAumentado = 4;
           
        }
        else if(dificultad == 3)
        {
            valorAumentado = 3;
           
        }
    }
    public override void TerminarPartida(bool victoria)
    {
        terminar();
    }
    void Start()
    {
    }
    public override void terminar()
    {
        CancelInvoke();
        base.terminar();
    }
    void FixedUpdate()
    {
        if (valor > 0)
        {
            mascar.sprite = sprites[0];
        }

        if (valor > 20)
        {
            mascar.sprite = sprites[1];
        }
        if (valor > 40)
        {
            mascar.sprite = sprites[2];
        }
        if (valor > 60)
        {
            mascar.sprite = sprites[3];
        }
        if (valor > 80)
        {
            mascar.sprite = sprites[3];
        }
        // bandera2 makes this fire once per round. OnMouseDown does not check it, so later clicks
        // still raise valor, which the drain, now off, no longer lowers.
        if(valor >= 100 && bandera2)
        {
            pop.Play();
            animator.enabled = true;
            valor = 100;
            bandera = false;
            Debug.Log("gano");
            victoria = true;
          
           
         
            bandera2 = false;
            Invoke("terminar", 1f);
        }
        if (bandera == true)
        {
           
         
            if (valor > 0)
            {
                valor -= valorAumentado * Time.fixedDeltaTime;

            }
            else if (valor <= 0)
            {
                valor = 0;
            }
            if (valor > 100)
            {
                valor = 100;
              
                Debug.Log("gano");

            }

            float escalaMin = escalas[0].position.y;

            float escalaMax = escalas[1].position.y;

         
            
            
              
                // Maps 0 to 100 onto the two heights: with escalas at y 0 and 4, valor 50 puts the
                // meter at 2.
                float escalaValor = (valor * (escalaMax - escalaMin)) / 100 + escalaMin;
                
           

            if (escalaValor > escalaMax)
            {
                escalaValor = escalaMax;
            }


            medidor.transform.position = new Vector2(medidor.transform.position.x, escalaValor);
        }
    }

    private void OnMouseDown()
    {
        if (gameObject.CompareTag("chicle"))
        {
            valor += valorAumentado;
            
            
        }
    }
    
}

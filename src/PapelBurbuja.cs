/*
 * Runs a round in which a hand (manoRb) drifts sideways at random and then drops, while the player
 * slides a paper body (papelRb) under it with the mouse. IniciarPartida applies the difficulty
 * values, places both bodies, starts a self-rescheduling MoverMano chain and schedules Bajar.
 * Update bounces the hand off ±rango, starts the descent when tiempoBajar runs out and steers the
 * paper. Mano's trigger calls Detener, which cancels the pending invokes and freezes both bodies.
 */
using UnityEngine;

public class PapelBurbuja : Partida
{
    [SerializeField]
    private float rango;

    [SerializeField]
    private float altura;

    [SerializeField]
    private float velocidadMano;

    [SerializeField]
    private float velocidadPapel;
    
    [SerializeField]
    private float tiempoMinimo;

    [SerializeField]
    private float tiempoMaximo;

    [SerializeField]
    private float tiempoParaBajar;

    [SerializeField]
    private float velocidadBajar;

    [SerializeField]
    private Rigidbody2D manoRb;

    [SerializeField]
    private Rigidbody2D papelRb;

    [SerializeField]
    private Camera cam;

    private float tiempoBajar;

    bool detenido = false;

    public float tiempoMovimiento;

    /// <summary>
    /// The difficulty values are written first, so speeds and time ranges are set before MoverMano
    /// uses them at the end of this method.
    /// </summary>
    public override void IniciarPartida()
    {
        setDificultad();

        base.IniciarPartida();

        victoria = false;
        detenido = false;

        tiempoBajar = tiempoParaBajar;

        // The hand starts at this object's x and at the fixed world height altura. The paper keeps
        // its own y and only has its x aligned.
        manoRb.gameObject.transform.position = new Vector3(transform.position.x, altura, 0);
        papelRb.gameObject.transform.position = new Vector3(transform.position.x, papelRb.transform.position.y, 0);
        Debug.Log(new Vector3(transform.parent.position.x, altura, 0));
        
        MoverMano();
        // The countdown in Update reaches zero at about the same moment and calls Bajar too, so
        // the descent starts even if this invoke is cancelled by a bounce.
        Invoke("Bajar", tiempoBajar);
    }

    /// <summary>
    /// Any dificultad other than 1, 2 or 3 keeps the values set in the Inspector.
    /// </summary>
    void setDificultad(){
        if(dificultad == 1){
            velocidadMano = 10;
            velocidadPapel = 15;
            tiempoMinimo = 0.3f;
            tiempoMaximo = 1f;
            
        }

        if(dificultad == 2){
            velocidadMano = 15;
            velocidadPapel = 12;
            tiempoMinimo= 0.2f;
            tiempoMaximo = 0.8f;
        }
        if(dificultad == 3){
            velocidadMano = 20;
            velocidadPapel = 12;
            tiempoMinimo= 0.05f;
            tiempoMaximo = 0.8f;
        }
    }
    // Update is called once per frame
    void Update()
    {
        // With rango 4, a hand at local x 4.2 cancels its pending moves and is sent left at
        // velocidadMano. AcomodarMano then resumes random motion 0.3 s later.
        if (manoRb.transform.localPosition.x > rango )
        {
            CancelInvoke("MoverMano");
            CancelInvoke("Bajar");

            AcomodarMano(-1);
        }
        if (manoRb.transform.localPosition.x < -rango )
        {   
            CancelInvoke("MoverMano");
            CancelInvoke("Bajar");

            AcomodarMano(1);
        }

        // When the countdown passes zero, Bajar runs every frame, holding the descent speed, until
        // Detener stops the fist.
        tiempoBajar -= Time.deltaTime;
        if (tiempoBajar < 0 && !detenido)
        {   
            CancelInvoke("MoverMano");
            CancelInvoke("Bajar");

            Bajar();
        }
        
        // Dead zone of 0.3 units: with the mouse 1 unit to the right the paper moves right at
        // velocidadPapel, and within 0.3 units it stops, so it doesn't jitter around the pointer.
        Vector2 pos = cam.ScreenToWorldPoint(Input.mousePosition);

        if(!detenido){

            if(pos.x - papelRb.transform.position.x > 0.3f){

                papelRb.velocity = Vector2.right * velocidadPapel;
                
            }else if(pos.x - papelRb.transform.position.x < -0.3f){

                papelRb.velocity = Vector2.left * velocidadPapel;
                
            }else{
                

                papelRb.velocity = Vector2.zero;
            }
        }

    }

    private void Bajar(){
        manoRb.velocity= new Vector2(0,-velocidadBajar);
    }

    private void MoverMano(){

        // The duration of each leg falls between tiempoMinimo and tiempoMaximo, and each call
        // schedules the next one. Cancelling MoverMano is the only way to break this chain.
        tiempoMovimiento = Random.Range(tiempoMinimo, tiempoMaximo);
        // The integer Random.Range excludes its upper bound, so this gives 0 or 1, an even chance
        // of going left or right.
        float direction = Random.Range(0, 2) == 0 ? -1f : 1f;
        manoRb.velocity= new Vector2(direction * velocidadMano, 0);
        Invoke("MoverMano", tiempoMovimiento);
    }

    private void AcomodarMano(float direction){
        manoRb.velocity = new Vector2(direction * velocidadMano,0);
        Invoke("MoverMano", 0.3f);
    }

    /// <summary>
    /// Setting detenido stops Update from steering the paper and from calling Bajar again.
    /// </summary>
    public void Detener(){
        CancelInvoke("MoverMano");
        CancelInvoke("Bajar");
        manoRb.velocity =  Vector2.zero;
        detenido = true;
        papelRb.velocity = Vector2.zero;
    }


}

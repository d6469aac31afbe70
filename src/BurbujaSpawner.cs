/*
 * Runs a click-in-order bubble round. IniciarPartida draws a bubble count from the difficulty's
 * range and spawns numbered bubbles at random points inside the camera view. Each frame,
 * ClickDetector raycasts under a left click and accepts only the bubble whose numeroBurbuja equals
 * siguienteBurbujaIndex; it plays that bubble's sound and Pop animation, counts it and advances
 * the index through OnBubblePopped. When the count reaches the total, Update ends the round once
 * with victoria true, which blocks further clicks and removes every bubble one second later.
 */
using System.Collections.Generic;
using UnityEngine;


public class BurbujaSpawner : Partida
{
    public GameObject burbujaPrefab;
    public Color colorObjetivo = Color.blue;
    public Color colorDemas = Color.white;

    int minBurbujas;
    int maxBurbujas;
    [SerializeField] int minDif1;
    [SerializeField] int maxDif1;
    [SerializeField] int minDif2;
    [SerializeField] int maxDif2;
    [SerializeField] int minDif3;
    [SerializeField] int maxDif3;

    public Camera camaraPrincipal;
    [SerializeField]bool bandera = false;
    /// <summary>
    /// Gates ClickDetector: true from IniciarPartida until TerminarPartida, so clicks during the
    /// one-second wait before BorrarBurbujas are ignored.
    /// </summary>
    private bool bandera2 = true;

    int siguienteBurbujaIndex = 0;

    /// <summary>
    /// cantBurbujas starts at -1 and cantTotalBurbujas at the drawn count, while the round spawns
    /// one bubble more than that count, so the two meet exactly when every bubble is popped.
    /// </summary>
    public int cantBurbujas;
    public int cantTotalBurbujas;

    List<GameObject> burbujas = new List<GameObject>();

    public override void IniciarPartida()
    {
        base.IniciarPartida();
        bandera = true;
        bandera2 = true;
        victoria = false;

        SpawnBurbujas();

        siguienteBurbujaIndex = 0;
    }

    void Update()
    {
        ClickDetector();
        if(cantTotalBurbujas == cantBurbujas && bandera)
        {
            bandera = false;
            victoria = true;
            TerminarPartida(victoria);

        }
    }
    /// <summary>
    /// The victoria argument is not read; the inherited field set in Update is what stands.
    /// BorrarBurbujas is invoked by name, so that string must match the method name.
    /// </summary>
    public override void TerminarPartida(bool victoria)
    {
        bandera2 = false;
        terminar(); 
        Invoke("BorrarBurbujas", 1f);
    }

    void SpawnBurbujas()
    {
        if (dificultad == 1)
        {
            minBurbujas = minDif1;
            maxBurbujas = maxDif1;
        }
        else if (dificultad == 2)
        {
            minBurbujas = minDif2;
            maxBurbujas = maxDif2;
        }
        else if (dificultad == 3)
        {
            minBurbujas = minDif3;
            maxBurbujas = maxDif3;
        }
        // Calcula un número aleatorio de burbujas entre min y max
        int numBurbujas = UnityEngine.Random.Range(minBurbujas, maxBurbujas);
        // Integer Range excludes maxBurbujas: with bounds 3 and 6, numBurbujas is 3, 4 or 5. Say
        // it is 4: the loop makes bubbles 0 to 4, five in all, and cantBurbujas climbs from -1 to
        // 4 on the fifth pop, matching cantTotalBurbujas.
        cantBurbujas = -1;
        cantTotalBurbujas = numBurbujas;

        // Genera las burbujas aleatorias
        for (int i = 0; i <= numBurbujas; i++)
        {
            Vector3 position = GetPosicionRandom();
            GameObject burbuja = Instantiate(burbujaPrefab, position, Quaternion.identity, this.transform);
            burbuja.GetComponent<Burbuja>().numeroBurbuja = i;
            burbujas.Add(burbuja);
        }
    }

    public void OnBubblePopped(GameObject gameObject)
    {
        if (gameObject == burbujas[siguienteBurbujaIndex])
        {
           
            siguienteBurbujaIndex++;
        }
    }

    Vector3 GetPosicionRandom()
    {
        float x = UnityEngine.Random.Range(0.1f, 0.9f); // Ajusta el rango según tus necesidades
        float y = UnityEngine.Random.Range(0.1f, 0.9f); // Ajusta el rango según tus necesidades

        Vector3 viewportPosition = new Vector3(x, y, 0);
       
        Vector3 position = camaraPrincipal.ViewportToWorldPoint(viewportPosition);
        position.z = 0f; // Asegúrate de que el quad esté a una profundidad adecuada
        return position;
    }

    void ClickDetector()
    {
        if (Input.GetMouseButtonDown(0) && bandera2)
        {
            Vector3 mousePos = camaraPrincipal.ScreenToWorldPoint(Input.mousePosition);

            // A zero direction turns the ray into a point test that hits whichever 2D collider
            // contains the cursor point.
            RaycastHit2D hit = Physics2D.Raycast(new Vector2(mousePos.x, mousePos.y), Vector2.zero);


            if (hit.collider != null && hit.collider.gameObject.CompareTag("BurbujaOsu"))
            {
                Burbuja burbuja = hit.collider.gameObject.GetComponent<Burbuja>();
                if (burbuja.numeroBurbuja == siguienteBurbujaIndex && !burbuja.destruido)
                {
                     AudioSource sonido = hit.collider.gameObject.GetComponent<AudioSource>();

                    // Marking, counting and advancing happen only when the bubble has an
                    // AudioSource; the Pop animation below is set either way.
                    if (sonido != null)
                    {
                         burbuja.destruido = true;
                        sonido.Play();
                        Debug.Log("Se reprodujo el sonido");
                        cantBurbujas += 1;
                        OnBubblePopped(hit.collider.gameObject);
                    }

                     Animator animatorBurbuja = hit.collider.gameObject.GetComponent<Animator>();
                   animatorBurbuja.SetBool("Pop", true);
                }
                else
                {
                    Debug.Log("Tienes que apretar la burbuja en orden. El siguiente número es: " + siguienteBurbujaIndex);
                }
            }
        }
    }
    void BorrarBurbujas()
    {
        foreach (GameObject burbuja in burbujas)
        {
            Destroy(burbuja);
        }
        burbujas.Clear();
    }
}

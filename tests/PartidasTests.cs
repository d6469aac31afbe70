/*
 * Plays each round through Jugar, under a GameController built by Escenas.Controlador, alone or
 * followed by another round so that it can be seen to come back. Input goes through Clic and
 * Apuntar, private state is read with Leer, and results are checked against the log text in
 * Registro. Most tests win a round first and then lose it when it starts again, waiting with
 * Motor.Esperar between the steps.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

/// <summary>Each round played through the start's builder, under a GameController running it alone.</summary>
public class PartidasTests : Prueba
{
    /// <summary>
    /// Seeding Random before the scene is built makes spawn positions and other random picks repeat
    /// from run to run, so the fixed waits in the tests meet the same events each time. The 0.1 s
    /// wait lets Start and the first Updates run. The cast fails if the first builder's round is
    /// not a T.
    /// </summary>
    static T Jugar<T>(int semilla, params System.Func<Transform, Partida>[] rondas) where T : Partida
    {
        Random.InitState(semilla);
        Motor.Cargar(() => Escenas.Controlador(rondas));
        Motor.Esperar(0.1f);
        return (T)GameController.Instance.partidas[0];
    }

    /// <summary>
    /// GetField with NonPublic finds private fields of the object's own type only, not those
    /// declared on a base class. A missing field makes GetValue throw on null.
    /// </summary>
    static object Leer(object objeto, string campo) =>
        objeto.GetType().GetField(campo, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(objeto);

    [Fact]
    public void BurbujasEnOrdenGananYFueraDeOrdenNoCuentan()
    {
        BurbujaSpawner partida = Jugar<BurbujaSpawner>(0, Escenas.Burbujas, Escenas.Chicle);
        Burbuja[] burbujas = Motor.Buscar<Burbuja>().OrderBy(b => b.numeroBurbuja).ToArray();

        // burbujas[1] is the second bubble in numeroBurbuja order; clicking it before the first
        // must leave it alive.
        Clic(partida.camaraPrincipal, burbujas[1].transform.position);
        Assert.False(burbujas[1].destruido);
        Reventar(partida, burbujas);
        Assert.Contains("Partida Burbujas terminada: victoria", Registro);

        // The next bubble round pops its own bubbles, not the last round's.
        Motor.Esperar(5.1f);
        Reventar(partida, Motor.Buscar<Burbuja>().OrderBy(b => b.numeroBurbuja).ToArray());
        // Split returns one more piece than there are matches, hence the minus one; a result of 2
        // means both bubble rounds were won.
        Assert.Equal(2, Registro.Split("Partida Burbujas terminada: victoria").Length - 1);
    }

    static void Reventar(BurbujaSpawner partida, Burbuja[] burbujas)
    {
        foreach (Burbuja burbuja in burbujas)
        {
            Clic(partida.camaraPrincipal, burbuja.transform.position);
        }
        Assert.All(burbujas, b => Assert.True(b.destruido));
    }

    [Fact]
    public void ApretarComoDiceElCartelGanaYAlReves()
    {
        NoApretar partida = Jugar<NoApretar>(0, Escenas.NoApretar);
        Camera camara = partida.GetComponent<Camera>();
        Vector3 burbuja = partida.GetComponentInChildren<BurbujaExplosiva>().transform.position;

        // The first round obeys whichever sign shows, clicking only under cartelApretar, and the
        // second goes against it, clicking only under cartelNoApretar. The expected results
        // therefore hold whatever sign the seed picks.
        if (((GameObject)Leer(partida, "cartelApretar")).activeSelf)
        {
            Clic(camara, burbuja);
        }
        Motor.Esperar(5);
        Assert.Contains("Partida NoApretar terminada: victoria", Registro);

        if (((GameObject)Leer(partida, "cartelNoApretar")).activeSelf)
        {
            Clic(camara, burbuja);
        }
        Motor.Esperar(5);
        Assert.Contains("Partida NoApretar terminada: derrota", Registro);
    }

    [Fact]
    public void ElPunoSobreLaBurbujaGanaYAlLadoPierde()
    {
        PapelBurbuja partida = Jugar<PapelBurbuja>(0, Escenas.Papel);
        Camera camara = partida.GetComponent<Camera>();
        Transform mano = partida.GetComponentInChildren<Mano>().transform;

        // The paper kept under the fist, which stays where it hit the bubble.
        for (int i = 0; i < 400 && !Registro.Contains("Partida terminada True"); i++)
        {
            Apuntar(camara, mano.position);
            Motor.Esperar(0);
        }
        float alto = mano.position.y;
        Motor.Esperar(0.5f);
        Assert.Equal(alto, mano.position.y);
        Motor.Esperar(3.5f);
        Assert.Contains("Partida PapelBurbuja terminada: victoria", Registro);

        // The paper held at the edge, beyond the fist's range.
        Apuntar(camara, camara.transform.position + new Vector3(-7, 0, 0));
        Motor.Esperar(6.1f);
        Assert.Contains("Partida PapelBurbuja terminada: derrota", Registro);
    }

    [Fact]
    public void ElVientoGanaSinTocarYPierdeAlLlegarUnEnemigo()
    {
        camaraScript partida = Jugar<camaraScript>(1, Escenas.Viento);
        spawner enemigos = partida.GetComponentInChildren<spawner>();
        manejarViento burbuja = partida.GetComponentInChildren<manejarViento>();

        // A click right on the bubble pushes it no harder than one half a unit away.
        Clic(partida.GetComponent<Camera>(), burbuja.transform.position);
        // The bound is twice intensidad, whatever direction the push takes.
        Assert.InRange(burbuja.rb.velocity.magnitude, 0, 2 * burbuja.intensidad);
        Motor.Esperar(6.5f);
        Assert.True(partida.finalJuego[0].activeSelf);
        Motor.Esperar(2);
        Assert.Contains("Partida Viento terminada: victoria", Registro);

        Motor.Esperar(2);
        // After the win the round starts again one step harder: dificultad 2 on the spawner,
        // intensidad 4 on the bubble, and new enemies at gravityScale 0.5.
        Assert.Equal(2, enemigos.dificultad);
        Assert.Equal(4, burbuja.intensidad);
        Rigidbody2D enemigo = Motor.Buscar<Rigidbody2D>().Last(r => r.CompareTag("enemy"));
        Assert.Equal(0.5f, enemigo.gravityScale);
        // The last enemy spawned is placed 1.5 units above the bubble so that it reaches the
        // bubble within the next 2 s and ends the round in defeat.
        enemigo.transform.position = burbuja.transform.position + new Vector3(0, 1.5f, 0);
        Motor.Esperar(2);
        Assert.True(partida.finalJuego[1].activeSelf);
        Motor.Esperar(3);
        Assert.Contains("Partida Viento terminada: derrota", Registro);
    }

    [Fact]
    public void EsquivarGanaAlSobrevivirYPierdeAlTocarUnEnemigo()
    {
        edgecollider partida = Jugar<edgecollider>(1, Escenas.Esquivar);

        Motor.Esperar(5.2f);
        Assert.True(partida.finalJuego[0].activeSelf);
        Motor.Esperar(2);
        Assert.Contains("Partida Esquivar terminada: victoria", Registro);

        Motor.Esperar(3);
        Assert.True(partida.finalJuego[1].activeSelf);
        Motor.Esperar(3);
        Assert.Contains("Partida Esquivar terminada: derrota", Registro);
    }

    [Fact]
    public void ElCactusAlcanzaAlJugadorYLuegoCorreSegunLaDificultad()
    {
        controlar partida = Jugar<controlar>(0, Escenas.Cactus, Escenas.Chicle);
        edgecollider final = partida.GetComponentInChildren<edgecollider>();

        Motor.Esperar(3);
        Assert.True(final.finalJuego[1].activeSelf);
        Assert.Contains("Partida Cactus terminada: derrota", Registro);

        Motor.Esperar(5.1f);
        // Sorting the speeds makes the check independent of the order in which Buscar returns the
        // agents.
        Assert.Equal(new[] { 5f, 6f }, Motor.Buscar<NavMeshAgent>().Select(a => a.speed).OrderBy(s => s));
    }

    [Fact]
    public void UnClicAtrapaAlPersonajeYElQueLlegaAlLimitePierde()
    {
        spawnGuy partida = Jugar<spawnGuy>(0, Escenas.Atrapar);

        Motor.Esperar(3.4f);
        cubo personaje = Motor.Buscar<cubo>()[0];
        Clic(partida.cam, personaje.transform.position);
        Assert.True(personaje.animator.GetBool("atrapado"));
        Motor.Esperar(4);
        Assert.Contains("Partida Atrapar terminada: victoria", Registro);

        Motor.Esperar(5.3f);
        Assert.True(partida.fondo.activeSelf);
        Motor.Esperar(1);
        Assert.Contains("Partida Atrapar terminada: derrota", Registro);
    }

    [Fact]
    public void ElChicleGanaConClicsSuficientesYPierdeConPocos()
    {
        chicle partida = Jugar<chicle>(0, Escenas.Chicle);
        Camera camara = partida.GetComponentInChildren<Camera>();

        // Esperar(0.05) runs 3 frames, so the 25 clicks are spread over 75 frames, 1.25 s.
        for (int i = 0; i < 25; i++)
        {
            Clic(camara, partida.transform.position);
            Motor.Esperar(0.05f);
        }
        Motor.Esperar(1.1f);
        Assert.Contains("Partida Chicle terminada: victoria", Registro);

        // These five clicks have no Esperar between them, too few to win before the round's time
        // runs out.
        for (int i = 0; i < 5; i++)
        {
            Clic(camara, partida.transform.position);
        }
        Motor.Esperar(5.1f);
        Assert.Contains("Partida Chicle terminada: derrota", Registro);
    }

    [Fact]
    public void LaGaseosaGanaSiElMarcadorParaEnElRangoYPierdeFuera()
    {
        gaseosa partida = Jugar<gaseosa>(0, Escenas.Gaseosa);

        Motor.Esperar(0.5f);
        // Each Esperar(0) is one frame; the marker is stepped until its valor is within ±3 before
        // the button goes down.
        while (Mathf.Abs(partida.valor) >= 3)
        {
            Motor.Esperar(0);
        }
        // Presionar sets the pressed-this-frame flag, which Cuadro clears after one frame, while
        // the held flag stays set through the 0.1 s until Soltar.
        Motor.Presionar();
        Motor.Esperar(0.1f);
        Motor.Soltar();
        Assert.True(partida.victoria);
        Motor.Esperar(5);
        Assert.Contains("Partida Gaseosa terminada: victoria", Registro);

        // The second press comes 0.3 s into the next round and is expected to stop the marker
        // outside the range.
        Motor.Esperar(0.3f);
        Motor.Presionar();
        Motor.Esperar(0.1f);
        Motor.Soltar();
        Motor.Esperar(6);
        Assert.Contains("Partida Gaseosa terminada: derrota", Registro);
    }
}

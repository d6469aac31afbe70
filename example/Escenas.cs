/*
 * Registers four scene builders with Motor under the indexes 0 to 3 and builds each scene's
 * objects in code: the menu, a GameController with nine rounds, and two standalone scenes. Each
 * round builder takes the controller's transform as parent, makes an inactive root through Ronda,
 * fills that round's Partida subclass with its objects and values, and returns it. Controlador
 * then stores the returned rounds in order. The shared helpers create objects at local positions,
 * box colliders, bodies, hidden signs and four-corner point sets, so every coordinate below is
 * relative to the parent passed in. Fields set through Motor.Campo are named by strings, so
 * renaming such a field in a round's class is not caught by the compiler.
 */
using System;
using NavMeshPlus.Components;
using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// Builds what Unity's scenes would hold: 0 the menu, 1 the game, 2 the lid round, 3 the keyboard
/// player. Sprites are blank placeholders. Each round is built at the origin of its own root and
/// camera; GameController's rounds stand 20 units apart.
/// </summary>
public static class Escenas
{
    /// <summary>
    /// Motor.Escena pairs each build index with the method that builds it; the stubbed
    /// SceneManager.LoadScene reads Motor.escenas by that index, so these calls have to run before
    /// any scene is loaded.
    /// </summary>
    public static void Registrar()
    {
        Motor.Escena(0, Menu);
        Motor.Escena(1, Juego);
        Motor.Escena(2, Tapa);
        Motor.Escena(3, Teclado);
    }

    public static void Menu()
    {
        GameObject menu = new GameObject("Menu");
        // The menu's sound starts as soon as the menu is built; the credits Animator sits on its
        // own object and reaches menuInicial through its animator field.
        menu.AddComponent<AudioSource>().Play();
        menu.AddComponent<menuInicial>().animator = new GameObject("Creditos").AddComponent<Animator>();
        new GameObject("AudioController").AddComponent<AudioController>();
        GameObject fondo = new GameObject("Fondo");
        fondo.AddComponent<SpriteRenderer>().sprite = new Sprite();
        fondo.AddComponent<ColorLerpCycle>();
    }

    public static void Juego()
    {
        // The order of these nine builders is the order GameController plays them in, and
        // Controlador places them at x 0, 20, …, 160.
        Controlador(Burbujas, NoApretar, Papel, Viento, Esquivar, Cactus, Atrapar, Chicle, Gaseosa);
        new GameObject("AudioController").AddComponent<AudioController>();
    }

    /// <summary>A GameController running the given rounds in their order.</summary>
    public static GameController Controlador(params Func<Transform, Partida>[] rondas)
    {
        GameObject objeto = new GameObject("GameController");
        GameController controlador = objeto.AddComponent<GameController>();
        // Partida.IniciarPartida triggers "Abrir" on this Animator through
        // GameController.Instance, so every round depends on it being assigned; the curtain sits
        // at the controller's origin.
        controlador.TelonAnimator = Objeto("Telon", objeto.transform, 0, 0).AddComponent<Animator>();
        controlador.partidas = new Partida[rondas.Length];
        for (int i = 0; i < rondas.Length; i++)
        {
            // Each builder parents its root to the controller and returns the Partida on it; the
            // position is set afterwards, so round i lands at x = 20 * i, e.g. the ninth (i = 8)
            // at 160.
            controlador.partidas[i] = rondas[i](objeto.transform);
            controlador.partidas[i].transform.localPosition = new Vector3(20 * i, 0, 0);
        }
        return controlador;
    }

    public static Partida Burbujas(Transform padre)
    {
        GameObject ronda = Ronda("Burbujas", padre);
        // The bubble is a template handed to BurbujaSpawner through burbujaPrefab rather than an
        // object placed in the round.
        GameObject burbuja = Motor.Prefab("Burbuja");
        burbuja.tag = "BurbujaOsu";
        burbuja.AddComponent<Burbuja>();
        Caja(burbuja, 1, 1);
        burbuja.AddComponent<AudioSource>();
        burbuja.AddComponent<Animator>();
        BurbujaSpawner partida = ronda.AddComponent<BurbujaSpawner>();
        partida.burbujaPrefab = burbuja;
        partida.camaraPrincipal = ronda.AddComponent<Camera>();
        partida.cartel = Cartel(ronda);
        // Paired by index with campos: minDif1 = 3, maxDif1 = 5, minDif2 = 4, maxDif2 = 6, minDif3
        // = 5, maxDif3 = 7; the loop runs over campos and reads cantidades at the same index, so
        // the two arrays must stay the same length.
        int[] cantidades = { 3, 5, 4, 6, 5, 7 };
        string[] campos = { "minDif1", "maxDif1", "minDif2", "maxDif2", "minDif3", "maxDif3" };
        for (int i = 0; i < campos.Length; i++)
        {
            Motor.Campo(partida, campos[i], cantidades[i]);
        }
        return partida;
    }

    public static Partida NoApretar(Transform padre)
    {
        GameObject ronda = Ronda("NoApretar", padre);
        ronda.AddComponent<Camera>();
        ronda.AddComponent<AudioSource>();
        NoApretar partida = ronda.AddComponent<NoApretar>();
        // This bubble is placed in the round itself at its origin with a 2 × 2 box, not spawned
        // from a template.
        GameObject burbuja = Objeto("BurbujaExplosiva", ronda.transform, 0, 0);
        Caja(burbuja, 2, 2);
        burbuja.AddComponent<Animator>();
        burbuja.AddComponent<AudioSource>();
        burbuja.AddComponent<BurbujaExplosiva>();
        // Three AudioSources end up on the root: the one added above and the two given here as
        // explosion and yupi; the bubble keeps its own.
        Motor.Campo(partida, "explosion", ronda.AddComponent<AudioSource>());
        Motor.Campo(partida, "yupi", ronda.AddComponent<AudioSource>());
        // Four separate hidden signs, all at (0, 3) on the root, go to Win, End, cartelApretar and
        // cartelNoApretar.
        Motor.Campo(partida, "Win", Cartel(ronda));
        Motor.Campo(partida, "End", Cartel(ronda));
        Motor.Campo(partida, "cartelApretar", Cartel(ronda));
        Motor.Campo(partida, "cartelNoApretar", Cartel(ronda));
        return partida;
    }

    /// <summary>The fist comes down from y 3; the bubble rides on the paper above the table.</summary>
    public static Partida Papel(Transform padre)
    {
        GameObject ronda = Ronda("PapelBurbuja", padre);
        // Fist and paper are both kinematic, so gravity does not pull them; altura below is 3, the
        // fist's starting y.
        GameObject mano = Objeto("Mano", ronda.transform, 0, 3);
        Rigidbody2D manoRb = Cuerpo(mano, true);
        Caja(mano, 1, 1).isTrigger = true;
        Mano puno = mano.AddComponent<Mano>();
        puno.sonidoBurbuja = mano.AddComponent<AudioSource>();
        puno.sonidoPuño = mano.AddComponent<AudioSource>();
        GameObject papel = Objeto("Papel", ronda.transform, 0, -3.5f);
        // Local to the paper, so the bubble starts at y -3 in the round, 0.5 above the paper at
        // -3.5; the table at -4.4 lies under both.
        GameObject burbuja = Objeto("Burbuja", papel.transform, 0, 0.5f);
        burbuja.tag = "Burbuja";
        Caja(burbuja, 1.5f, 0.5f);
        burbuja.AddComponent<Animator>();
        Caja(Objeto("Mesa", ronda.transform, 0, -4.4f), 16, 0.2f);
        PapelBurbuja partida = ronda.AddComponent<PapelBurbuja>();
        partida.cartel = Cartel(ronda);
        Motor.Campo(partida, "rango", 4f);
        Motor.Campo(partida, "altura", 3f);
        Motor.Campo(partida, "tiempoParaBajar", 2f);
        Motor.Campo(partida, "velocidadBajar", 8f);
        Motor.Campo(partida, "manoRb", manoRb);
        Motor.Campo(partida, "papelRb", Cuerpo(papel, true));
        Motor.Campo(partida, "cam", ronda.AddComponent<Camera>());
        return partida;
    }

    /// <summary>Enemies fall from a band above the screen onto the bubble that the mouse blows.</summary>
    public static Partida Viento(Transform padre)
    {
        GameObject ronda = Ronda("Viento", padre);
        Camera camara = ronda.AddComponent<Camera>();
        GameObject burbuja = Objeto("Burbuja", ronda.transform, 0, 0);
        // Not kinematic, so the bubble keeps the default gravityScale of 1; this same Rigidbody2D
        // goes to both manejarViento and camaraScript.
        Rigidbody2D rb = Cuerpo(burbuja, false);
        Caja(burbuja, 1, 1).isTrigger = true;
        // Two AudioSources are added to the bubble with no reference kept here.
        burbuja.AddComponent<AudioSource>();
        burbuja.AddComponent<AudioSource>();
        manejarViento viento = burbuja.AddComponent<manejarViento>();
        viento.cam = camara;
        viento.rb = rb;
        viento.posicionInicial = Objeto("Inicio", ronda.transform, 0, 0).transform;
        GameObject spawn = Objeto("Spawner", ronda.transform, 0, 0);
        spawner enemigos = spawn.AddComponent<spawner>();
        enemigos.pj = viento;
        // Both points lie above y 4.5, the top of the 16 × 9 units the stubbed camera shows around
        // the round's origin.
        Motor.Campo(enemigos, "puntos", new[] { Objeto("Punto", spawn.transform, -7, 5).transform, Objeto("Punto", spawn.transform, 7, 6).transform });
        Motor.Campo(enemigos, "enemigos", new[] { Enemigo(false) });
        camaraScript partida = ronda.AddComponent<camaraScript>();
        partida.cartel = Cartel(ronda);
        // Two end screens, separate from the start sign in cartel.
        partida.finalJuego = new[] { Cartel(ronda), Cartel(ronda) };
        Motor.Campo(partida, "animator", burbuja.AddComponent<Animator>());
        Motor.Campo(partida, "rb", rb);
        return partida;
    }

    /// <summary>Enemies start at the four corners and fly diagonally; the player walks to the click.</summary>
    public static Partida Esquivar(Transform padre)
    {
        GameObject ronda = Ronda("Esquivar", padre);
        Camera camara = ronda.AddComponent<Camera>();
        // The edge collider's box is 16 × 9, the same area the camera shows around the round's
        // origin.
        ronda.AddComponent<EdgeCollider2D>().size = new Vector2(16, 9);
        GameObject jugador = Objeto("Jugador", ronda.transform, 0, 0);
        // Kinematic, so gravity does not pull the player.
        Cuerpo(jugador, true);
        Caja(jugador, 0.8f, 0.8f);
        MoveToClick mover = jugador.AddComponent<MoveToClick>();
        mover.cam = camara;
        GameObject spawn = Objeto("SpawnPoint", ronda.transform, 0, 0);
        spawnPoint enemigos = spawn.AddComponent<spawnPoint>();
        enemigos.Pj = mover;
        Motor.Campo(enemigos, "enemigos", new[] { Enemigo(true), Enemigo(true) });
        // Puntos(spawn, 3, 3) gives (-3, 3), (3, 3), (-3, -3) and (3, -3) relative to the spawn
        // point.
        Motor.Campo(enemigos, "posiciones", Puntos(spawn.transform, 3, 3));
        Motor.Campo(enemigos, "objetoPadre", spawn.transform);
        // Here edgecollider is the round itself and stays enabled, unlike in Cactus.
        edgecollider partida = ronda.AddComponent<edgecollider>();
        partida.cartel = Cartel(ronda);
        partida.burbuja = jugador;
        partida.posicionInicial = Objeto("Inicio", ronda.transform, 0, 0).transform;
        partida.finalJuego = new[] { Cartel(ronda), Cartel(ronda) };
        Motor.Campo(partida, "spawn", enemigos);
        return partida;
    }

    /// <summary>
    /// Cacti walk from the corners to the player. The camera's edgecollider is only the end screen,
    /// so it is disabled and runs no countdown of its own.
    /// </summary>
    public static Partida Cactus(Transform padre)
    {
        GameObject ronda = Ronda("Cactus", padre);
        GameObject camara = Objeto("Camara", ronda.transform, 0, 0);
        camara.AddComponent<Camera>();
        camara.AddComponent<EdgeCollider2D>().size = new Vector2(16, 9);
        edgecollider final = camara.AddComponent<edgecollider>();
        final.enabled = false;
        final.finalJuego = new[] { Cartel(ronda), Cartel(ronda) };
        // The player is a child of the camera object, so moving that object moves the player with
        // it.
        GameObject jugador = Objeto("Jugador", camara.transform, 0, 0);
        jugador.tag = "player";
        Cuerpo(jugador, true);
        Caja(jugador, 0.8f, 0.8f);
        jugador.AddComponent<Animator>();
        jugador.AddComponent<MoveToClickVaquero>();
        GameObject cactus = Motor.Prefab("Cactus");
        cactus.tag = "enemy";
        Caja(cactus, 0.8f, 0.8f);
        // The cactus template gets two equal 0.8 boxes, one solid and one trigger.
        Caja(cactus, 0.8f, 0.8f).isTrigger = true;
        cactus.AddComponent<NavMeshAgent>();
        cactus.AddComponent<IACactus>();
        controlar partida = ronda.AddComponent<controlar>();
        partida.cartel = Cartel(ronda);
        partida.burbuja = jugador.transform;
        partida.spawnBurbuja = Objeto("SpawnBurbuja", ronda.transform, 0, 0).transform;
        // Puntos(ronda, 6, 3) puts the four spawn points at (±6, ±3), inside the 16 × 9 view.
        partida.spawn = Puntos(ronda.transform, 6, 3);
        partida.cactusPrefab = cactus;
        // The NavMeshSurface sits on its own object, stored in controlar.navmesh.
        partida.navmesh = Objeto("NavMesh", ronda.transform, 0, 0);
        partida.navmesh.AddComponent<NavMeshSurface>();
        return partida;
    }

    /// <summary>Characters drop from above the screen toward the limit at its bottom.</summary>
    public static Partida Atrapar(Transform padre)
    {
        GameObject ronda = Ronda("Atrapar", padre);
        // The limit is a trigger 16 wide at y -4.5, spanning the camera's width along the bottom
        // edge of its view.
        GameObject limite = Objeto("Limite", ronda.transform, 0, -4.5f);
        limite.tag = "limite";
        Caja(limite, 16, 0.5f).isTrigger = true;
        GameObject personaje = Motor.Prefab("Personaje");
        // Not kinematic, so the character keeps gravity; its cubo starts with velocidadInicial 3.
        Cuerpo(personaje, false);
        Caja(personaje, 1, 1);
        personaje.AddComponent<AudioSource>();
        personaje.AddComponent<Animator>();
        cubo caida = personaje.AddComponent<cubo>();
        caida.velocidadInicial = 3;
        // rbSprite is a renderer on a child of the template, at the template's own position.
        caida.rbSprite = Objeto("Atrapado", personaje.transform, 0, 0).AddComponent<SpriteRenderer>();
        spawnGuy partida = ronda.AddComponent<spawnGuy>();
        partida.cartel = Cartel(ronda);
        partida.cam = ronda.AddComponent<Camera>();
        partida.atrapar = ronda.AddComponent<AudioSource>();
        partida.animator = ronda.AddComponent<Animator>();
        partida.fondo = Cartel(ronda);
        partida.multiplicador1 = 20;
        partida.multiplicador2 = 25;
        partida.multiplicador3 = 30;
        Motor.Campo(partida, "enemigos", new[] { personaje });
        // Three drop points at y 5, above the view's top at 4.5, spaced 5 apart on x.
        Motor.Campo(partida, "posiciones", new[] { Objeto("Punto", ronda.transform, -5, 5).transform, Objeto("Punto", ronda.transform, 0, 5).transform, Objeto("Punto", ronda.transform, 5, 5).transform });
        return partida;
    }

    /// <summary>The gum is the round's own object; its meter climbs from y -3 to 3.</summary>
    public static Partida Chicle(Transform padre)
    {
        GameObject ronda = Ronda("Chicle", padre);
        // The root carries the tag and a 3 × 3 box, so the gum is the object at the round's
        // origin.
        ronda.tag = "chicle";
        Caja(ronda, 3, 3);
        chicle partida = ronda.AddComponent<chicle>();
        partida.cartel = Cartel(ronda);
        Objeto("Camara", ronda.transform, 0, 0).AddComponent<Camera>();
        // Medidor starts on escalas[0], at the same point (6, -3).
        partida.medidor = Objeto("Medidor", ronda.transform, 6, -3).transform;
        partida.escalas = new[] { Objeto("Escala", ronda.transform, 6, -3).transform, Objeto("Escala", ronda.transform, 6, 3).transform };
        partida.sprites = new[] { new Sprite(), new Sprite(), new Sprite(), new Sprite() };
        partida.mascar = Objeto("Mascar", ronda.transform, 0, 0).AddComponent<SpriteRenderer>();
        // The animator lives on the Mascar object beside its renderer, not on the root.
        partida.animator = partida.mascar.gameObject.AddComponent<Animator>();
        partida.pop = ronda.AddComponent<AudioSource>();
        return partida;
    }

    /// <summary>The marker sweeps along y -3 from x -5 to 5.</summary>
    public static Partida Gaseosa(Transform padre)
    {
        GameObject ronda = Ronda("Gaseosa", padre);
        ronda.AddComponent<Camera>();
        gaseosa partida = ronda.AddComponent<gaseosa>();
        partida.cartel = Cartel(ronda);
        // The marker starts midway between the two scale marks at x -5 and 5.
        partida.medidor = Objeto("Medidor", ronda.transform, 0, -3).transform;
        partida.escalas = new[] { Objeto("Escala", ronda.transform, -5, -3).transform, Objeto("Escala", ronda.transform, 5, -3).transform };
        partida.destapa = ronda.AddComponent<AudioSource>();
        partida.explota = ronda.AddComponent<AudioSource>();
        partida.animator = ronda.AddComponent<Animator>();
        return partida;
    }

    /// <summary>The lid sweeps at y 3 over the cup at (0, -3).</summary>
    public static void Tapa()
    {
        // Tapa and Teclado build no GameController and no round root, so their objects stay
        // active; Objeto with a null parent leaves them at the scene root, where local and world
        // positions are the same.
        new GameObject("Camara").AddComponent<Camera>();
        GameObject vaso = Objeto("Vaso", null, 0, -3);
        vaso.tag = "Vaso";
        Caja(vaso, 2, 2);
        GameObject tapa = Objeto("Tapa", null, 0, 3);
        // The lid keeps gravity, being dynamic; TapaController gets the cup's transform.
        Cuerpo(tapa, false);
        Caja(tapa, 2, 0.4f);
        tapa.AddComponent<Animator>();
        tapa.AddComponent<TapaController>().vaso = vaso.transform;
    }

    /// <summary>The player starts at the origin, its follower above it and an enemy to its right.</summary>
    public static void Teclado()
    {
        new GameObject("Camara").AddComponent<Camera>();
        GameObject jugador = Objeto("Jugador", null, 0, 0);
        Cuerpo(jugador, true);
        Caja(jugador, 1, 1);
        jugador.AddComponent<moveCharacter>().velocidadMovimiento = 5;
        // The follower starts 3 above the player and gets the player's transform as Pj.
        Objeto("Seguidor", null, 0, 3).AddComponent<seguirPj>().Pj = jugador.transform;
        // The enemy has a box and the "enemy" tag but no body.
        GameObject enemigo = Objeto("Enemigo", null, 5, 0);
        enemigo.tag = "enemy";
        Caja(enemigo, 1, 1);
    }

    // A round's root: inactive until GameController starts it.
    static GameObject Ronda(string nombre, Transform padre)
    {
        GameObject ronda = Objeto(nombre, padre, 0, 0);
        // PartidaTerminada deactivates the root again after the round, so only the current round's
        // objects are active.
        ronda.SetActive(false);
        return ronda;
    }

    static GameObject Objeto(string nombre, Transform padre, float x, float y)
    {
        GameObject objeto = new GameObject(nombre);
        // Parent first, then position, so x and y are local to padre; with padre null the object
        // sits at the scene root and they are world coordinates.
        objeto.transform.SetParent(padre);
        objeto.transform.localPosition = new Vector3(x, y, 0);
        return objeto;
    }

    // A sign or end screen: hidden until the round shows it.
    static GameObject Cartel(GameObject ronda)
    {
        // Each sign sits 3 above the round's origin with a blank sprite; Partida.AparecerCartel
        // shows the one stored in cartel and DesaparecerCartel hides it 1.5 s later.
        GameObject cartel = Objeto("Cartel", ronda.transform, 0, 3);
        cartel.AddComponent<SpriteRenderer>().sprite = new Sprite();
        cartel.SetActive(false);
        return cartel;
    }

    static BoxCollider2D Caja(GameObject objeto, float ancho, float alto)
    {
        BoxCollider2D caja = objeto.AddComponent<BoxCollider2D>();
        caja.size = new Vector2(ancho, alto);
        return caja;
    }

    static Rigidbody2D Cuerpo(GameObject objeto, bool cinematico)
    {
        Rigidbody2D cuerpo = objeto.AddComponent<Rigidbody2D>();
        // cinematico true makes the body kinematic; false leaves it dynamic with gravityScale 1
        // unless the caller changes it, as Enemigo does.
        cuerpo.isKinematic = cinematico;
        return cuerpo;
    }

    // A falling (wind) or bouncing (dodge) enemy, 0.8 units wide.
    static GameObject Enemigo(bool rebota)
    {
        GameObject enemigo = Motor.Prefab("Enemigo");
        enemigo.tag = "enemy";
        Caja(enemigo, 0.8f, 0.8f);
        // Gravity is off for both kinds; with rebota true the enemy also gets InfiniteBounce.
        Cuerpo(enemigo, false).gravityScale = 0;
        if (rebota)
        {
            enemigo.AddComponent<InfiniteBounce>();
        }
        return enemigo;
    }

    /// <summary>
    /// Four points mirrored about padre, in the order top-left, top-right, bottom-left,
    /// bottom-right; e.g. x 6, y 3 gives (-6, 3), (6, 3), (-6, -3), (6, -3).
    /// </summary>
    static Transform[] Puntos(Transform padre, float x, float y) => new[]
    {
        Objeto("Punto", padre, -x, y).transform, Objeto("Punto", padre, x, y).transform,
        Objeto("Punto", padre, -x, -y).transform, Objeto("Punto", padre, x, -y).transform,
    };
}

using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Reads what the game logs, and clicks where a world point shows through a camera.</summary>
public abstract class Prueba : IDisposable
{
    readonly TextWriter consola = Console.Out;
    readonly StringWriter registro = new StringWriter();

    protected Prueba()
    {
        Console.SetOut(registro);
        Motor.Soltar();
    }

    protected string Registro => registro.ToString();

    // 100 pixels a unit, around the centre of a 1600 × 900 screen.
    protected static void Apuntar(Camera camara, Vector3 mundo) =>
        Motor.Raton((mundo.x - camara.transform.position.x) * 100 + 800, (mundo.y - camara.transform.position.y) * 100 + 450);

    protected static void Clic(Camera camara, Vector3 mundo)
    {
        Apuntar(camara, mundo);
        Motor.Presionar();
        Motor.Esperar(0);
        Motor.Soltar();
    }

    public void Dispose() => Console.SetOut(consola);
}

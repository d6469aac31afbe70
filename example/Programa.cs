using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The start: does the engine's part. It opens the scene whose build index it is given (the menu
/// when there is none), then reads commands from standard input until it ends:
/// mouse X Y, click X Y (pixels), down, up, axis NAME VALUE, wait SECONDS,
/// button Jugar|Creditos|Salir (the menu's buttons).
/// </summary>
public static class Programa
{
    public static void Main(string[] args)
    {
        Escenas.Registrar();
        SceneManager.LoadScene(args.Length > 0 ? int.Parse(args[0]) : 0);
        Motor.Esperar(0);
        string linea;
        while (!Motor.Cerrado && (linea = Console.ReadLine()) != null)
        {
            string[] partes = linea.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (partes.Length == 0 || partes[0].StartsWith("#"))
            {
                continue;
            }
            Console.WriteLine("> " + linea);
            switch (partes[0])
            {
                case "mouse":
                    Motor.Raton(Numero(partes[1]), Numero(partes[2]));
                    break;
                case "click":
                    Motor.Raton(Numero(partes[1]), Numero(partes[2]));
                    Motor.Presionar();
                    Motor.Esperar(0);
                    Motor.Soltar();
                    break;
                case "down":
                    Motor.Presionar();
                    break;
                case "up":
                    Motor.Soltar();
                    break;
                case "axis":
                    Motor.Eje(partes[1], Numero(partes[2]));
                    break;
                case "wait":
                    Motor.Esperar(Numero(partes[1]));
                    break;
                case "button":
                    menuInicial menu = Motor.Buscar<menuInicial>()[0];
                    if (partes[1] == "Jugar") menu.Jugar();
                    else if (partes[1] == "Creditos") menu.Creditos();
                    else if (partes[1] == "Salir") menu.Salir();
                    break;
                default:
                    Console.WriteLine("Comando desconocido: " + linea);
                    break;
            }
        }
    }

    static float Numero(string texto) => float.Parse(texto, CultureInfo.InvariantCulture);
}

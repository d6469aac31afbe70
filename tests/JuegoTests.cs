/*
 * Plays the game through its menu and its chain of rounds: the menu's buttons, the single
 * AudioController kept alive, and the rounds that GameController runs in turn, checked largely
 * against the log text in Registro.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class JuegoTests : Prueba
{
    [Fact]
    public void ElMenuMuestraCreditosSaleYEntraAlJuego()
    {
        Escenas.Registrar();
        SceneManager.LoadScene(0);
        Motor.Esperar(0.1f);
        menuInicial menu = Motor.Buscar<menuInicial>()[0];
        AudioSource musica = menu.GetComponent<AudioSource>();

        menu.Creditos();
        Assert.True(menu.animator.GetBool("play"));
        menu.Salir();
        Assert.True(Motor.Cerrado);
        menu.Jugar();
        Motor.Esperar(0.1f);

        Assert.False(musica.isPlaying);
        // The menu compares equal to null once its object is destroyed, because Object's == treats
        // a destroyed object as null.
        Assert.True(menu == null);
        Assert.Same(GameController.Instance, Motor.Buscar<GameController>()[0]);
        Assert.Contains("Partida Burbujas iniciada, dificultad 1", Registro);
    }

    [Fact]
    public void UnaSegundaCopiaDeAudioControllerSeDestruye()
    {
        Motor.Cargar(Escenas.Menu);
        Motor.Esperar(0.1f);
        AudioController primero = AudioController.Instance;
        GameObject copia = new GameObject("Copia");
        copia.AddComponent<AudioController>();
        // Destroy takes effect only at the end of a frame, so the checks wait 0.1 s, six frames,
        // before looking at the copy.
        Motor.Esperar(0.1f);

        Assert.True(copia == null);
        Assert.False(primero == null);
        Assert.Same(primero, AudioController.Instance);
    }

    [Fact]
    public void LasRondasSeSiguenYLaDificultadSubeHastaTres()
    {
        Motor.Cargar(() => Escenas.Controlador(Escenas.Chicle, Escenas.Burbujas));
        Partida chicle = GameController.Instance.partidas[0], burbujas = GameController.Instance.partidas[1];
        Motor.Esperar(0.1f);
        Assert.True(chicle.gameObject.activeSelf);
        Assert.False(burbujas.gameObject.activeSelf);

        // Set from outside, as Mano does: the countdown hands on the round's own result.
        chicle.victoria = true;
        // 5 s is 300 frames of 1/60 s. The round reads victoria when its countdown ends, so the
        // value set above decides the logged result.
        Motor.Esperar(5);
        Assert.Contains("Partida Chicle terminada: victoria", Registro);
        Assert.False(chicle.gameObject.activeSelf);
        Assert.True(burbujas.gameObject.activeSelf);
        Assert.Equal(1, burbujas.dificultad);

        Motor.Esperar(5);
        Assert.Contains("Partida Burbujas terminada: derrota", Registro);
        Assert.True(chicle.gameObject.activeSelf);
        Assert.Equal(2, chicle.dificultad);

        Motor.Esperar(22.2f);
        // Split across the rounds that fit in 22.2 s, Chicle must start at dificultad 3 twice and
        // nothing may reach 4, so the difficulty stays capped at three.
        Assert.Equal(2, Regex.Matches(Registro, "Partida Chicle iniciada, dificultad 3").Count);
        Assert.DoesNotContain("dificultad 4", Registro);
    }
}

/*
 * Loads scenes built by Escenas, drives them with Motor's frames and input, and then checks the
 * components' state. Each test starts from Motor.Cargar, which empties whatever scene was there
 * before.
 */
using UnityEngine;
using Xunit;

/// <summary>The lid round, the keyboard player and the colour cycle, through the start's scenes.</summary>
public class EscenasTests : Prueba
{
    [Fact]
    public void LaTapaSobreElVasoEncajaYAlLadoNo()
    {
        // Plays the round twice in one test, with the lid stopped at x = 0, which must fit, and at
        // x = 1.5, which must not. Each pass reloads the scene, so the second pass starts fresh.
        foreach ((float x, bool encaja) in new[] { (0f, true), (1.5f, false) })
        {
            Motor.Cargar(Escenas.Tapa);
            Motor.Esperar(0);
            TapaController tapa = Motor.Buscar<TapaController>()[0];
            // Esperar(0) still runs one frame, because Esperar runs at least one, so the lid is
            // stepped frame by frame until its x is within 0.05 of the target before the press.
            while (Mathf.Abs(tapa.transform.position.x - x) > 0.05f)
            {
                Motor.Esperar(0);
            }
            Motor.Presionar();
            Motor.Esperar(2);
            Motor.Soltar();

            Animator animator = tapa.GetComponent<Animator>();
            Assert.True(animator.enabled);
            Assert.Equal(encaja, animator.GetBool("nose"));
        }
    }

    [Fact]
    public void ElJugadorSeMueveSuSeguidorLoSigueYElEnemigoLoDestruye()
    {
        Motor.Cargar(Escenas.Teclado);
        moveCharacter jugador = Motor.Buscar<moveCharacter>()[0];
        seguirPj seguidor = Motor.Buscar<seguirPj>()[0];

        Motor.Eje("Horizontal", 1);
        Motor.Esperar(0.4f);
        Assert.Equal(2, jugador.transform.position.x, 0.1);
        Assert.Equal(jugador.transform.position.x, seguidor.transform.position.x);
        Assert.Equal(3, seguidor.transform.position.y);

        Motor.Esperar(1);
        Motor.Eje("Horizontal", 0);
        Assert.True(jugador == null);
    }

    [Fact]
    public void ElColorLlegaAlFinalYVuelveAlInicial()
    {
        Motor.Cargar(Escenas.Menu);
        ColorLerpCycle ciclo = Motor.Buscar<ColorLerpCycle>()[0];

        // Esperar rounds duracion × 60 to whole frames, so the colour can land slightly off the
        // exact point in the cycle, hence the 0.02 tolerance.
        Motor.Esperar(ciclo.duracion);
        Assert.Equal(ciclo.colorFinal.r, ciclo.spriteRenderer.color.r, 0.02);
        Assert.Equal(ciclo.colorFinal.b, ciclo.spriteRenderer.color.b, 0.02);

        Motor.Esperar(ciclo.duracion / 2);
        Assert.Equal((ciclo.colorInicial.r + ciclo.colorFinal.r) / 2, ciclo.spriteRenderer.color.r, 0.02);
    }
}

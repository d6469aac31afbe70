using UnityEngine;

/// <summary>
/// Base of the rounds: a timed round with a sign, whose result goes to GameController.
/// </summary>
public class Partida : MonoBehaviour
{
    public int dificultad;
    public bool victoria;
    public float duracionPartida = 5;
    public float tiempoRestante;
    public GameObject cartel;

    /// <summary>
    /// GameController counts tiempoRestante down and calls TerminarPartida when it reaches 0.
    /// </summary>
    public virtual void IniciarPartida()
    {
        tiempoRestante = duracionPartida;
        GameController.Instance.TelonAnimator.SetTrigger("Abrir");
        AparecerCartel();
        Invoke("DesaparecerCartel", 1.5f);
    }

    protected virtual void AparecerCartel()
    {
        cartel.SetActive(true);
    }

    protected virtual void DesaparecerCartel()
    {
        cartel.SetActive(false);
    }

    /// <summary>
    /// Records the result and hands it on one second later.
    /// </summary>
    public virtual void TerminarPartida(bool victoria)
    {
        this.victoria = victoria;
        Invoke("terminar", 1f);
    }

    public virtual void terminar()
    {
        GameController.Instance.PartidaTerminada(this);
    }
}

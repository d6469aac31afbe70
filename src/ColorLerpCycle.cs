using UnityEngine;

/// <summary>
/// Ping-pongs the sprite color between two colors, taking duracion seconds per leg.
/// </summary>
public class ColorLerpCycle : MonoBehaviour
{
    public SpriteRenderer spriteRenderer;
    public Color colorInicial = Color.magenta; // Color inicial (magenta).
    public Color colorFinal = Color.blue; // Color final (tono de azul).
    public float duracion = 2.0f; // Duración de la transición en segundos.

    private float tiempoTranscurrido;
    private bool cambiandoDeColor = true;

    void Start()
    {
        if (spriteRenderer == null)
        {
            spriteRenderer = GetComponent<SpriteRenderer>();
        }

        // Establecer el color inicial al comenzar.
        spriteRenderer.color = colorInicial;
    }

    void Update()
    {
        tiempoTranscurrido += Time.deltaTime;
        // t can slightly exceed 1 on the last frame; Color.Lerp clamps it, so the color stops
        // exactly at the end color.
        float t = tiempoTranscurrido / duracion; // Calcula el porcentaje de transición (entre 0 y 1).

        if (cambiandoDeColor)
        {
            spriteRenderer.color = Color.Lerp(colorInicial, colorFinal, t); // Interpola entre los colores inicial y final.
        }
        else
        {
            spriteRenderer.color = Color.Lerp(colorFinal, colorInicial, t); // Interpola entre los colores final e inicial.
        }

        // Resetting to 0 rather than subtracting duracion drops the overshoot, so each leg runs a
        // little longer than duracion.
        if (t >= 1.0f)
        {
            // Reinicia el tiempo transcurrido y cambia la dirección de interpolación.
            tiempoTranscurrido = 0f;
            cambiandoDeColor = !cambiandoDeColor;
        }
    }
}

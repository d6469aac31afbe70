/*
 * Launches the body along one of four random diagonal directions of (±1, ±1) scaled by speed;
 * rebotar can be called again to draw a new one.
 */
using UnityEngine;

public class InfiniteBounce : MonoBehaviour
{
    public float speed = 5f;
    public float bounceFactor = 1f;
    public Vector2 velocity;
    private Rigidbody2D rb;
    private Vector2[] diagonales = new Vector2[4];

    private void Awake()
    {
        rb = GetComponent<Rigidbody2D>();
        diagonales[0] = new Vector2(1f, 1f);
        diagonales[1] = new Vector2(-1f, 1f);
        diagonales[2] = new Vector2(1f, -1f);
        diagonales[3] = new Vector2(-1f, -1f);
    }

    private void Start()
    {
        rebotar();
    }

    public void rebotar()
    {
        int indiceDiagonal = Random.Range(0, diagonales.Length);
        velocity = diagonales[indiceDiagonal];
        // The vector is not normalized, so speed 5 gives (5, 5), about 7.07 units per second.
        rb.velocity = velocity * speed;
    }
}

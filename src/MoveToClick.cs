/*
 * Moves a 2D object toward each left-click point while vivo is true, stopping any running move
 * before starting a new coroutine. Touching an "enemy"-tagged collider clears vivo, after which
 * every frame puts the object at the origin, zeroes its Rigidbody2D velocity and calls the
 * camera's edgecollider component.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MoveToClick : MonoBehaviour
{
    public float moveSpeed = 5f;
    private Vector2 targetPosition;
    public bool vivo = true;
    private bool isMoving;
    public Camera cam;
    public Rigidbody2D rb;

    void Start() {
        rb = GetComponent<Rigidbody2D>();
    }


    void Update() {
        if (vivo == true) {
            if (Input.GetMouseButtonDown(0)) { 
                // Assigning the Vector3 world point to a Vector2 drops its z value.
                targetPosition = cam.ScreenToWorldPoint(Input.mousePosition);

                if (isMoving) {
                    StopAllCoroutines();
                }

                StartCoroutine(MoveToPosition(targetPosition));
            }
        } else {
            // This branch repeats every frame, because nothing here sets vivo back to true.
            transform.position = Vector2.zero;
            rb.velocity = Vector2.zero;
            cam.GetComponent<edgecollider>().detenerTodo();
            cam.GetComponent<edgecollider>().victoria = false;
        }
    }

    IEnumerator MoveToPosition(Vector2 targetPosition) {
        isMoving = true;

        // MoveTowards does not step past the target, so the object lands exactly on it and this
        // exact comparison ends the loop.
        while ((Vector2)transform.position != targetPosition) {
            transform.position = Vector2.MoveTowards(transform.position, targetPosition, moveSpeed * Time.deltaTime);
            yield return null;
        }

        isMoving = false;
    }
    void OnCollisionEnter2D(Collision2D collision) {
        if (collision.collider.CompareTag("enemy")) {
            vivo = false;
        }
    }
}

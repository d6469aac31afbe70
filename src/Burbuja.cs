/*
 * Holds a bubble's click-order number and whether it has already been popped.
 */
using UnityEngine;

public class Burbuja : MonoBehaviour
{
   public int numeroBurbuja;
   public bool destruido = false;
}

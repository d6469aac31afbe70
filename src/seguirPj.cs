/*
 * Each frame copies Pj's x onto this object and keeps its own y. Nothing happens while Pj is null.
 */
using UnityEngine;


public class seguirPj : MonoBehaviour
{

    float seguirPos;
    public Transform Pj;


    void Start()
    {
        
    }

    void Update()
    {
        if(Pj != null){
        seguirPos = Pj.transform.position.x;

        transform.position = new Vector2(seguirPos, transform.position.y);
        }

    }
}

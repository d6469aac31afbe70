/*
 * Main menu buttons: Jugar stops the menu music and loads build scene 1, Salir quits, and Creditos
 * triggers the credits animation.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class menuInicial : MonoBehaviour
{
    public Animator animator;
    private AudioSource musica;
    void Start()
    {
        musica = GetComponent<AudioSource>();
    }
    public void Jugar(){
        musica.Stop();
        SceneManager.LoadScene(1);
    }
    public void Salir(){
        Application.Quit();
    }

    public void Creditos(){

        animator.SetTrigger("play");
    }
}

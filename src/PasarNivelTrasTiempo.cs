/*
 * Loads scene nivel once more than tiempoEspera seconds have passed since Start, or at once while
 * Escape is held.
 */
using System;
using UnityEngine;

[Serializable]
public class PasarNivelTrasTiempo : MonoBehaviour
{
    private float tiempo;
    public int nivel;
    public float tiempoEspera;

    public PasarNivelTrasTiempo()
    {
    }

    public virtual void Start()
    {
        this.tiempo = Time.time;
    }

    public virtual void Update()
    {
        if (Input.GetKey("escape"))
            Application.LoadLevel(this.nivel);
        // The comparison is strict: with tiempoEspera 3 and Start at 1.0 s, the load happens on
        // the first frame after 4.0 s.
        if (Time.time - this.tiempo <= this.tiempoEspera)
            return;
        Application.LoadLevel(this.nivel);
    }

    public virtual void Main()
    {
    }

}

/*
 * Shows a tutorial intro image while holding the timer stopped and InputManager in controlled
 * mode. It begins fading after 2.5 seconds or a press. At full transparency it returns input to
 * normal tracking, restarts the timer, enables the invisible pause menu and destroys itself.
 */
using System;
using UnityEngine;

[Serializable]
public class PresentacionTutorial : MonoBehaviour
{
    public InputManager input;
    public GameObject menuPausarInvisible;
    public Tiempo timer;
    public GUITexture guiTextureHijo;
    private float timeInicial;
    private float tiempoInicioAlpha;
    private bool transparente;

    public PresentacionTutorial()
    {
    }

    public virtual void Start()
    {
        this.timeInicial = Time.time;
        this.input.controlado = true;
        this.timer.parar = true;
    }

    public virtual void Update()
    {
        if (this.transparente) {
            Color color = this.guiTexture.color;
            // The Lerp factor is the seconds since fading began, so the fade takes one second.
            // Alpha then reaches exactly 0, which triggers Destruir.
            color.a = Mathf.Lerp(1, 0, Time.time - this.tiempoInicioAlpha);
            this.guiTexture.color = color;
            Color colorHijo = this.guiTextureHijo.color;
            colorHijo.a = Mathf.Lerp(1, 0, Time.time - this.tiempoInicioAlpha);
            this.guiTextureHijo.color = colorHijo;
            if (this.guiTexture.color.a == 0)
                this.Destruir();
        }
        else {
            // privatePulsado is only maintained while InputManager is controlled, which Start and
            // the else branch keep set.
            if (Time.time - this.timeInicial > 2.5 || this.input.privatePulsado) {
                this.transparente = true;
                this.tiempoInicioAlpha = Time.time;
            }
            else
                this.input.controlado = true;
            // Re-stops the timer every frame until fading starts, in case other code restarts it.
            this.timer.parar = true;
        }
    }

    public virtual void Destruir()
    {
        this.input.controlado = false;
        this.menuPausarInvisible.active = true;
        this.timer.parar = false;
        UnityEngine.Object.Destroy(this.gameObject);
    }

    public virtual void Main()
    {
    }

}

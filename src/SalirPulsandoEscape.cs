/*
 * On release of any press after the first, shows the cursor, activates the loading object and
 * loads scene nivel.
 */
using System;
using UnityEngine;

[Serializable]
public class SalirPulsandoEscape : MonoBehaviour
{
    public int nivel;
    public GameObject loading;
    public InputManager input;

    public SalirPulsandoEscape()
    {
        this.nivel = -1;
    }

    public virtual void Update()
    {
        // A numeroTouch of 1 or less skips the first press. Ended persists between presses, so the
        // load happens when the second press is released.
        if (this.input.numeroTouch <= 1 || this.input.inputPhase != InputPhase.Ended)
            return;
        Screen.showCursor = true;
        this.loading.active = true;
        Application.LoadLevel(this.nivel);
    }

    public virtual void Main()
    {
    }

}

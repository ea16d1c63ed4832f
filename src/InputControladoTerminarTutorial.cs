/*
 * Sets InputControlado.terminar when the left button is held over this GUI texture, but only after
 * InputControlado.terminarInterno allows it; this script never clears the flag.
 */
using System;
using UnityEngine;

[Serializable]
public class InputControladoTerminarTutorial : MonoBehaviour
{
    public InputControlado inputControlado;

    public InputControladoTerminarTutorial()
    {
    }

    public virtual void Update()
    {
        if (this.inputControlado.terminarInterno && Input.GetMouseButton(0) && this.guiTexture.HitTest(Input.mousePosition))
            this.inputControlado.terminar = true;
    }

    public virtual void Main()
    {
    }

}

/*
 * Starts a tutorial run when its GUI texture is clicked while tipoEmpezar is set. It shows the
 * skip control, hides the tutorial skip button, sets InputControlado.empieza, and then deactivates
 * both its parent object and itself.
 */
using System;
using UnityEngine;

[Serializable]
public class InputControladoEmpezar : MonoBehaviour
{
    public bool tipoEmpezar;
    public InputControlado inputControlado;

    public InputControladoEmpezar()
    {
        this.tipoEmpezar = true;
    }

    public virtual void Update()
    {
        if (this.tipoEmpezar && Input.GetMouseButton(0) && this.guiTexture.HitTest(Input.mousePosition))
        {
            this.inputControlado.skip.active = true;
            this.inputControlado.tutorialBotonSkip.active = false;
            this.inputControlado.empieza = true;
            this.transform.parent.gameObject.active = false;
            this.transform.gameObject.active = false;
        }
    }

    public virtual void Main()
    {
    }

}

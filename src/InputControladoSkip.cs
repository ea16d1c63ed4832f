/*
 * Starts InputControlado.Skip as a coroutine on every frame the left button is held over this GUI
 * texture, so a press lasting several frames starts it several times.
 */
using System;
using UnityEngine;

[Serializable]
public class InputControladoSkip : MonoBehaviour
{
    public InputControlado inputControlado;

    public InputControladoSkip()
    {
    }

    public virtual void Update()
    {
        if (Input.GetMouseButton(0) && this.guiTexture.HitTest(Input.mousePosition))
            this.StartCoroutine_Auto(this.inputControlado.Skip());
    }

    public virtual void Main()
    {
    }

}

/*
 * Slides this GUI texture sideways by writing a linearly interpolated x into pixelInset each
 * frame, timed from Start.
 */
using System;
using UnityEngine;

[Serializable]
public class MovimientoComic : MonoBehaviour
{
    public float tiempoInicio;
    public float tiempoRecorrido;
    public Vector2 vector;

    public MovimientoComic()
    {
        this.tiempoRecorrido = 100;
    }

    public virtual void Start()
    {
        this.tiempoInicio = Time.time;
    }

    public virtual void Update()
    {
        // The comic slides from 0 to 960 over tiempoRecorrido seconds from tiempoInicio.
        this.vector = Vector2.Lerp(new Vector2(0, 0), new Vector2(960, 0), (Time.time - this.tiempoInicio) / this.tiempoRecorrido);
        // Lerp clamps its factor at 1, so x stops at 960. With the default of 100 s, x is 240 at
        // 25 s in.
        Rect rect = this.guiTexture.pixelInset;
        rect.x = this.vector.x;
        this.guiTexture.pixelInset = rect;
    }

    public virtual void Main()
    {
    }

}

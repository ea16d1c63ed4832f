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
        this.tiempoRecorrido = (float) 100;
    }

    public virtual void Start()
    {
        this.tiempoInicio = Time.time;
    }

    public virtual void Update()
    {
        // The lerp factor is deltaTime * 100, so the x offset follows the frame time and does not
        // build up. At 60 fps, 960 * 1.67 ≈ 1600 clamps to 960.
        this.vector = Vector2.Lerp(new Vector2((float) 0, (float) 0), new Vector2((float) 960, (float) 0), Time.deltaTime * this.tiempoRecorrido);
        float x = this.vector.x;
        Rect rect = ((Component) this).guiTexture.pixelInset;
        float num;
        rect.x = num = x;
        ((Component) this).guiTexture.pixelInset = rect;
    }

    public virtual void Main()
    {
    }

}

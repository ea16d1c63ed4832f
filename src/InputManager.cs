/*
 * Turns the left mouse button, which also receives touches, into a touch-like state that other
 * scripts read from public fields. Each LateUpdate runs PlataformaPCyMACiPhone unless controlado
 * is set. That method tracks press start, movement and release into inputPhase, counts presses in
 * numeroTouch, detects double taps and raycasts from the press point to record the pressed object.
 * While controlado is set, only privatePulsado is kept as a pollable press flag. The static
 * globalData array holds shared values that other scripts read, such as MenuPosicionar's sound
 * check.
 */
using System;
using UnityEngine;

[Serializable]
public class InputManager : MonoBehaviour
{
    public Vector2 posicionInicialTouch;
    public Vector2 posicionActualTouch;
    public Vector2 posicionActualAnteriorTouch;
    public Vector2 deltaPosition;
    public bool pulsado;
    public bool privatePulsado;
    public GameObject objetoPulsado;
    public GameObject ultimoObjetoPulsado;
    public bool PC_Mac;
    public InputPhase inputPhase;
    /// <summary>
    /// Counts the presses begun since load. It also serves as the current press's id, which
    /// ActualTouchDiferenteGUI and MenuPosicionar compare to detect a new press or a press that hit
    /// the GUI.
    /// </summary>
    public int numeroTouch;
    public int numeroTouchTocoGUI;
    public bool controlado;
    private float tiempoInicioPulsado;
    public float tiempoPulsado;
    public float anteriorTiempoPulsado;
    /// <summary>
    /// A press that begins within this many seconds of the previous press's start counts as a
    /// double touch.
    /// </summary>
    public float sensibilidadDoubleTouch;
    public bool doubleTouch;
    [NonSerialized]
    public static int[] globalData;

    static InputManager()
    {
        // Has three slots; MenuPosicionar plays its placement sound only when slot 2 is nonzero.
        InputManager.globalData = new int[3];
    }

    public InputManager()
    {
        this.PC_Mac = true;
        this.sensibilidadDoubleTouch = 0.25f;
    }

    public virtual void Awake()
    {
        // Frees assets and memory left over from the previous scene when this object loads.
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }

    public virtual void Start()
    {
        this.PC_Mac = Application.platform != RuntimePlatform.IPhonePlayer && Application.platform != RuntimePlatform.Android;
    }

    public virtual void LateUpdate()
    {
        // In controlled mode, full tracking is skipped. privatePulsado is set on a press, kept
        // while the button stays down and cleared on release. pulsado keeps the value it had, so
        // if it was true when control began, privatePulsado is never set.
        if (!this.controlado)
            this.PlataformaPCyMACiPhone();
        else if (Input.GetMouseButton(0) && !this.pulsado)
            this.privatePulsado = true;
        else
        {
            if (Input.GetMouseButton(0))
                return;
            this.privatePulsado = false;
        }
    }

    public virtual bool ActualTouchDiferenteGUI()
    {
        return !(this.numeroTouch == this.numeroTouchTocoGUI);
    }

    public virtual void PlataformaPCyMACiPhone()
    {
        if (Input.GetMouseButton(0) && !this.pulsado)
        {
            // The press is a double touch when it is not the first press and starts less than
            // sensibilidadDoubleTouch after the previous press began. With 0.25, presses at 3.00 s
            // and 3.20 s give true, while 3.00 s and 3.30 s give false.
            if (this.numeroTouch > 0 && !(Time.time - this.tiempoInicioPulsado >= this.sensibilidadDoubleTouch))
                this.doubleTouch = true;
            else
                this.doubleTouch = false;
            this.tiempoInicioPulsado = Time.time;
            ++this.numeroTouch;
            this.posicionInicialTouch = Input.mousePosition;
            this.posicionActualTouch = Input.mousePosition;
            this.posicionActualAnteriorTouch = this.posicionActualTouch;
            this.pulsado = true;
            // Input.mousePosition is a Vector3, so this picks the overload that rays from
            // posicionInicialTouch, which was just set to the same point.
            this.IdentificaObjetoPulsado(Input.mousePosition);
            this.ChangeStatePC(InputPhase.Began);
        }
        else if (Input.GetMouseButton(0))
        {
            this.posicionActualAnteriorTouch = this.posicionActualTouch;
            this.posicionActualTouch = Input.mousePosition;
            if (this.posicionActualAnteriorTouch != this.posicionActualTouch)
                this.ChangeStatePC(InputPhase.Moved);
            else
                this.ChangeStatePC(InputPhase.Stationary);
            // A press that began when Time.time was exactly zero leaves tiempoPulsado unchanged.
            if (this.tiempoInicioPulsado != 0)
                this.tiempoPulsado = Time.time - this.tiempoInicioPulsado;
            // This holds movement since the previous frame. The release branch does not reset it,
            // so it keeps its last value after release.
            this.deltaPosition = this.posicionActualTouch - this.posicionActualAnteriorTouch;
        }
        else
        {
            // Ended is written on every frame the button is up, not only the first, so readers see
            // Ended continuously between presses.
            this.ChangeStatePC(InputPhase.Ended);
            this.pulsado = false;
            this.objetoPulsado = null;
            this.doubleTouch = false;
        }
    }

    public virtual void IdentificaObjetoPulsado(Vector3 posicion)
    {
        // Rays from posicionInicialTouch rather than from the argument.
        Ray ray = Camera.main.ScreenPointToRay(this.posicionInicialTouch);
        RaycastHit hit = new RaycastHit();
        // A hit stores the object in both fields. A miss clears only objetoPulsado, so
        // ultimoObjetoPulsado keeps the last object hit.
        if (Physics.Raycast(ray, out hit))
        {
            this.ultimoObjetoPulsado = hit.transform.gameObject;
            this.objetoPulsado = this.ultimoObjetoPulsado;
        }
        else
            this.objetoPulsado = null;
    }

    public virtual void IdentificaObjetoPulsado(Vector2 posicion)
    {
        Ray ray = Camera.main.ScreenPointToRay(posicion);
        RaycastHit hit = new RaycastHit();
        if (Physics.Raycast(ray, out hit))
        {
            this.ultimoObjetoPulsado = hit.transform.gameObject;
            this.objetoPulsado = this.ultimoObjetoPulsado;
        }
        else
            this.objetoPulsado = null;
    }

    public virtual Vector3 LanzarRayoScreenToWorld(Vector2 posicion)
    {
        // Uses the current mouse position rather than the argument. Depth is minus the camera's z,
        // so a camera at z -10 facing +z gives depth 10, which is the world z = 0 plane.
        return Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, -Camera.main.transform.position.z));
    }

    public virtual void ChangeStateIphone(TouchPhase phase)
    {
        // Canceled touch phases leave inputPhase unchanged.
        if (phase == TouchPhase.Began)
            this.inputPhase = InputPhase.Began;
        else if (phase == TouchPhase.Moved)
            this.inputPhase = InputPhase.Moved;
        else if (phase == TouchPhase.Stationary)
            this.inputPhase = InputPhase.Stationary;
        else if (phase == TouchPhase.Ended)
            this.inputPhase = InputPhase.Ended;
    }

    public virtual void ChangeStatePC(InputPhase phase)
    {
        this.inputPhase = phase;
    }

    public virtual void Main()
    {
    }

}

/*
 * Drives the two-ring control shown around a piece while it is being created or repositioned,
 * using InputManager's press state and the CrearPiezas_Iphone component on "_Juego". In
 * LateUpdate, a press that starts on the outer ring locks a mode for that whole press. Within half
 * the inner ring's x scale of the piece it moves the piece every frame; otherwise it rotates it. A
 * later press elsewhere, with no mode locked and no blocking collision, accepts the placement. The
 * wrap-up block then restores physics and hides the menu once valoresBotonesGUI[2] is false. A
 * change in numeroTouch marks each new press.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using System.Collections;
using UnityScript.Lang;

[Serializable]
public class MenuPosicionar : MonoBehaviour
{
    public GameObject ruedaExterna;
    public GameObject ruedaInterna;
    private CamaraControl camaraScript;
    private CrearPiezas_Iphone juego;
    private InputManager input;
    private GameObject juegoGO;
    private bool ruedaInternaPulsada;
    /// <summary>
    /// Holds the press number last handled. It starts at -1, so the first press seen in creation
    /// mode does not set crearPieza.
    /// </summary>
    public int numPulsadoInput;
    /// <summary>
    /// These move and rotate locks last for one press; both clear when a new press starts.
    /// </summary>
    private bool congelarAccionEnMover;
    private bool congelarAccionEnGirar;
    private bool colocacionTipoArrastre;
    /// <summary>
    /// Set from the second press of a creation session onward. Placement is accepted only once it
    /// is set, so the press that produced the piece cannot also place it.
    /// </summary>
    private bool crearPieza;
    public bool modificacion;
    public GameObject objetoModificar;
    private Texture oriTextureOverRuedaInterna;
    private Texture oriTextureOverRuedaExterna;
    public Texture textureOverRuedaInterna;
    public Texture textureOverRuedaExterna;
    private Color colorRojo;
    private Color colorVerde;
    private Color colorStandard;
    public bool primerTouchCreacion;
    /// <summary>
    /// Holds the press number that opened a modification, or 0 when none has; that press can never
    /// end the modification.
    /// </summary>
    public int primerTouchModificacion;
    /// <summary>
    /// Records the target's transform at the start of a modification, for HuboModificacionReal to
    /// compare against.
    /// </summary>
    public Vector3 posicionOriginalModi;
    public Quaternion rotacionOriginalModi;
    /// <summary>
    /// Placement accepted; the wrap-up at the end of LateUpdate acts on these flags once
    /// valoresBotonesGUI[2] is false, then clears them.
    /// </summary>
    public bool terminarModificacion;
    public bool terminarCreacion;

    public MenuPosicionar()
    {
        this.numPulsadoInput = -1;
        this.colorRojo = new Color(0.85f, 0.2f, 0.0f, 1f);
        this.colorVerde = new Color(0.4f, 0.7f, 0.1f, 1f);
    }

    public virtual void Start()
    {
        // The outer ring's starting colour serves as the neutral colour for both rings.
        this.colorStandard = this.ruedaExterna.renderer.material.color;
        // If no "_Juego" object exists, the next line throws and Start does not finish.
        this.juegoGO = GameObject.Find("_Juego");
        this.juego = (CrearPiezas_Iphone) this.juegoGO.GetComponent(typeof(CrearPiezas_Iphone));
        this.input = (InputManager) this.juegoGO.GetComponent(typeof(InputManager));
        this.camaraScript = (CamaraControl) Camera.main.gameObject.GetComponent(typeof(CamaraControl));
    }

    public virtual void LateUpdate()
    {
        // Between presses, both rings turn red while the piece collides after a real change, and
        // return to neutral otherwise.
        if (!this.input.pulsado)
        {
            if (this.juego.piezaColisionandoAlPonerla && this.HuboModificacionReal()) {
                this.ruedaInterna.renderer.material.color = this.colorRojo;
                this.ruedaExterna.renderer.material.color = this.colorRojo;
            }
            else {
                this.ruedaInterna.renderer.material.color = this.colorStandard;
                this.ruedaExterna.renderer.material.color = this.colorStandard;
            }
        }
        else if (!this.modificacion && this.juego.creandoPieza && (this.input.pulsado && this.juego.ultimoCreado != null))
        {
            // A new press resets the locked modes, the ring colours and TrasladarPieza's origin to
            // (-1,-1,-1). From the second press on, it also allows placing.
            if (this.numPulsadoInput != this.input.numeroTouch) {
                if (this.numPulsadoInput != -1)
                    this.crearPieza = true;
                this.numPulsadoInput = this.input.numeroTouch;
                this.juego.originalPosPiezaTrasladar = new Vector3(-1, -1, -1);
                this.congelarAccionEnMover = false;
                this.congelarAccionEnGirar = false;
                this.ruedaInterna.renderer.material.color = this.colorStandard;
                this.ruedaExterna.renderer.material.color = this.colorStandard;
            }
            // Ignores presses that belong to the GUI. Before the first handled press, this is a
            // press numbered numeroTouchTocoGUI. Unless drag placement was enabled, it is also the
            // press right after a GUI press: with GUI press 4, press 5 is skipped too.
            if (!this.primerTouchCreacion && this.input.numeroTouchTocoGUI == this.numPulsadoInput || !this.colocacionTipoArrastre && this.input.numeroTouchTocoGUI + 1 == this.input.numeroTouch)
                return;
            if (!this.primerTouchCreacion)
                this.primerTouchCreacion = true;
            if (this.input.objetoPulsado == this.ruedaExterna && (!this.congelarAccionEnMover && !this.congelarAccionEnGirar)) {
                // Compares distance in the x–y plane, with z dropped by the cast. With an inner
                // ring x scale of 4, outer-ring presses within 2 units move the piece and farther
                // ones rotate it.
                if (((Vector2) (this.juego.ultimoCreado.transform.position - this.input.LanzarRayoScreenToWorld(this.input.posicionActualTouch))).magnitude <= this.ruedaInterna.transform.localScale.x / 2) {
                    this.ruedaInternaPulsada = true;
                    this.congelarAccionEnMover = true;
                    this.ruedaInterna.renderer.material.color = this.colorVerde;
                    this.ruedaExterna.renderer.material.color = this.colorStandard;
                }
                else {
                    this.ruedaInternaPulsada = false;
                    this.congelarAccionEnGirar = true;
                    this.ruedaExterna.renderer.material.color = this.colorVerde;
                    this.ruedaInterna.renderer.material.color = this.colorStandard;
                }
            }
            else if (!this.congelarAccionEnMover && (!this.congelarAccionEnGirar && (this.crearPieza && !this.juego.piezaColisionandoAlPonerla))) {
                this.terminarCreacion = true;
                this.juego.creandoPieza = false;
                this.juego.botonesOmitenCreandoPieza = true;
                return;
            }
            // The locked mode acts every frame of the press, even after the pointer leaves the
            // ring.
            if (this.congelarAccionEnMover)
                this.juego.TrasladarPieza();
            if (this.congelarAccionEnGirar)
                this.juego.RotarPieza();
        }
        else if (this.modificacion && this.input.pulsado && !this.terminarModificacion) {
            // On the first frame of a modification, this stops camera dragging, records the
            // starting transform, shows the inner ring green and calls BloquearMaterialSinColision
            // on the target.
            if (this.primerTouchModificacion == 0) {
                this.camaraScript.congelarArrastrarCamara = true;
                this.primerTouchModificacion = this.input.numeroTouch;
                this.ruedaInterna.renderer.material.color = this.colorVerde;
                this.ruedaExterna.renderer.material.color = this.colorStandard;
                this.congelarAccionEnMover = true;
                this.posicionOriginalModi = this.objetoModificar.transform.position;
                this.rotacionOriginalModi = this.objetoModificar.transform.rotation;
                ((ObjetosEscenario) this.objetoModificar.GetComponent(typeof(ObjetosEscenario))).BloquearMaterialSinColision();
            }
            // Once the target differs from its recorded transform, DesbloquearMaterialColision is
            // called on every such frame.
            if (this.HuboModificacionReal())
                ((ObjetosEscenario) this.objetoModificar.GetComponent(typeof(ObjetosEscenario))).DesbloquearMaterialColision();
            // The opening press also counts as new here unless numPulsadoInput already matches,
            // which clears the move lock set above. On that press, only the outer-ring test below
            // can pick a mode.
            if (this.numPulsadoInput != this.input.numeroTouch)
            {
                this.numPulsadoInput = this.input.numeroTouch;
                this.juego.originalPosPiezaTrasladar = new Vector3(-1, -1, -1);
                this.congelarAccionEnMover = false;
                this.congelarAccionEnGirar = false;
            }
            if (this.input.objetoPulsado == this.ruedaExterna && (!this.congelarAccionEnMover && !this.congelarAccionEnGirar)) {
                Vector2 distancia = this.objetoModificar.transform.position - this.input.LanzarRayoScreenToWorld(this.input.posicionActualTouch);
                if (distancia.magnitude <= this.ruedaInterna.transform.localScale.x / 2) {
                    this.ruedaInternaPulsada = true;
                    this.congelarAccionEnMover = true;
                    this.ruedaInterna.renderer.material.color = this.colorVerde;
                    this.ruedaExterna.renderer.material.color = this.colorStandard;
                }
                else {
                    this.ruedaInternaPulsada = false;
                    this.congelarAccionEnGirar = true;
                    this.ruedaInterna.renderer.material.color = this.colorStandard;
                    this.ruedaExterna.renderer.material.color = this.colorVerde;
                }
            }
            else if (this.primerTouchModificacion != this.numPulsadoInput && (!this.congelarAccionEnMover && (!this.congelarAccionEnGirar && (!this.juego.piezaColisionandoAlPonerla || !this.HuboModificacionReal())))) {
                this.terminarModificacion = true;
                this.juego.botonesOmitenModificandoPieza = true;
                this.modificacion = false;
                return;
            }
            if (this.congelarAccionEnMover)
                this.juego.TrasladarPieza();
            if (this.congelarAccionEnGirar)
                this.juego.RotarPieza();
        }
        // The wrap-up waits while valoresBotonesGUI[2] is true. For a creation it drops the piece,
        // plays sonidos[0] if globalData[2] is nonzero, and hides the menu with its children.
        if (this.terminarCreacion && !this.juego.valoresBotonesGUI[2]) {
            this.juego.botonesOmitenModificandoPieza = false;
            this.juego.botonesOmitenCreandoPieza = false;
            this.juego.congelarMenuPorModificacion = false;
            this.terminarCreacion = false;
            this.primerTouchCreacion = false;
            this.crearPieza = false;
            this.juego.DejarCaerLaPieza();
            this.juego.creandoPieza = false;
            this.colocacionTipoArrastre = false;
            if (InputManager.globalData[2] != 0)
                this.juego.cambiarCancion.audioReproductorEfectos.PlayOneShot(this.juego.sonidos[0], 1);
            this.gameObject.SetActiveRecursively(false);
            this.modificacion = false;
        }
        else if (this.terminarModificacion && !this.juego.valoresBotonesGUI[2])
        {
            this.juego.botonesOmitenModificandoPieza = false;
            this.terminarModificacion = false;
            this.primerTouchCreacion = false;
            this.primerTouchModificacion = 0;
            this.juego.botonesOmitenCreandoPieza = false;
            this.juego.congelarMenuPorModificacion = false;
            // Makes the target dynamic again with gravity, turns its child colliders solid and
            // restores their bodies, and marks it placed.
            this.objetoModificar.rigidbody.isKinematic = false;
            this.objetoModificar.rigidbody.useGravity = true;
            this.crearPieza = false;
            this.modificacion = false;
            ((ObjetosEscenario) this.objetoModificar.GetComponent(typeof(ObjetosEscenario))).colocada = true;
            Component[] componentArray = this.objetoModificar.GetComponentsInChildren(typeof(Collider));
            foreach (Collider collider in componentArray)
            {
                collider.isTrigger = false;
                if (collider.gameObject.rigidbody != null)
                {
                    collider.gameObject.rigidbody.isKinematic = false;
                    collider.gameObject.rigidbody.useGravity = true;
                }
            }
            // Entries of objetosCreados that are not GameObjects are coerced, and null entries or
            // entries without a body are skipped. Each piece regains gravity, but its direct
            // children only become non-kinematic.
            IEnumerator enumerator1 = UnityRuntimeServices.GetEnumerator(this.juego.objetosCreados);
            while (enumerator1.MoveNext())
            {
                object current1 = enumerator1.Current;
                if (!(current1 is GameObject))
                    current1 = RuntimeServices.Coerce(current1, typeof(GameObject));
                GameObject pieza = (GameObject) current1;
                if (pieza != null && pieza.rigidbody != null)
                {
                    pieza.rigidbody.isKinematic = false;
                    UnityRuntimeServices.Update(enumerator1, pieza);
                    pieza.rigidbody.useGravity = true;
                    UnityRuntimeServices.Update(enumerator1, pieza);
                    IEnumerator enumerator2 = UnityRuntimeServices.GetEnumerator(pieza.transform);
                    UnityRuntimeServices.Update(enumerator1, pieza);
                    while (enumerator2.MoveNext())
                    {
                        object current2 = enumerator2.Current;
                        if (!(current2 is Transform))
                            current2 = RuntimeServices.Coerce(current2, typeof(Transform));
                        Transform hijo = (Transform) current2;
                        if (hijo.gameObject.rigidbody != null)
                        {
                            hijo.gameObject.rigidbody.isKinematic = false;
                            UnityRuntimeServices.Update(enumerator2, hijo);
                        }
                    }
                }
            }
            this.gameObject.SetActiveRecursively(false);
            this.camaraScript.congelarArrastrarCamara = false;
        }
    }

    public virtual bool HuboModificacionReal()
    {
        // Returns false only in modification mode with a target whose position and rotation both
        // equal the recorded ones under Unity's approximate equality. In creation mode it always
        // reports a change.
        if (this.modificacion && !(this.objetoModificar == null) && this.posicionOriginalModi == this.objetoModificar.transform.position && this.rotacionOriginalModi == this.objetoModificar.transform.rotation)
            return false;
        return true;
    }

    public virtual void DesactivarMenuPosicionar()
    {
        // Cancels the menu from outside. A plain creation just hides it. A modification, or a
        // state where modification buttons are suppressed, re-enables physics on all created
        // pieces and frees the camera. Both paths then release the game's three GUI blocking
        // flags.
        this.primerTouchModificacion = 0;
        this.primerTouchCreacion = false;
        this.terminarCreacion = false;
        this.terminarModificacion = false;
        if (!this.modificacion && !this.juego.botonesOmitenModificandoPieza) {
            this.crearPieza = false;
            this.colocacionTipoArrastre = false;
            this.gameObject.SetActiveRecursively(false);
        }
        else {
            this.modificacion = false;
            this.crearPieza = false;
            IEnumerator enumerator1 = UnityRuntimeServices.GetEnumerator(this.juego.objetosCreados);
            while (enumerator1.MoveNext())
            {
                object current1 = enumerator1.Current;
                if (!(current1 is GameObject))
                    current1 = RuntimeServices.Coerce(current1, typeof(GameObject));
                GameObject pieza = (GameObject) current1;
                if (pieza != null && pieza.rigidbody != null)
                {
                    pieza.rigidbody.isKinematic = false;
                    UnityRuntimeServices.Update(enumerator1, pieza);
                    pieza.rigidbody.useGravity = true;
                    UnityRuntimeServices.Update(enumerator1, pieza);
                    IEnumerator enumerator2 = UnityRuntimeServices.GetEnumerator(pieza.transform);
                    UnityRuntimeServices.Update(enumerator1, pieza);
                    while (enumerator2.MoveNext())
                    {
                        object current2 = enumerator2.Current;
                        if (!(current2 is Transform))
                            current2 = RuntimeServices.Coerce(current2, typeof(Transform));
                        Transform hijo = (Transform) current2;
                        if (hijo.gameObject.rigidbody != null)
                        {
                            hijo.gameObject.rigidbody.isKinematic = false;
                            UnityRuntimeServices.Update(enumerator2, hijo);
                        }
                    }
                }
            }
            this.gameObject.SetActiveRecursively(false);
            this.camaraScript.congelarArrastrarCamara = false;
        }
        this.juego.congelarMenuPorModificacion = false;
        this.juego.botonesOmitenCreandoPieza = false;
        this.juego.botonesOmitenModificandoPieza = false;
    }

    public virtual void SetColocacionTipoArrastre(bool b)
    {
        // Once true, the flag stays true until a wrap-up or cancel clears it; passing false never
        // turns it off.
        if (this.colocacionTipoArrastre)
            return;
        this.colocacionTipoArrastre = b;
    }

    public virtual void Main()
    {
    }

}

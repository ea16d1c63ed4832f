// The example's scenes, built as a scene file would hold them: the GameObjects, the game's components
// and their inspector values. Build index 0 is the main menu; level N is build index N+1.
// World: the camera at (0, 0, -10) with orthographic size 10 sees x -15..15, y -10..10 on a
// 960x640 screen, 32 pixels a unit.
using System;
using UnityEngine;

/// <summary>
/// Each builder fills a new scene with GameObjects and wires their components by hand; the helpers
/// at the end make the camera, the _Juego input object, collider boxes, pixel-placed GUI textures
/// and the loading screen.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Build index 0 is the menu and 2..29 are levels 1..28, so index 5 loads level 4; index 1 and
	/// any other value return false, and the &amp;&amp; keeps Load from running for them.
	/// </summary>
	public static bool LoadIndex(int index) => index == 0 ? Load("menu", 0) : index >= 2 && index <= 29 && Load("nivel", index - 1);

	public static bool Load(string name, int n)
	{
		// An unknown name maps to null and Load returns false, which Example.Start turns into its
		// error; only the nivel case reads n, captured by its lambda.
		Action build = name switch
		{
			"menu" => Menu,
			"comic" => Comic,
			"niveles" => Niveles,
			"nivel" => () => Nivel(n),
			"tutorial" => Tutorial,
			_ => null
		};
		if (build == null) return false;
		Host.Load(build);
		return true;
	}

	static void Menu()
	{
		Camera camera = MainCamera();
		camera.audio.clip = new AudioClip("menu", 60);
		camera.audio.loop = true;
		camera.audio.Play();
		InputManager input = Juego();
		var menu = new GameObject("menu");
		var xmlManager = menu.AddComponent<XMLManager>();
		// XMLStarterMenuPrincipal's Awake reads the save and puts the sound setting into
		// globalData[2].
		menu.AddComponent<SettingIniciales>().xmlStarter = menu.AddComponent<XMLStarterMenuPrincipal>();
		menu.AddComponent<SocialApi>().xmlManager = xmlManager;
		var toolkit = menu.AddComponent<UIToolkit>();
		var principal = menu.AddComponent<MenuPrincipal>();
		var seleccion = menu.AddComponent<MenuSeleccion>();
		// Both menus share one UIToolkit, so their buttons sit in one sprite list and a press goes
		// to the front visible button of either.
		principal.atlasToolkit = seleccion.atlasToolkit = toolkit;
		principal.menuSeleccion = seleccion;
		seleccion.menuPrincipal = principal;
		seleccion.xmlStarter = menu.AddComponent<XMLStarterSeleccionNivel>();
		seleccion.input = input;
	}

	static void Comic()
	{
		MainCamera();
		InputManager input = Juego();
		GUITexture comic = Gui("comic", 0, 0, 960, 640);
		comic.texture = (Texture)Resources.Load("comicInicio");
		comic.gameObject.AddComponent<MovimientoComic>();
		var control = new GameObject("control");
		var pasar = control.AddComponent<PasarNivelTrasTiempo>();
		// Both exits get the same nivel, so waiting and pressing Escape lead to one scene.
		pasar.nivel = 2;
		pasar.tiempoEspera = 10;
		var salir = control.AddComponent<SalirPulsandoEscape>();
		salir.nivel = 2;
		salir.loading = Loading();
		salir.input = input;
	}

	static void Niveles()
	{
		Camera camera = MainCamera();
		camera.gameObject.AddComponent<SettingIniciales1>();
		camera.audio.clip = new AudioClip("menu", 60);
		camera.audio.loop = true;
		camera.audio.Play();
		InputManager input = Juego();
		// SeleccionEscenario is an XMLStarterSeleccionNivel, so its Awake loads the unlocked flags
		// and scores from the save.
		var escenario = input.gameObject.AddComponent<SeleccionEscenario>();
		GameObject loading = Loading();
		GUITexture jugar = Gui("jugar", 380, 40, 200, 80);
		var boton = jugar.gameObject.AddComponent<GUI_BotonJugar>();
		boton.texturaObjeto = jugar;
		boton.loading = loading;
		boton.input = input;
		GameObject intro = Gui("intro", 0, 0, 960, 640).gameObject;
		intro.active = false;
		var nivel1 = Gui("nivel1", 100, 300, 100, 100).gameObject.AddComponent<GUI_SiguienteNivel1>();
		nivel1.nivel = 1;
		nivel1.nivelEscenaInterno = 2;
		nivel1.scriptSeleccionEscenario = escenario;
		nivel1.loading = loading;
		nivel1.intro = intro;
		nivel1.audioClip = new AudioClip("comic", 20);
		// The level 1 object ends up carrying both GUI_SiguienteNivel1 and GUI_SiguienteNivel,
		// each set to level 1 and internal scene 2.
		SiguienteNivel(nivel1.gameObject, 1);
		SiguienteNivel(Gui("nivel2", 250, 300, 100, 100).gameObject, 2);

		// Level N's scene is build index N + 1.
		void SiguienteNivel(GameObject o, int nivel)
		{
			var siguiente = o.AddComponent<GUI_SiguienteNivel>();
			siguiente.nivel = nivel;
			// Level 2 gives 3, which LoadIndex turns back into level 2.
			siguiente.nivelEscenaInterno = nivel + 1;
			siguiente.scriptSeleccionEscenario = escenario;
			siguiente.loading = loading;
		}
	}

	/// <summary>
	/// One layout serves every level, since n is stored only in numNivelActual; the scene is caught
	/// mid-placement, with a placed piece on the floor, a new piece under the open wheel menu, the
	/// win zone at the right and the tutorial overlay on top.
	/// </summary>
	static void Nivel(int n)
	{
		Camera camera = MainCamera();
		camera.audio.clip = new AudioClip("intro", 10);
		camera.audio.Play();
		camera.gameObject.AddComponent<CamaraControl>();
		InputManager input = Juego();
		var cancion = camera.gameObject.AddComponent<CambiarCancion>();
		cancion.audioReproductor = camera.audio;
		cancion.audioReproductorFinal = new AudioClip("final", 30);
		cancion.audioReproductorEfectos = new GameObject("efectos").AddComponent<AudioSource>();

		GameObject bola = Box("bola", -13.79886f, 9.345392f, 1, 1);
		bola.tag = "Player";
		bola.AddComponent<Rigidbody>();
		bola.AddComponent<ConstantForce>().enabled = false;
		var particulas = new GameObject("particulas");
		particulas.transform.parent = bola.transform;
		// At 30 wide it spans the whole visible width; as a unit-high box at y -9 its top is y
		// -8.5, where the spring and the placed piece rest.
		Box("suelo", 0, -9, 30, 1);
		Box("muelle", -8, -8, 2, 1).AddComponent<camaelastica>().retroceso = 200;
		// A trigger spanning x -20..20 and y -15..-11, below the visible area, so it catches the
		// ball when it falls off.
		var caida = Box("caida", 0, -13, 40, 4, true).AddComponent<respawn>();
		caida.bola = bola;
		caida.ParticulasBola = particulas.AddComponent<ParticleRenderer>();
		var malo = new GameObject("malo");
		malo.AddComponent<AudioSource>().clip = new AudioClip("malo", 1);
		malo.AddComponent<AudioMalo>();
		var fps = new GameObject("fps");
		fps.AddComponent<FPS_Counter>().label = fps.AddComponent<GUIText>();

		// Just after a piece was dragged out of the piece bar: the wheel menu open on the new piece.
		Box("pared", 5, -5, 1, 6);
		GameObject pieza = Pieza("pieza", 0, -8, true);
		GameObject nueva = Pieza("nueva", -5, 0, false);
		var menu = new GameObject("menuPosicionar").AddComponent<MenuPosicionar>();
		menu.transform.position = new Vector3(-5, 0, -1);
		// Only the outer wheel gets a collider, through Box; its z scale is then flattened to 0.2.
		menu.ruedaExterna = Box("ruedaExterna", -5, 0, 6, 6);
		menu.ruedaExterna.transform.localScale = new Vector3(6, 6, 0.2f);
		menu.ruedaExterna.AddComponent<Renderer>();
		menu.ruedaInterna = new GameObject("ruedaInterna");
		menu.ruedaInterna.transform.localScale = new Vector3(3, 3, 0.1f);
		menu.ruedaInterna.AddComponent<Renderer>();
		foreach (GameObject rueda in new[] { menu.ruedaExterna, menu.ruedaInterna })
		{
			rueda.transform.position = new Vector3(-5, 0, -1.2f);
			rueda.transform.parent = menu.transform;
		}
		menu.SetColocacionTipoArrastre(true);
		var juego = input.gameObject.AddComponent<CrearPiezas_Iphone>();
		juego.input = input;
		juego.menuPosicionar = menu;
		juego.cambiarCancion = cancion;
		juego.sonidos = new[] { new AudioClip("caida", 1) };
		juego.valoresBotonesGUI = new bool[5];
		// With creandoPieza set, CrearPiezas_Iphone.Update ignores presses, and while
		// menuPosicionar.modificacion is false TrasladarPieza and RotarPieza act on ultimoCreado,
		// here nueva.
		juego.creandoPieza = true;
		juego.ultimoCreado = nueva;
		// Only the placed piece is listed; nueva joins objetosCreados in DejarCaerLaPieza.
		juego.objetosCreados.Add(pieza);
		// The bar button the new piece came from stays selected.
		juego.valoresBotonesGUI[0] = true;

		// Winning: the zone, the level's values, the results backdrop prefab and the new record mark.
		var tiempo = new GameObject("tiempo").AddComponent<Tiempo>();
		var config = new GameObject("config").AddComponent<ConfigEscenario>();
		config.transform.parent = new GameObject("escenario").transform;
		config.scriptTimer = tiempo;
		config.numNivelActual = n;
		config.score = 100;
		var fondo = new GameObject("fondoDifuminado");
		var contadores = fondo.AddComponent<AsociaContadoresMuertePlay>();
		Contador Contador(string name)
		{
			var o = new GameObject(name);
			o.transform.parent = fondo.transform;
			o.AddComponent<GUIText>();
			// Each counter is a child of the backdrop with its own GUIText, which
			// Contador.ScoreMuertePlay and TotalScore write the number into.
			return o.AddComponent<Contador>();
		}
		contadores.contadorMuerte = Contador("contadorMuerte");
		contadores.contadorPlay = Contador("contadorPlay");
		contadores.totalScore = Contador("totalScore");
		// The backdrop and all its counters start inactive and are handed to the zone as
		// prefabFondoDifuminado.
		fondo.SetActiveRecursively(false);
		new GameObject("_GUI").AddComponent<GUITexture>().enabled = false;
		bola.AddComponent<AudioSource>();
		// The end sound plays only when globalData[2] is nonzero; a level started directly keeps
		// the 0 from Example.Start, since only the menu's XMLStarterMenuPrincipal sets it.
		bola.AddComponent<PersonajePrincipal>().sonidoFin = new AudioClip("fin", 2);
		// A trigger over x 10..14, y -8.5..-5.5, resting on the floor at the right.
		var zona = Box("zona", 12, -7, 4, 3, true).AddComponent<ZonaGanar>();
		zona.personajePrincipal = bola;
		// 400x200 at (280, 220) is centred on the 960x640 screen: 280+200 = 480 and 220+100 = 320.
		zona.guiTextGanar = Gui("ganar", 280, 220, 400, 200);
		zona.scriptConfigEscenario = config;
		zona.scriptCrearPiezas = juego;
		zona.xmlManager = input.gameObject.AddComponent<XMLManager>();
		zona.prefabFondoDifuminado = fondo;
		zona.musicaGanar = new AudioClip("ganar", 5);

		// The tutorial overlay over the start of the level.
		GUITexture presentacion = Gui("presentacion", 0, 0, 960, 640);
		var tutorial = presentacion.gameObject.AddComponent<PresentacionTutorial>();
		tutorial.guiTextureHijo = Gui("presentacionHijo", 280, 220, 400, 200);
		tutorial.guiTextureHijo.transform.parent = presentacion.transform;
		tutorial.input = input;
		tutorial.timer = tiempo;
		tutorial.menuPausarInvisible = new GameObject("menuPausar");
		tutorial.menuPausarInvisible.active = false;
	}

	// A 2x1 piece: placed, it is solid and falls; under placement, a kinematic trigger.
	static GameObject Pieza(string name, float x, float y, bool colocada)
	{
		// Under placement the box is a trigger, so ObjetosEscenario's trigger callbacks report its
		// overlaps.
		GameObject pieza = Box(name, x, y, 2, 1, !colocada);
		pieza.AddComponent<Rigidbody>().isKinematic = !colocada;
		pieza.AddComponent<Renderer>().material.color = new Color(0.6f, 0.4f, 0.2f, 1);
		pieza.AddComponent<ObjetosEscenario>().colocada = colocada;
		return pieza;
	}

	static void Tutorial()
	{
		MainCamera();
		InputManager input = Juego();
		var tutorial = input.gameObject.AddComponent<InputControlado>();
		GUITexture empezar = Gui("empezar", 430, 280, 100, 80);
		empezar.transform.parent = new GameObject("panel").transform;
		empezar.gameObject.AddComponent<InputControladoEmpezar>().inputControlado = tutorial;
		tutorial.skip = Gui("skip", 840, 560, 100, 60).gameObject;
		tutorial.skip.AddComponent<InputControladoSkip>().inputControlado = tutorial;
		tutorial.skip.active = false;
		tutorial.tutorialBotonSkip = Gui("tutorialSkip", 840, 560, 100, 60).gameObject;
		Gui("terminar", 840, 20, 100, 60).gameObject.AddComponent<InputControladoTerminarTutorial>().inputControlado = tutorial;
	}

	static Camera MainCamera()
	{
		// The MainCamera tag makes it Camera.main, which RotarPieza uses.
		var o = new GameObject("Main Camera") { tag = "MainCamera" };
		o.transform.position = new Vector3(0, 0, -10);
		o.AddComponent<AudioSource>();
		Camera camera = o.AddComponent<Camera>();
		// Half-height 10 units over 320 pixels gives 32 pixels a unit; CamaraControl's 2*10/640 is
		// 1/32 unit per pixel.
		camera.orthographicSize = 10;
		return camera;
	}

	/// <summary>
	/// Every builder makes one; CamaraControl and ObjetosEscenario find it by the name _Juego, so a
	/// level's CrearPiezas_Iphone has to be on it.
	/// </summary>
	static InputManager Juego() => new GameObject("_Juego").AddComponent<InputManager>();

	// A box collider: position (x, y), size (width, height, 1).
	static GameObject Box(string name, float x, float y, float width, float height, bool trigger = false)
	{
		var o = new GameObject(name);
		o.transform.position = new Vector3(x, y, 0);
		o.transform.localScale = new Vector3(width, height, 1);
		o.AddComponent<Collider>().isTrigger = trigger;
		return o;
	}

	// A GUITexture on the screen rect of these pixels from the bottom left.
	static GUITexture Gui(string name, float left, float bottom, float width, float height)
	{
		var o = new GameObject(name);
		// Zero scale leaves the size to pixelInset alone.
		o.transform.localScale = Vector3.zero;
		GUITexture gui = o.AddComponent<GUITexture>();
		gui.pixelInset = new Rect(left, bottom, width, height);
		return gui;
	}

	// The loading screen, hidden until a script shows it.
	static GameObject Loading()
	{
		GUITexture loading = Gui("loading", 0, 0, 960, 640);
		loading.gameObject.AddComponent<IdiomaRuta>().imagenes = "loading";
		loading.gameObject.active = false;
		return loading.gameObject;
	}
}

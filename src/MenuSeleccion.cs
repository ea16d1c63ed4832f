/*
 * Runs a level-selection screen: four island pages, one button each, that the player swipes
 * sideways, plus a row of seven level slots with number or lock icons, three-digit scores and page
 * dots. Update reads drags from the InputManager and adds up the horizontal distance. It then
 * either springs the island back or animates the next page in, after which the slots and dots are
 * rebuilt for the new page. Unlock flags and scores are read from xmlStarter by global index
 * page*7+slot. Leaving writes the page and a code into InputManager.globalData, then either loads
 * a scene or hands control back to menuPrincipal.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MenuSeleccion : MonoBehaviour 
{
	public XMLStarterSeleccionNivel xmlStarter;
	
	public UIToolkit atlasToolkit;
	
	public MenuPrincipal menuPrincipal;
	
	public InputManager input;
	
	
	public bool guiPulsado = false;
	public int paginaActual = 0;
	/// <summary>
	/// A drag whose total horizontal distance stays at or under 150 pixels springs back when
	/// released; once past 150 the page turns.
	/// </summary>
	private int sensibilidadWipe = 150;
	
	

	/// <summary>
	/// Indexed [page, object]; with maxObjetosPagina at 1, each page holds only its island button
	/// in column 0.
	/// </summary>
	public UIObject[,] paginas;
	/// <summary>
	/// Resting positions recorded when the islands are first built; RevertirMovimiento returns to
	/// them and TerminarMovimiento offsets them by sizeScreenX.
	/// </summary>
	public Vector2[,] posicionesObjetosIniciales;
	private int maxPaginas = 4;
	private int maxBotonesPagina = 7;
	private int maxObjetosPagina = 1;
	/// <summary>
	/// Added to the scene number in OnBotonLoadLevel; at 0 it shifts nothing.
	/// </summary>
	private int margenInicioLevelsInterno = 0;
	/// <summary>
	/// Set when a level load begins and never cleared in this class, so any later level tap is
	/// ignored.
	/// </summary>
	private bool cargandoLevel = false;
	
	
	public string idioma = "en";
	
	
		
	public bool moviendo = false;	
	//VAR PARA ANIMACION
	public float tiempoAnimacion;
	/// <summary>
	/// revertir and terminar mark a spring-back or page-turn animation in progress; while either is
	/// set, Update starts no new drag until 0.5 s after tiempoAnimacion.
	/// </summary>
	public bool revertir;
	public bool terminar;
	public Vector2 acumuladoMovimiento = Vector2.zero;
	/// <summary>
	/// Pixel distance used to park pages off screen to the left or right of the visible one.
	/// </summary>
	private int sizeScreenX=800;
	
	public int direccion = 1;   //-1 --> IZQUIERDA   1---> DERECHA
	
	/// <summary>
	/// botones are the seven slot backgrounds, botonesNumeros the icon on each, botonesNumerosScore
	/// three digit sprites per slot (21), botonesNumerosScorePoints one points label per slot.
	/// </summary>
	public UIButton[] botones;
	public UIButton[] botonesNumeros;
	public UIButton[] botonesNumerosScore;
	public UIButton[] botonesNumerosScorePoints;
	public UIButton botonVolverMenuPrincipal;
	public UISprite[] paginado;
	public bool iphone3gs = false;
	/// <summary>
	/// Copies the device flags from menuPrincipal; on the iphone3gs path multi becomes 0, which
	/// drops the 120-pixel upward shift of the islands, and dividir2 becomes (int)1.5f, which is 1.
	/// </summary>
	public void Start()
	{
	
		float a = 1.5f;
		
		iphone3gs = menuPrincipal.iphone3gs;
		
		dividir = menuPrincipal.dividir;
		if(iphone3gs)
		{
			
			multi = 0;
			dividir2 = (int)a;
		}
	
		// idioma is only read in OnBotonLoadLevel, so setting it after the coroutine starts is
		// enough.
		StartCoroutine(MostrarMenuSeleccion());
		
		idioma = menuPrincipal.idiomaPrefijo;
		
	}
	
	/// <summary>
	/// Has two paths: on the first call (paginas null) it builds every object without yielding;
	/// later calls wait 0.15 s, then unhide and reposition the objects already built.
	/// ConstruirPuntosPaginas must run before paginas is assigned, because it uses paginas being
	/// null to choose between allocating the dot array and destroying old dots.
	/// </summary>
	public IEnumerator MostrarMenuSeleccion()
	{
		ConstruirPuntosPaginas();
		if(paginas==null){
			
			botonVolverMenuPrincipal = UIButton.create(atlasToolkit,"boton_atras.png","boton_atras.png",0,0,20);
			if(iphone3gs) botonVolverMenuPrincipal.scale= new Vector2(0.5f,0.5f);
			botonVolverMenuPrincipal.pixelsFromBottomLeft(20,20);
			botonVolverMenuPrincipal.onTouchDown += sender => OnBotonMenuPrincipal();
			paginas = new UIObject[maxPaginas,maxObjetosPagina];
			posicionesObjetosIniciales = new Vector2[maxPaginas,maxObjetosPagina];

		
			
			//CONSTRUCCION DE OBJETOS DE LAS PAGINAS
			paginas[0,0] = UIButton.create(atlasToolkit,"isla_pradera.png","isla_pradera.png",0,0,20);

			if(iphone3gs)paginas[0,0].scale= new Vector2(0.5f,0.5f);
			// Centres the island: top = half screen height minus half its height minus 120*multi,
			// left = half screen width minus its width/2/dividir.
			paginas[0,0].pixelsFromTopLeft((int)(Screen.height/2-paginas[0,0].height/2-120*multi) ,(int)(Screen.width/2-paginas[0,0].width/2/dividir));
			posicionesObjetosIniciales[0,0] = paginas[0,0].position;
			// Pages before the current one are parked sizeScreenX to the left and later ones to
			// the right; e.g. with paginaActual 2, pages 0 and 1 sit at x-800, page 3 at x+800,
			// and page 2 stays centred.
			if(paginaActual>0) paginas[0,0].position = new Vector3(paginas[0,0].position.x - sizeScreenX,paginas[0,0].position.y,paginas[0,0].position.z);
			else if(paginaActual < 0) paginas[0,0].position = new Vector3(paginas[0,0].position.x + sizeScreenX,paginas[0,0].position.y,paginas[0,0].position.z);
			
			paginas[1,0] = UIButton.create(atlasToolkit,"isla_desierto.png","isla_desierto.png",0,0,20);
			if(iphone3gs)paginas[1,0].scale= new Vector2(0.5f,0.5f);
			paginas[1,0].pixelsFromTopLeft((int)(Screen.height/2-paginas[1,0].height/2-120*multi),(int)(Screen.width/2-paginas[1,0].width/2/dividir));
			posicionesObjetosIniciales[1,0] = new Vector2(paginas[1,0].position.x,paginas[1,0].position.y);
			if(paginaActual>1) paginas[1,0].position = new Vector3(paginas[1,0].position.x - sizeScreenX,paginas[1,0].position.y,paginas[1,0].position.z);
			else if(paginaActual < 1) paginas[1,0].position = new Vector3(paginas[1,0].position.x + sizeScreenX,paginas[1,0].position.y,paginas[1,0].position.z);
			
			
			
			paginas[2,0] = UIButton.create(atlasToolkit,"isla_nevada.png","isla_nevada.png",0,0,20);
			if(iphone3gs)paginas[2,0].scale= new Vector2(0.5f,0.5f);
			paginas[2,0].pixelsFromTopLeft((int)(Screen.height/2-paginas[2,0].height/2-120*multi),(int)(Screen.width/2-paginas[2,0].width/2/dividir));
			posicionesObjetosIniciales[2,0] = new Vector2(paginas[2,0].position.x,paginas[2,0].position.y);
			if(paginaActual>2) paginas[2,0].position = new Vector3(paginas[2,0].position.x - sizeScreenX,paginas[2,0].position.y,paginas[2,0].position.z);
			else if(paginaActual < 2) paginas[2,0].position = new Vector3(paginas[2,0].position.x + sizeScreenX,paginas[2,0].position.y,paginas[2,0].position.z);
			
			
			paginas[3,0] = UIButton.create(atlasToolkit,"isla_volcan.png","isla_volcan.png",0,0,20);
			if(iphone3gs)paginas[3,0].scale= new Vector2(0.5f,0.5f);
			paginas[3,0].pixelsFromTopLeft((int)(Screen.height/2-paginas[3,0].height/2-120*multi),(int)(Screen.width/2-paginas[3,0].width/2/dividir));
			posicionesObjetosIniciales[3,0] = new Vector2(paginas[3,0].position.x,paginas[3,0].position.y);
			if(paginaActual>3) paginas[3,0].position = new Vector3(paginas[3,0].position.x - sizeScreenX,paginas[3,0].position.y,paginas[3,0].position.z);
			else if(paginaActual < 3) paginas[3,0].position = new Vector3(paginas[3,0].position.x + sizeScreenX,paginas[3,0].position.y,paginas[3,0].position.z);
			
			
			// Only the current island fades in; the others stay off screen until a swipe brings
			// them in.
			paginas[paginaActual,0].alphaFromTo(0.15f,0,1,Easing.Linear.easeIn);
			botones = new UIButton[maxBotonesPagina];
			botonesNumeros = new UIButton[maxBotonesPagina];
			// Three digit sprites per slot, so slot n (1-based) owns indices 3n-3 to 3n-1.
			botonesNumerosScore = new UIButton[maxBotonesPagina*3];
			botonesNumerosScorePoints = new UIButton[maxBotonesPagina];
			
			ConstruirBotones();
			MostrarBotones();
			
			
		}else{
			 yield return new WaitForSeconds(0.15f);
			 for(int i = 0; i<maxPaginas; i++)
			 {
			 	(paginas[i,0] as UIButton).hidden = false;
				// Re-centres each island, then moves pages before the current one left and all
				// others, the current one included, right; the current page is brought back to
				// centre below.
				paginas[i,0].pixelsFromTopLeft((int)(Screen.height/2-paginas[i,0].height/2-120*multi),(int)(Screen.width/2-paginas[i,0].width/2/dividir));
				if(i<paginaActual) paginas[i,0].position = new Vector3(paginas[i,0].position.x - sizeScreenX,paginas[i,0].position.y,paginas[i,0].position.z);
				else  paginas[i,0].position = new Vector3(paginas[i,0].position.x + sizeScreenX,paginas[i,0].position.y,paginas[i,0].position.z);
			 }	
			 (paginas[paginaActual,0] as UIButton).hidden = false;
			  paginas[paginaActual,0].alphaFromTo(0.15f,0,1,Easing.Linear.easeIn);
			// Undoes the +800 the loop gave the current page, so it ends centred.
			paginas[paginaActual,0].position = new Vector3(paginas[paginaActual,0].position.x - sizeScreenX,paginas[paginaActual,0].position.y,paginas[paginaActual,0].position.z);
			MostrarBotones();
			botonVolverMenuPrincipal.hidden = false;
		}
	}
	
	/// <summary>
	/// Only fades; the objects are hidden later by Delay once the 0.15 s fade has finished.
	/// </summary>
	public void OcultarMenuSeleccion()
	{
		OcultarBotones();
		paginas[paginaActual,0].alphaFromTo(0.15f,1,0,Easing.Linear.easeIn);
	}
	
	public void OnBotonMenuPrincipal()
	{
		// Code 1 in globalData[1] marks a return through this back button, while CargarNivel
		// writes 2; globalData[0] keeps the page for the next time the screen is shown.
		InputManager.globalData[1] = 1;
		
		
		InputManager.globalData[0] = paginaActual;
		OcultarMenuSeleccion();
		StartCoroutine(Delay());
	}
	
	
	
	/// <summary>
	/// Waits out the 0.15 s fades, hides every slot, score, island and dot, then hands over to
	/// menuPrincipal. The bound maxBotonesPagina*(maxPaginas-1) is 7*3 = 21, the length of
	/// botonesNumerosScore.
	/// </summary>
	public IEnumerator Delay()
	{
		yield return new WaitForSeconds(0.15f);
		
		for(int i = 0; i<maxBotonesPagina*(maxPaginas-1); i++)  botonesNumerosScore[i].hidden = true;
		for(int i=0; i<maxBotonesPagina;i++)
		{
			botonesNumerosScorePoints[i].hidden= true;
			botones[i].hidden = true;
			botonesNumeros[i].hidden = true;
		}
		// The page dots are only hidden, as ConstruirPuntosPaginas destroys them on the next show.
		for(int i = 0; i<maxPaginas; i++) {( paginas[i,0] as UIButton ).hidden = true;paginado[i].hidden = true;}
		botonVolverMenuPrincipal.hidden = true;
		menuPrincipal.enabled = false;
		menuPrincipal.MostrarMenuPrincipal();
		
		// Disabling this component stops Update, so swipes and Escape are no longer polled here
		// while the main menu is up.
		enabled = false;
	}
	
	/// <summary>
	/// Fades the slots, icons, score digits and labels to alpha 0 over 0.15 s without hiding or
	/// destroying them.
	/// </summary>
	public void OcultarBotones()
	{
	
		botones[0].alphaFromTo(0.15f,1,0,Easing.Linear.easeIn);
		botones[1].alphaFromTo(0.15f,1,0,Easing.Linear.easeIn);
		botones[2].alphaFromTo(0.15f,1,0,Easing.Linear.easeIn);
		botones[3].alphaFromTo(0.15f,1,0,Easing.Linear.easeIn);
		botones[4].alphaFromTo(0.15f,1,0,Easing.Linear.easeIn);
		botones[5].alphaFromTo(0.15f,1,0,Easing.Linear.easeIn);
		botones[6].alphaFromTo(0.15f,1,0,Easing.Linear.easeIn);
		
		botonesNumeros[0].alphaFromTo(0.15f,1,0,Easing.Linear.easeIn);
		botonesNumeros[1].alphaFromTo(0.15f,1,0,Easing.Linear.easeIn);
		botonesNumeros[2].alphaFromTo(0.15f,1,0,Easing.Linear.easeIn);
		botonesNumeros[3].alphaFromTo(0.15f,1,0,Easing.Linear.easeIn);
		botonesNumeros[4].alphaFromTo(0.15f,1,0,Easing.Linear.easeIn);
		botonesNumeros[5].alphaFromTo(0.15f,1,0,Easing.Linear.easeIn);
		botonesNumeros[6].alphaFromTo(0.15f,1,0,Easing.Linear.easeIn);
		
		for(int i=0; i<maxBotonesPagina*(maxPaginas-1); i++)
		{
			botonesNumerosScore[i].alphaFromTo(0.15f,1,0,Easing.Linear.easeIn);
		}
		
		for(int i=0; i<maxBotonesPagina;i++)
		{
			botonesNumerosScorePoints[i].alphaFromTo(0.15f,1,0,Easing.Linear.easeIn);
		}
		
	}
	
	
	
	
	
	public void MostrarBotones()
	{
		
		botones[0].alphaFromTo(0.15f,0,1,Easing.Linear.easeIn);
		botones[1].alphaFromTo(0.15f,0,1,Easing.Linear.easeIn);
		botones[2].alphaFromTo(0.15f,0,1,Easing.Linear.easeIn);
		botones[3].alphaFromTo(0.15f,0,1,Easing.Linear.easeIn);
		botones[4].alphaFromTo(0.15f,0,1,Easing.Linear.easeIn);
		botones[5].alphaFromTo(0.15f,0,1,Easing.Linear.easeIn);
		botones[6].alphaFromTo(0.15f,0,1,Easing.Linear.easeIn);
		
		// value is the 1-based slot number that OnBotonLoadLevel adds to the page offset; the
		// background and its icon both route to the same handler.
		botones[0].value = 1;
		botones[0].onTouchDown += OnBotonLoadLevel;
		botones[1].value = 2;
		botones[1].onTouchDown += OnBotonLoadLevel;
		botones[2].value = 3;
		botones[2].onTouchDown += OnBotonLoadLevel;
		botones[3].value = 4;
		botones[3].onTouchDown += OnBotonLoadLevel;
		botones[4].value = 5;
		botones[4].onTouchDown += OnBotonLoadLevel;
		botones[5].value = 6;
		botones[5].onTouchDown += OnBotonLoadLevel;
		botones[6].value = 7;
		botones[6].onTouchDown += OnBotonLoadLevel;
		
		
		botonesNumeros[0].alphaFromTo(0.15f,0,1,Easing.Linear.easeIn);
		botonesNumeros[1].alphaFromTo(0.15f,0,1,Easing.Linear.easeIn);
		botonesNumeros[2].alphaFromTo(0.15f,0,1,Easing.Linear.easeIn);
		botonesNumeros[3].alphaFromTo(0.15f,0,1,Easing.Linear.easeIn);
		botonesNumeros[4].alphaFromTo(0.15f,0,1,Easing.Linear.easeIn);
		botonesNumeros[5].alphaFromTo(0.15f,0,1,Easing.Linear.easeIn);
		botonesNumeros[6].alphaFromTo(0.15f,0,1,Easing.Linear.easeIn);
		
		botonesNumeros[0].value = 1;
		botonesNumeros[0].onTouchDown += OnBotonLoadLevel;
		botonesNumeros[1].value = 2;
		botonesNumeros[1].onTouchDown += OnBotonLoadLevel;
		botonesNumeros[2].value = 3;
		botonesNumeros[2].onTouchDown += OnBotonLoadLevel;
		botonesNumeros[3].value = 4;
		botonesNumeros[3].onTouchDown += OnBotonLoadLevel;
		botonesNumeros[4].value = 5;
		botonesNumeros[4].onTouchDown += OnBotonLoadLevel;
		botonesNumeros[5].value = 6;
		botonesNumeros[5].onTouchDown += OnBotonLoadLevel;
		botonesNumeros[6].value = 7;
		botonesNumeros[6].onTouchDown += OnBotonLoadLevel;
		
		// Same 21-entry bound as in Delay, covering all three digits of all seven slots.
		for(int i=0; i<maxBotonesPagina*(maxPaginas-1); i++)
		{
			botonesNumerosScore[i].alphaFromTo(0.15f,0,1,Easing.Linear.easeIn);
			botonesNumerosScore[i].hidden = false;
		}
		
		for(int i=0; i<maxBotonesPagina;i++)
		{
			botonesNumerosScorePoints[i].alphaFromTo(0.15f,0,1,Easing.Linear.easeIn);
			botonesNumerosScorePoints[i].hidden=false;
			botones[i].hidden = false;
			botonesNumeros[i].hidden = false;
		}
	}
	
	/// <summary>
	/// Rebuilds the seven slots for paginaActual: picks the atlas sprite suffix by page, then
	/// destroys and re-creates the slot backgrounds, icons and score digits. The switch falls back
	/// to the first page's sprite for any out-of-range page.
	/// </summary>
	public void ConstruirBotones()
	{
		string bkg = null;
		bool semaforo = false;
		
		switch(paginaActual) 
		{
  			case 0:
    			bkg="pradera"; 
    			break;
  			case 1:
    			bkg="desierto";
    			break;
    		case 2:
    			bkg="nevado";
    			break;
    		case 3:
    			bkg="volcano";
    			break;
  			default:
    			bkg="pradera";
    			break;
   		}
		
		// botones[0] is null only before the first build; semaforo then records that there are no
		// old icons or score digits to destroy.
		if(botones[0]!= null)
		{
			botones[0].destroy();
			botones[1].destroy();
			botones[2].destroy();
			botones[3].destroy();
			botones[4].destroy();
			botones[5].destroy();
			botones[6].destroy();
		}
		else semaforo = true;
		
		
		botones[0] = UIButton.create(atlasToolkit,"nivel_" + bkg + ".png" ,"nivel_" + bkg + ".png",0,0,0);
		if(iphone3gs) botones[0].scale = new Vector2(0.5f,0.5f);
		// Slots sit 53% down the screen at left fractions 0.09, 0.21, ... 0.81, a 0.12 step that
		// the posminima loop below repeats for the icons.
		botones[0].positionFromTopLeft(0.53f,0.09f);
		
		botones[1] = UIButton.create(atlasToolkit,"nivel_" + bkg + ".png" ,"nivel_" + bkg + ".png",0,0,0);
		if(iphone3gs) botones[1].scale = new Vector2(0.5f,0.5f);
		botones[1].positionFromTopLeft(0.53f,0.21f);
		
		botones[2] = UIButton.create(atlasToolkit,"nivel_" + bkg + ".png" ,"nivel_" + bkg + ".png",0,0,0);
		if(iphone3gs) botones[2].scale = new Vector2(0.5f,0.5f);
		botones[2].positionFromTopLeft(0.53f,0.33f);
		
		botones[3] = UIButton.create(atlasToolkit,"nivel_" + bkg + ".png" ,"nivel_" + bkg + ".png",0,0,0);
		if(iphone3gs) botones[3].scale = new Vector2(0.5f,0.5f);
		botones[3].positionFromTopLeft(0.53f,0.45f);
		
		botones[4] = UIButton.create(atlasToolkit,"nivel_" + bkg + ".png" ,"nivel_" + bkg + ".png",0,0,0);
		if(iphone3gs) botones[4].scale = new Vector2(0.5f,0.5f);
		botones[4].positionFromTopLeft(0.53f,0.57f);
		
		botones[5] = UIButton.create(atlasToolkit,"nivel_" + bkg + ".png" ,"nivel_" + bkg + ".png",0,0,0);
		if(iphone3gs) botones[5].scale = new Vector2(0.5f,0.5f);
		botones[5].positionFromTopLeft(0.53f,0.69f);
		
		botones[6] = UIButton.create(atlasToolkit,"nivel_" + bkg + ".png" ,"nivel_" + bkg + ".png",0,0,0);
		if(iphone3gs) botones[6].scale = new Vector2(0.5f,0.5f);
		botones[6].positionFromTopLeft(0.53f,0.81f);
		
		
		if(!semaforo)
		{
			DestruirScoreBoton();
		
			DestruirNumerosBotones();
		}
		
		float posminima = 0.09f;
	
		string num ;
			
		for(int i = 0; i < maxBotonesPagina; i ++)
		{
			// Unlock flag for the global level i+page*7; e.g. page 2, third slot (i=2) reads
			// niveles[16]. Locked slots get the "candado" sprite, unlocked ones their per-page
			// number 1 to 7.
			if(!xmlStarter.niveles[i+paginaActual*maxBotonesPagina]) num = "candado";
			else num = (i+1).ToString();
			
			botonesNumeros[i] = UIButton.create(atlasToolkit,num + ".png",num + ".png",0,0,-1);
			if(iphone3gs) botonesNumeros[i].scale = new Vector2(0.5f,0.5f);
			botonesNumeros[i].positionFromTopLeft(0.53f,posminima);
			
			// Centres the icon horizontally over its slot background.
			botonesNumeros[i].position = new Vector3(botonesNumeros[i].position.x + (botones[i].width/2-botonesNumeros[i].width/2),botonesNumeros[i].position.y,botonesNumeros[i].position.z);
			
			// Shifts the icon vertically to centre it on the slot, with an extra 10/dividir
			// pixels; integer division gives 5 when dividir is 2.
			botonesNumeros[i].position = new Vector3(botonesNumeros[i].position.x,botonesNumeros[i].position.y - (botones[i].height/2-botonesNumeros[i].height/2-10/dividir),botonesNumeros[i].position.z);
				
			
			posminima += 0.12f;
			
			
		}
		

		
		// Passes the 1-based global level (i+1+7*page) and the 1-based slot number.
		for(int i =0; i<maxBotonesPagina;i++)ConstruirScoreBoton(i+1+maxBotonesPagina*paginaActual,i+1);
	}
	
	
	

		/// <summary>
		/// Escape quits. A drag starts on the first Moved frame while idle and only arms moviendo;
		/// later frames move the island through MoverPagina.
		/// </summary>
		public void Update()
	{
			
		if(Input.GetKey(KeyCode.Escape))
		{
			Application.Quit();
		}
		
			if(moviendo)
			{
			
				// Within the threshold, releasing the touch springs back; past it, the page turns
				// at once, even while the finger is still down, unless guiPulsado is set.
				if(Mathf.Abs(acumuladoMovimiento.x) <= sensibilidadWipe)
				{
					if(!input.pulsado && !revertir) 
					{
					revertir = true;
					RevertirMovimiento();
					}
				}else if(!guiPulsado && moviendo && !terminar)
				{
					terminar = true;
					TerminarMovimiento();
					OcultarBotones();	
				}
				// 0.5 s matches the positionTo duration used by both animations, so the flags
				// clear once the tween has had time to finish.
				if(revertir && (tiempoAnimacion+0.5f < Time.time))
				{
					revertir = false; moviendo = false ;acumuladoMovimiento = Vector2.zero;
					botonVolverMenuPrincipal.hidden = false;
				}
				if(terminar && (tiempoAnimacion+0.5f < Time.time))
				{
					terminar = false; moviendo = false ;acumuladoMovimiento = Vector2.zero;
					// direccion 1 (dragged right) moves to the previous page, -1 to the next.
					paginaActual += -direccion;
					ConstruirBotones();
					MostrarBotones();
					botonVolverMenuPrincipal.hidden = false;
					// paginas is set by now, so the old dots are destroyed before the new ones are
					// built.
					ConstruirPuntosPaginas();
				}
			}
			
			if(input.pulsado && input.inputPhase == InputPhase.Moved && !guiPulsado && !revertir && !terminar)
			{
				if(!moviendo)
				{
					moviendo = true ;
				 	acumuladoMovimiento = Vector2.zero;
				 	
				}else MoverPagina();
			}
	
	
	}
	
	/// <summary>
	/// Adds this frame's horizontal delta to the running total, takes its sign as the direction,
	/// cancels the drag when it points past the first or last page, and otherwise moves only the
	/// current island with the finger.
	/// </summary>
	public void MoverPagina()
	{
		
		botonVolverMenuPrincipal.hidden = true;
		for(int i = 0; i < maxObjetosPagina; i++)
		{
		
			if(paginas[paginaActual,i]!= null)
			{
				acumuladoMovimiento.x += input.deltaPosition.x;
				
				
				// Mathf.Sign returns 1 for 0, so a zero total counts as a rightward drag.
				direccion = (int)Mathf.Sign(acumuladoMovimiento.x);
				
				if(EnLimites())
				{
					botonVolverMenuPrincipal.hidden = false;
					moviendo = false;
					break;
				}
				
				paginas[paginaActual,i].position = new Vector3 ( paginas[paginaActual,i].position.x + input.deltaPosition.x ,paginas[paginaActual,i].position.y,paginas[paginaActual,i].position.z);
				
			}else break;
		}
		
		
	}

	

	
	/// <summary>
	/// Slides the current island to its rest position plus direccion*800, off screen in the drag
	/// direction, and the neighbour at paginaActual-direccion by the same 800 from where it is
	/// parked. E.g. on page 1 dragging left (direccion -1), page 1 ends at rest-800 and page 2
	/// moves from rest+800 to rest.
	/// </summary>
	public void TerminarMovimiento()
	{
		for(int i=0;i<maxObjetosPagina;i++) if(paginas[paginaActual,i]!= null) paginas[paginaActual,i].positionTo(0.5f,posicionesObjetosIniciales[paginaActual,i]+direccion*new Vector2(sizeScreenX,0),Easing.Linear.easeIn); else break;
		for(int i=0;i<maxObjetosPagina;i++) if(paginas[paginaActual+(-direccion),i]!= null) paginas[paginaActual+(-direccion),i].positionTo(0.5f,paginas[paginaActual+(-direccion),i].position+ (Vector3)(direccion*new Vector2(sizeScreenX,0)), Easing.Linear.easeIn);else break;

		
		tiempoAnimacion = Time.time;
	}
	
	/// <summary>
	/// At the first or last page, or with no movement, it clears the flags without animating;
	/// otherwise it eases the current island back to its recorded position over 0.5 s.
	/// </summary>
	public void RevertirMovimiento()
	{
		if(EnLimites() || acumuladoMovimiento.x == 0) 
		{
			moviendo = false ;
			revertir = false;
		}
		else{
		
			for(int i=0;i<maxObjetosPagina;i++) if(paginas[paginaActual,i]!=null) paginas[paginaActual,i].positionTo(0.5f,posicionesObjetosIniciales[paginaActual,i],Easing.Linear.easeIn); else return;
	
		tiempoAnimacion = Time.time;
				
		}
	}
	
	#region CALLBACK FUNCTIONS
	
	/// <summary>
	/// While guiPulsado is true, Update neither starts a drag nor completes a page turn.
	/// </summary>
	public void OnTouch() {	guiPulsado = true;	}
	public void OnTouchExit() {	guiPulsado = false;	}
	
	#endregion
	
	#region HELPERS
	
	/// <summary>
	/// True on the last page when dragging left (direccion -1) or on the first page when dragging
	/// right; &amp;&amp; binds tighter than ||, so each page/direction pair is tested as a unit.
	/// </summary>
	public bool EnLimites()
	{
		return ((paginaActual+1) == maxPaginas && direccion == -1 || (paginaActual == 0&& direccion == 1));
	}
	
	#endregion
	
	#region NIVELES MANAGEMENT
	
	public void DestruirNumerosBotones()
	{
		for(int i = 0; i < maxBotonesPagina; i++) botonesNumeros[i].destroy();
		
	}
	
	/// <summary>
	/// Score digits are destroyed and rebuilt for each page, while the points labels are only
	/// hidden and reused by ConstruirScoreBoton.
	/// </summary>
	public void DestruirScoreBoton()
	{
		for(int i=0; i<maxBotonesPagina*(maxPaginas-1); i++) botonesNumerosScore[i].destroy();
		for(int i=0; i<maxBotonesPagina; i++) botonesNumerosScorePoints[i].hidden = true;
		
		
		

	}
	
	
	/// <summary>
	/// Fills the slot's three digit sprites right to left: pass i writes index nivelInterno*3-1-i
	/// with the last unused digit, or "0p" once digits run out. E.g. score "45" in slot 2 gives
	/// index 5 "5p", 4 "4p", 3 "0p"; only the last three digits of a longer score are shown.
	/// </summary>
	public void ConstruirScoreBoton(int nivel,int nivelInterno)
	{
		int[] puntosNumbers = FormatStringToNumbers(xmlStarter.scores[nivel-1]);
		
		int tamañoScore = puntosNumbers.Length;
		
		// Digit sprites sit 38/dividir right of the slot's x and step 12/dividir leftward per
		// pass, all in integer division.
		int numberWidth = 38;
		
		for(int i= 0; i<3; i++)
		{	
			// The points label is made once per slot, on the third pass, at (38+16)/dividir right
			// of the slot and 98/dividir off its y; later builds only unhide it.
			if(i==2)
			{
				if(botonesNumerosScorePoints[nivelInterno-1] == null)
				{
					botonesNumerosScorePoints[nivelInterno-1] = UIButton.create(atlasToolkit,"pts.png" ,"pts.png",0,0,-1);
    				if(iphone3gs) botonesNumerosScorePoints[nivelInterno-1].scale = new Vector2(0.5f,0.5f);
					botonesNumerosScorePoints[nivelInterno-1].position = new Vector3(botones[nivelInterno-1].position.x + (numberWidth+16)/dividir , botonesNumerosScorePoints[nivelInterno-1].position.y, botonesNumerosScorePoints[nivelInterno-1].position.z);
					botonesNumerosScorePoints[nivelInterno-1].position = new Vector3(botonesNumerosScorePoints[nivelInterno-1].position.x , botones[nivelInterno-1].position.y - 98/dividir, botonesNumerosScorePoints[nivelInterno-1].position.z);
				}else 
				{
					botonesNumerosScorePoints[nivelInterno-1].hidden = false;	
				}
			}	
			
			if(tamañoScore == 0)
			{
			
				botonesNumerosScore[nivelInterno*3 - 1 -i] = UIButton.create(atlasToolkit,"0p.png" ,"0p.png",0,0,-1);
				if(iphone3gs) botonesNumerosScore[nivelInterno*3 - 1 -i].scale = new Vector2(0.5f,0.5f);
       			botonesNumerosScore[nivelInterno*3 - 1 -i].position = new Vector3(botones[nivelInterno-1].position.x - i*(12/dividir) + numberWidth/dividir,botonesNumerosScore[nivelInterno*3 - 1 -i].position.y,botonesNumerosScore[nivelInterno*3 - 1 -i].position.z);
				botonesNumerosScore[nivelInterno*3 - 1 -i].position = new Vector3(botonesNumerosScore[nivelInterno*3 - 1 -i].position.x ,botones[nivelInterno-1].position.y - 98/dividir,botonesNumerosScore[nivelInterno*3 - 1 -i].position.z);
			
			}else
			{
				
				botonesNumerosScore[nivelInterno*3 - 1 -i] = UIButton.create(atlasToolkit,puntosNumbers[tamañoScore-1] + "p.png" ,puntosNumbers[tamañoScore-1] + "p.png" ,0,0,-1);
				if(iphone3gs) botonesNumerosScore[nivelInterno*3 - 1 -i].scale = new Vector2(0.5f,0.5f);
       			botonesNumerosScore[nivelInterno*3 - 1 -i].position = new Vector3(botones[nivelInterno-1].position.x - i*(12/dividir) + numberWidth/dividir,botonesNumerosScore[nivelInterno*3 - 1 -i].position.y,botonesNumerosScore[nivelInterno*3 - 1 -i].position.z);
				botonesNumerosScore[nivelInterno*3 - 1 -i].position = new Vector3(botonesNumerosScore[nivelInterno*3 - 1 -i].position.x ,botones[nivelInterno-1].position.y - 98/dividir,botonesNumerosScore[nivelInterno*3 - 1 -i].position.z);
			
				tamañoScore--;
				
			}
			
	
			

		}
		
	}
	
	public void ConstruirPuntosPaginas()
	{
		// Total width offset: (4/2*30)/dividir = 60, or 30 when dividir is 2; dots start that far
		// left of the screen centre and step 35/dividir apart.
		int centrado = ((maxPaginas)/2*30)/dividir;
		int contador = 0;
		
		if(paginas==null) paginado = new UISprite[maxPaginas];
		else
		{
			//Destruimos todo
			for(int i = 0; i <maxPaginas; i++) paginado[i].destroy();
			
		}
		
		for(int i=0; i<maxPaginas;i++)
		{
			// The current page gets the selected-dot sprite; all dots are rebuilt each time, so
			// the highlight follows paginaActual.
			if(i == paginaActual) paginado[i] = atlasToolkit.addSprite("pagina_seleccionada.png",0,0,20);
    		else paginado[i] = atlasToolkit.addSprite("pagina.png",0,0,20);
        	if(iphone3gs) paginado[i].scale = new Vector2(0.5f,0.5f);
        	
			paginado[i].pixelsFromBottomLeft(10,Screen.width/2-centrado+contador);
			
			contador += 35/dividir;
		}
		
    	
	}
	
	/// <summary>
	/// Acts only for an unlocked level when no load has started: covers the screen with a full-size
	/// sprite and a localized loading sprite, fades out the selection screen, unloads unused assets
	/// and starts the load.
	/// </summary>
	public void OnBotonLoadLevel(UIButton sender)
	{
		if(!cargandoLevel && xmlStarter.niveles[sender.value-1+paginaActual*maxBotonesPagina])
		{
		cargandoLevel	= true;
			
		
			
		
		UISprite backgroundLoad = menuPrincipal.atlasToolkit.addSprite("pixel_creditos.png",0,0,20);
		backgroundLoad.setSize(Screen.width,Screen.height);
		backgroundLoad.alphaFromTo(0.15f,0,1,Easing.Linear.easeIn);	
		
		
		UISprite loadingTexto = menuPrincipal.atlasToolkit.addSprite(idioma + "_loading.png",0,0,20);
		loadingTexto.positionCenter();
		loadingTexto.alphaFromTo(0.15f,0,1,Easing.Linear.easeIn);
		
		paginas[paginaActual,0].alphaFromTo(0.15f,1,0,Easing.Linear.easeIn);
		botonVolverMenuPrincipal.alphaFromTo(0.15f,1,0,Easing.Linear.easeIn);
		OcultarBotones();
		
		for(int i =0; i<maxPaginas;i++)paginado[i].alphaFromTo(0.15f,1,0,Easing.Linear.easeIn);
		
		
		Resources.UnloadUnusedAssets();
		
		// Level number = slot value + page*7 + margin; e.g. page 1, slot 3 gives 10, which
		// CargarNivel loads as scene 11.
		StartCoroutine(CargarNivel(sender.value + paginaActual*maxBotonesPagina+ margenInicioLevelsInterno));
		}
		
	}
	
	/// <summary>
	/// Stores the page and code 2 for the next scene, waits for the 0.15 s fades, then loads by
	/// build index level+1.
	/// </summary>
	public IEnumerator CargarNivel(int level)
	{
	InputManager.globalData[0] = paginaActual;
	InputManager.globalData[1] = 2;
	yield return new WaitForSeconds(0.15f);
	Application.LoadLevel(level+1); //posicion en el array de niveles
	
	}
	#endregion
	
	/// <summary>
	/// Turns each character into one digit, e.g. "120" gives [1,2,0]; an empty string gives an
	/// empty array, and any non-digit character makes int.Parse throw a FormatException.
	/// </summary>
	public int[] FormatStringToNumbers(string str)
	{	
		int[] puntosNumbers = new int[str.Length];
		for(int i = 0 ; i<str.Length ; i++) puntosNumbers[i] = int.Parse(str.Substring(i,1));
		
		return 	puntosNumbers;
	}
	
	/// <summary>
	/// dividir comes from menuPrincipal and is an integer divisor in every layout offset, so
	/// results truncate; multi scales the 120-pixel island raise and is 0 on the iphone3gs path.
	/// </summary>
	public int dividir = 1;
	public int dividir2= 1;
	public int multi = 1;
	
	
			
	
}

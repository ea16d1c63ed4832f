/*
 * Goal zone of a level. Start picks a language code and spawns a hidden summary object with score
 * counters. While the player stays inside, on the ground and alive, and with
 * SeleccionadoCualquierBotonBarra(0) true, OnTriggerStay runs as a coroutine: it stops the timer,
 * fills in the summary, caps and saves the score through xmlManager, and loads scene
 * siguienteNivel after a wait. Level 28 shows a full-screen comic image instead and waits longer.
 * Every level divisible by 7 raises globalData[0] and reports a world achievement.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class ZonaGanar : MonoBehaviour {
	
	public GameObject personajePrincipal;
	public GUITexture guiTextGanar;
	public ConfigEscenario scriptConfigEscenario ;
	public CrearPiezas_Iphone scriptCrearPiezas;
	public int tiempoEspera = 3;
	private int siguienteNivel;
	public bool ganado;
	private PersonajePrincipal scriptPersonaje;
	public XMLManager xmlManager;
	public int calculo;
	private Tiempo scriptTimer;
	public GameObject fondoDifuminado;
	public GameObject prefabFondoDifuminado;
	private AsociaContadoresMuertePlay asociacionContador;
	
	public AudioClip musicaGanar;
	
	public string idioma = "en";
	
	public void Start () {
		scriptPersonaje = personajePrincipal.GetComponent(typeof(PersonajePrincipal)) as PersonajePrincipal;
		
		// Languages not listed keep idioma's current value, which is "en" unless the Inspector set
		// another one.
		if (Application.systemLanguage == SystemLanguage.English) {
			idioma = "en";
		}else if (Application.systemLanguage == SystemLanguage.Spanish) {
			idioma = "es";
		}else if (Application.systemLanguage == SystemLanguage.French) {
			idioma = "fr";
		}else if (Application.systemLanguage == SystemLanguage.German) {
			idioma = "de";
		}else if (Application.systemLanguage == SystemLanguage.Portuguese) {
			idioma = "pt";
		}else if (Application.systemLanguage == SystemLanguage.Russian) {
			idioma = "ru";
		}else if (Application.systemLanguage == SystemLanguage.Chinese) {
			idioma = "ch";
		}else if (Application.systemLanguage == SystemLanguage.Korean) {
			idioma = "kr";
		}else if (Application.systemLanguage == SystemLanguage.Italian) {
			idioma = "it";
		}else if (Application.systemLanguage == SystemLanguage.Japanese) {
			idioma = "jp";
		}
		
		// Spawned once per scene at the origin and kept inactive until the win, when its counters
		// are filled in.
		fondoDifuminado = Instantiate(prefabFondoDifuminado, Vector3.zero, prefabFondoDifuminado.transform.rotation) as GameObject;
		
		fondoDifuminado.transform.position = new Vector3(fondoDifuminado.transform.position.x,fondoDifuminado.transform.position.y, 1);
		
		// Fetched here; the win sequence uses its contadorMuerte, contadorPlay and totalScore
		// members.
		asociacionContador = fondoDifuminado.GetComponent(typeof(AsociaContadoresMuertePlay)) as AsociaContadoresMuertePlay;
		
		fondoDifuminado.SetActiveRecursively(false);
		
	}
	
	public IEnumerator OnTriggerStay (Collider collision) {
		
		// Unity calls this every physics step while the collider overlaps. Setting ganado at once
		// keeps later calls from starting the sequence again while this coroutine waits.
		if ((collision.gameObject.tag == "Player") && ganado == false && scriptPersonaje.tocandoSuelo && !scriptPersonaje.muerto && scriptCrearPiezas.SeleccionadoCualquierBotonBarra(0)) {
			
			ganado = true;
			
			scriptConfigEscenario.scriptTimer.parar = true;
			
			// The path is built from the language code; for example, "es" loads
			// _Localizacion/es/es_congratulations.
			guiTextGanar.texture = (Resources.Load("_Localizacion/" + idioma + "/" + idioma + "_congratulations") as Texture)	;
			
			// Must run before the bonus sum, since it copies score into scoreASumar, which
			// totalScore reads.
			CalculoScore();	
			
			(personajePrincipal.GetComponent(typeof(PersonajePrincipal)) as PersonajePrincipal).Parar();
		
			(personajePrincipal.GetComponent(typeof(PersonajePrincipal)) as PersonajePrincipal).SonidoFinEscenario();
			
			// Kinematic, so physics no longer moves the character during the waits below.
			personajePrincipal.rigidbody.isKinematic= true;
			
			scriptConfigEscenario.nivelPasado = true;
			
			ganado = true;
		
			fondoDifuminado.SetActiveRecursively(true);

			asociacionContador.contadorMuerte.ScoreMuertePlay(scriptConfigEscenario.numVecesMuerto);
			// The first play is not counted, so a level cleared on the first try shows 0.
			asociacionContador.contadorPlay.ScoreMuertePlay(scriptConfigEscenario.numVecesPlay - 1);
			
			// Each death and each extra play removes 25 from a bonus of 100, with a floor of 0: 2
			// deaths give 50, 5 deaths give 0.
			int bonusMuerto = 100 - (scriptConfigEscenario.numVecesMuerto * 25);
			int bonusPlay = 100 - ((scriptConfigEscenario.numVecesPlay - 1) * 25);
			
			if (bonusMuerto < 0) bonusMuerto = 0;
			if (bonusPlay < 0) bonusPlay = 0;
			
			// Example: scoreASumar 850 with one death (75) and one play (100) gives 1025, which is
			// capped to 999.
			int totalScore = scriptConfigEscenario.scoreASumar + bonusMuerto + bonusPlay;
			
			if (totalScore > 999) totalScore = 999;

			// Applied after the cap; noSumarScore also keeps the new-record texture hidden below.
			if (scriptConfigEscenario.noSumarScore) totalScore = 0;
			
			asociacionContador.totalScore.TotalScore(totalScore);
		
			// Unlocks the next level index, then stores this level's score and play count;
			// newRecord is read only after these writes.
			xmlManager.EscribirNiveles(scriptConfigEscenario.numNivelActual + 1);
			xmlManager.EscribirScores(scriptConfigEscenario.numNivelActual,totalScore);
			xmlManager.EscribirVecesPlay(scriptConfigEscenario.numNivelActual,scriptConfigEscenario.numVecesPlay);
			
			if (xmlManager.newRecord && !scriptConfigEscenario.noSumarScore) {
				
				GameObject go = GameObject.Find("_GUI");
				
				go.guiTexture.enabled = true;
			}
			
			scriptCrearPiezas.input.controlado = true;
			
			yield return new WaitForSeconds(tiempoEspera);
			
////			SI FIN++++++++++++++++++++++++++++++++++++++++++++++++++==
			
			if (scriptConfigEscenario.numNivelActual == 28) {
				
				Camera.main.audio.Stop();
				
				
				// A globalData[2] of 0 skips the win music; CambiarCancion also stops the camera
				// music on that value.
				if (InputManager.globalData[2] != 0)
					Camera.mainCamera.audio.PlayOneShot(musicaGanar);
				
				
				// The comic is drawn by a GUITexture added to the parent of the ConfigEscenario
				// object. Because Rect is a struct, each pixelInset field is set by copying it,
				// changing the copy and assigning it back.
				GameObject padre = scriptConfigEscenario.gameObject.transform.parent.gameObject;
				
				padre.AddComponent("GUITexture");
			
				padre.guiTexture.texture = Resources.Load("comicFinal") as Texture;
				
				Rect inset = padre.guiTexture.pixelInset;
				inset.x = 0;
				padre.guiTexture.pixelInset = inset;
				inset = padre.guiTexture.pixelInset;
				inset.y = 0;
				padre.guiTexture.pixelInset = inset;
				
				// 1024x768 and 480x320 get a matching inset; any other resolution gets 960x640.
				if (Screen.width == 1024 && Screen.height == 768) {
					
					inset = padre.guiTexture.pixelInset;
					inset.width = 1024;
					padre.guiTexture.pixelInset = inset;
					inset = padre.guiTexture.pixelInset;
					inset.height = 768;
					padre.guiTexture.pixelInset = inset;
					
				}else if (Screen.width == 480 && Screen.height == 320) {
					
					inset = padre.guiTexture.pixelInset;
					inset.width = 480;
					padre.guiTexture.pixelInset = inset;
					inset = padre.guiTexture.pixelInset;
					inset.height = 320;
					padre.guiTexture.pixelInset = inset;
					
				}else {
					
					inset = padre.guiTexture.pixelInset;
					inset.width = 960;
					padre.guiTexture.pixelInset = inset;
					inset = padre.guiTexture.pixelInset;
					inset.height = 640;
					padre.guiTexture.pixelInset = inset;
					
				}

				// With scale x and y at 0 the GUITexture size comes only from pixelInset, and z 50
				// draws it above GUI elements with a lower z.
				Vector3 posicion = padre.transform.position;
				posicion.z = 50;
				padre.transform.position = posicion;
				Vector3 escala = padre.transform.localScale;
				escala.x = 0;
				padre.transform.localScale = escala;
				escala = padre.transform.localScale;
				escala.y = 0;
				padre.transform.localScale = escala;
				
				Social.ReportProgress("World_4", 100.0F, (bool result) => {

					if (result)
						Debug.Log("Successfully reported achievement progress - " + "World_4");
					else
						Debug.Log("Failed to report achievement");

				});
					
				
				// Keeps the comic on screen for 9.5 seconds; yield break skips the regular world
				// and load steps below.
				yield return new WaitForSeconds(9.5f);
				Resources.UnloadUnusedAssets();
				Application.LoadLevel(siguienteNivel);
				yield break;
				
			}
			
			// Levels 7, 14 and 21 match here, and so does 0. For example, level 14 reports
			// "World_" + CalcularMundo(), which is World_2.
			if ( scriptConfigEscenario.numNivelActual % 7 == 0 ) {
				
				InputManager.globalData[0] = InputManager.globalData[0] + 1;
				
				Social.ReportProgress("World_" + CalcularMundo(), 100.0F, (bool result) => {
		    
					if (result)
						Debug.Log("Successfully reported achievement progress - " + "World_" + CalcularMundo());
					else
						Debug.Log("Failed to report achievement");
			
		    	});
				
			}
			
			Screen.showCursor = true;
			
			yield return new WaitForSeconds(0.5f);
			Resources.UnloadUnusedAssets();
			Application.LoadLevel(siguienteNivel);
			
		}
	}
	
	/// <summary>
	/// Truncates the scene's float score into calculo and scoreASumar, sets resumenScore, and
	/// increments the static mordiguitosSalvados, which all ConfigEscenario instances share.
	/// </summary>
	public void CalculoScore() {
		
		calculo = (int)scriptConfigEscenario.score;
		
		ConfigEscenario.mordiguitosSalvados += 1;
		
		scriptConfigEscenario.scoreASumar = (int)scriptConfigEscenario.score;
		
		scriptConfigEscenario.resumenScore = true;
	}
	
	/// <summary>
	/// Subtracts 7 while the value is above 7 and adds one world each time: levels 1 to 7 give 1, 8
	/// to 14 give 2, and 15 to 21 give 3.
	/// </summary>
	public int CalcularMundo() {
		
		int mundo = 1;
		
		for ( int i = scriptConfigEscenario.numNivelActual ; i > 7 ; i -=7) {
			mundo++;
		}
		
		return mundo;
		
	}
	
}

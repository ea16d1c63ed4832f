/*
 * Wins levels by starting one, waiting out its tutorial and placing the ball in the win zone. The
 * tests then check the results screen, counters, saved progress, achievement reports and the next
 * scene. Ganar keeps the level's ConfigEscenario and ZonaGanar in fields for the asserts. It runs
 * valores before the ball is placed, so counters, score or the ball's state can be changed first.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class GanarTests : Escena
{
	ConfigEscenario config;
	ZonaGanar zona;

	// Level n past its tutorial, the ball resting on the ground, then put in the win zone.
	void Ganar(int n, Action<ConfigEscenario> valores = null, params string[] args)
	{
		Start(new[] { "nivel", n.ToString() }.Concat(args).ToArray());
		// Slot 2 of globalData holds the sound setting the menu reads from the save; it is
		// switched on here.
		InputManager.globalData[2] = 1;
		config = C<ConfigEscenario>("config");
		zona = C<ZonaGanar>("zona");
		valores?.Invoke(config);
		// Four seconds clear the tutorial overlay, which is gone by 3.6 s, and 0.1 s lets the
		// resting ball register in the zone.
		Run("wait 4", "put bola 12 -8", "wait 0.1");
	}

	string Contador(Func<AsociaContadoresMuertePlay, Contador> contador) =>
		contador(zona.fondoDifuminado.GetComponent<AsociaContadoresMuertePlay>()).guiText.text;

	[Fact]
	public void WinningShowsTheResultsSavesAndGoesBackToTheMenu()
	{
		Ganar(3, c => { c.numVecesMuerto = 1; c.numVecesPlay = 2; }, "--lang", "French");
		Assert.True(zona.ganado && config.nivelPasado && config.scriptTimer.parar);
		Assert.Equal("_Localizacion/fr/fr_congratulations", C<GUITexture>("ganar").texture.name);
		Assert.True(O("bola").rigidbody.isKinematic);
		Assert.True(Printed("audio one shot fin"));
		Assert.True(zona.fondoDifuminado.active);
		Assert.Equal("1", Contador(a => a.contadorMuerte));
		Assert.Equal("1", Contador(a => a.contadorPlay));
		Assert.Equal("250", Contador(a => a.totalScore));
		Run("show totalScore");
		Assert.True(Printed("  GUIText text=\"250\" enabled=True"));
		Assert.True(O("_GUI").guiTexture.enabled);
		// Adding the component reads the save back. niveles[i] is level i+1 (EscribirNiveles(2)
		// sets niveles[1] in GuardadoTests), so niveles[3] is level 4, unlocked by winning level
		// 3, and scores[2] is level 3's score of 250.
		var niveles = O("menuPosicionar").AddComponent<XMLStarterSeleccionNivel>();
		Assert.True(niveles.niveles[3]);
		Assert.Equal("250", niveles.scores[2]);
		Assert.Equal(0, C<XMLManager>("_Juego").LeerTotalVecesPlayUno());
		Run("wait 3.4");
		Assert.False(Printed("LoadLevel 0"));
		Run("wait 0.2");
		Assert.True(Printed("LoadLevel 0"));
	}

	[Fact]
	public void ScoreBonusesStopAtZeroTheTotalAtOnlyNineHundredNinetyNineAndNoSumarScoreGivesZero()
	{
		// Each Ganar restarts the scene, so config and zona refer to the latest start; a base
		// score of 900 shows as 999, and noSumarScore shows 0 with the _GUI texture off.
		Ganar(2, c => { c.numVecesMuerto = 5; c.numVecesPlay = 9; });
		Assert.Equal("100", Contador(a => a.totalScore));
		Ganar(2, c => c.score = 900);
		Assert.Equal("999", Contador(a => a.totalScore));
		Ganar(2, c => c.noSumarScore = true);
		Assert.Equal("0", Contador(a => a.totalScore));
		Assert.False(O("_GUI").guiTexture.enabled);
	}

	[Fact]
	public void SeventhLevelReportsItsWorldAndMovesToTheNextPage()
	{
		// Level 14 reports World_2 and sets slot 0 of globalData, the selection page the menu
		// reopens at (see MenuTests), to 1 before the menu loads.
		Ganar(14);
		Run("wait 3.6");
		Assert.True(Printed("Social.ReportProgress World_2 100"));
		Assert.Equal(1, InputManager.globalData[0]);
		Assert.True(Printed("LoadLevel 0"));
	}

	[Fact]
	public void LastLevelShowsTheFinalComic()
	{
		// Level 28 swaps the scenery for the final comic at z 50 and resets slot 0 to page 0; the
		// menu then loads between 3.1 + 9.2 = 12.3 and 12.5 s.
		Ganar(28);
		Run("wait 3.1");
		Assert.Equal("comicFinal", C<GUITexture>("escenario").texture.name);
		Assert.Equal(50, O("escenario").transform.position.z);
		Assert.True(Printed("Social.ReportProgress World_4 100"));
		Assert.Equal(0, InputManager.globalData[0]);
		Run("wait 9.2");
		Assert.False(Printed("LoadLevel 0"));
		Run("wait 0.2");
		Assert.True(Printed("LoadLevel 0"));
	}

	[Fact]
	public void BallInTheAirDeadOrWithNoBarButtonWinsNothing()
	{
		// A ball put at y -6.5 is still in the air after 0.05 s, so the zone does not count it; a
		// dead ball or a disabled first bar button also blocks the win.
		Ganar(1);
		Assert.True(zona.ganado);
		Start("nivel", "1");
		Run("wait 4", "put bola 12 -6.5", "wait 0.05");
		Assert.False(O("bola").GetComponent<PersonajePrincipal>().tocandoSuelo);
		Assert.False(C<ZonaGanar>("zona").ganado);
		Ganar(1, c => O("bola").GetComponent<PersonajePrincipal>().muerto = true);
		Assert.False(zona.ganado);
		Ganar(1, c => C<CrearPiezas_Iphone>("_Juego").valoresBotonesGUI[0] = false);
		Assert.False(zona.ganado);
	}

	[Fact]
	public void TutorialHoldsInputAndTimerThenFadesAndHandsThemBack()
	{
		// A tap fades the overlay to half alpha in 0.5 s while input stays held; by 1.1 s it is
		// destroyed and input and timer are released.
		Start("nivel", "1");
		var input = C<InputManager>("_Juego");
		Run("wait 2.4");
		Assert.True(input.controlado && C<Tiempo>("tiempo").parar);
		Run("press 480 320", "release", "wait 0.5");
		Assert.Equal(0.5f, C<GUITexture>("presentacionHijo").color.a, 1);
		Assert.True(input.controlado);
		Run("wait 0.6");
		Assert.DoesNotContain(Host.objects, o => o.name == "presentacion");
		Assert.False(input.controlado || C<Tiempo>("tiempo").parar);
		Assert.True(O("menuPausar").active);
		Start("nivel", "1");
		Run("wait 3.4");
		Assert.Contains(Host.objects, o => o.name == "presentacion");
		Run("wait 0.2");
		Assert.DoesNotContain(Host.objects, o => o.name == "presentacion");
	}
}

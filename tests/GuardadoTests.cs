/*
 * Checks the save file that scenes keep in the test's data folder: what the menu applies from it
 * on start, what it reports to the social API on iPhone, and that XMLManager writes survive a
 * restart.
 */
using System.Linq;
using System.IO;
using System.Xml.Linq;
using UnityEngine;
using Xunit;

public class GuardadoTests : Escena
{
	[Fact]
	public void SettingInicialesSetsTheFrameRateMutesWhenSoundIsOffAndRemovesItself()
	{
		Start("menu");
		Assert.Equal(1, InputManager.globalData[2]);
		Run("wait 0.05");
		// Within 0.05 s SettingIniciales has set 60 fps and full volume; by 0.15 s it has removed
		// itself from the menu object.
		Assert.Equal(60, Application.targetFrameRate);
		Assert.Equal(1, Camera.main.audio.volume);
		Assert.NotNull(C<SettingIniciales>("menu"));
		Run("wait 0.1");
		Assert.Null(C<SettingIniciales>("menu"));

		// Editing guardado.xml by hand turns the setting element off, and the next start reads 0
		// into slot 2 of globalData and mutes the camera audio.
		string ruta = Path.Combine(datos, "guardado.xml");
		XDocument guardado = XDocument.Load(ruta);
		guardado.Root.Element("setting").Value = "0";
		guardado.Save(ruta);
		Start("menu");
		Run("wait 0.05");
		Assert.Equal(0, InputManager.globalData[2]);
		Assert.Equal(0, Camera.main.audio.volume);
	}

	[Fact]
	public void SocialApiReportsTheTotalScoreAndFirstTryAchievementsOnIPhone()
	{
		Start("menu", "--platform", "IPhonePlayer");
		var xml = C<XMLManager>("menu");
		// Levels 1 to 3 score 101, 102 and 103, and level 4 scores 50, giving the total of 356
		// reported after the restart.
		for (int nivel = 1; nivel <= 3; nivel++)
		{
			xml.EscribirScores(nivel, 100 + nivel);
			xml.EscribirVecesPlay(nivel, 1);
		}
		xml.EscribirScores(4, 50);
		xml.EscribirVecesPlay(4, 2);
		Start("menu", "--platform", "IPhonePlayer");
		Run("wait 0.05");
		Assert.True(Printed("Social.ReportScore 356 1"));
		Assert.True(Printed("Social.ReportProgress Primera_1 100"));
		Assert.True(Printed("Social.ReportProgress Primera_5 60"));
		Assert.True(Printed("Social.ReportProgress Primera_15 20"));
		Assert.True(Printed("Social.ReportProgress Primera_28 10"));
		// Authenticating again repeats the score report, so it is printed twice; on Android
		// nothing starting with Social is printed.
		C<SocialApi>("menu").ProcessAuthentication(true);
		Assert.Equal(2, Host.printed.Count(l => l == "Social.ReportScore 356 1"));
		Start("menu", "--platform", "Android");
		Run("wait 0.05");
		Assert.DoesNotContain(Host.printed, l => l.StartsWith("Social"));
	}

	[Fact]
	public void WhatXMLManagerWritesIsReadBackOnTheNextStart()
	{
		Start("menu");
		var xml = C<XMLManager>("menu");
		Assert.Equal(new[] { true, false }, C<XMLStarterSeleccionNivel>("menu").niveles[..2]);
		// At start only level 1 is unlocked. A lower second score of 120 neither sets newRecord
		// nor replaces 150, while a first score of 0 on level 2 does count as a record.
		xml.EscribirNiveles(2);
		xml.EscribirNiveles(29);
		xml.EscribirScores(1, 150);
		Assert.True(xml.newRecord);
		xml.EscribirScores(1, 120);
		Assert.False(xml.newRecord);
		xml.EscribirScores(2, 0);
		Assert.True(xml.newRecord);
		xml.EscribirVecesPlay(1, 3);
		Start("menu");
		var niveles = C<XMLStarterSeleccionNivel>("menu");
		Assert.Equal(new[] { true, true, false }, niveles.niveles[..3]);
		Assert.Equal(new[] { "150", "0", "" }, niveles.scores[..3]);
		// The total adds 150 and 0 to give 150.
		Assert.Equal(150, C<XMLManager>("menu").LeerTotalScores());
		Assert.Equal(0, C<XMLManager>("menu").LeerTotalVecesPlayUno());
	}
}

/*
 * Checks the level selection scene: the play button loads level 3 only when a press ends on it,
 * the loading image follows the system language with English for Dutch, and start settings set a
 * resolution or a camera size. BotonesNivelTests checks the level buttons, which act as soon as a
 * press begins on an unlocked one, and the first level's intro comic.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class NivelesTests : Escena
{
	[Fact]
	public void BotonJugarLoadsItsLevelWhenAPressEndsOnIt()
	{
		Start("niveles");
		// A press and release away from the button leaves loading off.
		Run("press 600 500", "release", "wait 0.1");
		Assert.False(O("loading").active);
		GameObject loading = O("loading");
		Run("press 480 80", "release", "wait 0.1");
		Assert.True(loading.active);
		Assert.True(Printed("LoadLevel 3"));
	}

	[Theory]
	[InlineData("Spanish", "_Localizacion/es/es_loading")]
	[InlineData("Dutch", "_Localizacion/en/en_loading")]
	public void IdiomaRutaShowsTheImageOfTheSystemLanguage(string idioma, string imagen)
	{
		Start("niveles", "--lang", idioma);
		GUITexture loading = C<GUITexture>("loading");
		loading.gameObject.active = true;
		Run("wait 0.1");
		Assert.Equal(imagen, loading.texture.name);
		// Destroying the loading object clears its texture within 0.1 s.
		Object.Destroy(loading.gameObject);
		Run("wait 0.1");
		Assert.Null(loading.texture);
	}

	[Fact]
	public void SettingIniciales1SetsTheResolutionOrTheCameraSize()
	{
		Start("niveles");
		Run("wait 0.1");
		Assert.True(Printed("SetResolution 960x640"));
		// On a 1024x768 screen no resolution is set, and the camera's orthographic size becomes 17
		// instead.
		Start("niveles", "--screen", "1024x768");
		Run("wait 0.1", "show Main Camera");
		Assert.True(Printed("  Camera orthographicSize=17 enabled=True"));
		Assert.False(Printed("SetResolution 960x640"));
	}
}

public class BotonesNivelTests : Escena
{
	[Fact]
	public void SiguienteNivelLoadsAnUnlockedLevelOnAPressThatBeginsOnIt()
	{
		Start("niveles");
		GameObject loading = O("loading");
		// Level 2 is locked at first, so the press does nothing until EscribirNiveles(2) is saved
		// from the menu scene; after that the press alone, with no release, loads it and moves
		// loading to z 4.
		Run("press 300 350", "release", "wait 0.1");
		Assert.False(loading.active);
		Start("menu");
		C<XMLManager>("menu").EscribirNiveles(2);
		Start("niveles");
		loading = O("loading");
		Run("press 300 350", "wait 0.02");
		Assert.True(loading.active);
		Assert.Equal(4, loading.transform.position.z);
		Assert.True(Printed("LoadLevel 3"));

		Start("niveles");
		var boton = C<GUI_SiguienteNivel>("nivel1");
		// The first press at (150, 350) loads nothing within 0.5 s; QuitarLoading hides loading
		// and leaves it at z 4, and the next press loads level 2 with loading at z 5.
		Run("press 150 350", "release", "wait 0.5");
		Assert.False(Printed("LoadLevel 2"));
		boton.QuitarLoading();
		Assert.False(O("loading").active);
		Assert.Equal(4, O("loading").transform.position.z);
		loading = O("loading");
		Run("press 150 350", "wait 0.02");
		Assert.Equal(5, loading.transform.position.z);
		Assert.True(Printed("LoadLevel 2"));

		Start("niveles");
		// Lanzarte on nivel2 loads level 3 with no input.
		C<GUI_SiguienteNivel>("nivel2").Lanzarte();
		Run("wait 0.02");
		Assert.True(Printed("LoadLevel 3"));
	}

	[Fact]
	public void SiguienteNivel1ShowsTheIntroComicWithItsMusic()
	{
		Start("niveles");
		// The press shows loading at z 5; within 0.1 s it shows the intro comic, plays the comic
		// clip once without looping, and removes the GUI_SiguienteNivel1 component.
		Run("press 150 350", "wait 0.02");
		Assert.True(O("loading").active);
		Assert.Equal(5, O("loading").transform.position.z);
		Assert.False(O("intro").active);
		Run("wait 0.1");
		Assert.True(O("intro").active);
		Assert.Equal("comicInicio", C<GUITexture>("intro").texture.name);
		Assert.Equal("comic", Camera.main.audio.clip.name);
		Assert.False(Camera.main.audio.loop);
		Assert.Equal(1, Host.printed.Count(l => l == "audio play comic"));
		Assert.Null(C<GUI_SiguienteNivel1>("nivel1"));
	}
}

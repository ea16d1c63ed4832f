using UnityEngine;
using Xunit;

public class NivelesTests : Escena
{
	[Fact]
	public void BotonJugarLoadsItsLevelWhenAPressEndsOnIt()
	{
		Start("niveles");
		Run("press 100 300", "release", "wait 0.1");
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
		Start("niveles", "--screen", "1024x768");
		Run("wait 0.1");
		Assert.Equal(17, Camera.main.orthographicSize);
		Assert.False(Printed("SetResolution 960x640"));
	}
}

/*
 * Drives the comic scene through the example's commands and checks that its texture slides with
 * elapsed time and that level 2 loads after about ten seconds, on Escape, or once a second press
 * ends.
 */
using UnityEngine;
using Xunit;

public class ComicTests : Escena
{
	[Fact]
	public void ComicSlidesOverTiempoRecorrido()
	{
		Start("comic");
		Run("wait 10");
		float x = C<GUITexture>("comic").pixelInset.x;
		Assert.InRange(x, 94, 97);
	}

	[Fact]
	public void PasarNivelTrasTiempoLoadsAfterTheWaitOrOnEscape()
	{
		Start("comic");
		Run("wait 9.9");
		Assert.False(Printed("LoadLevel 2"));
		Run("wait 0.2");
		Assert.True(Printed("LoadLevel 2"));
		Start("comic");
		Run("key escape");
		Assert.True(Printed("LoadLevel 2"));
	}

	[Fact]
	public void SalirPulsandoEscapeLeavesWhenASecondPressEnds()
	{
		Start("comic");
		GameObject loading = O("loading");
		Run("press 5 5", "release", "wait 0.1");
		Assert.False(loading.active);
		Run("press 5 5", "release", "wait 0.1");
		Assert.True(loading.active);
		Assert.True(Printed("LoadLevel 2"));
	}
}

/*
 * Checks level 1's spring, respawn, music switching, enemy sound and frame counter, each after a
 * fresh start of the scene.
 */
using UnityEngine;
using Xunit;

public class NivelTests : Escena
{
	[Fact]
	public void MuellePushesTheBallAndStretchesThenRelaxes()
	{
		Start("nivel", "1");
		// The ball dropped on the spring goes up faster than 5 and stretches it above 1.1 in y; by
		// 0.7 s the animation has ended and the scale is back to (2, 1, 1).
		Run("put bola -8 -6.9", "wait 0.2");
		var muelle = C<camaelastica>("muelle");
		Assert.True(muelle.animando);
		Assert.True(O("bola").rigidbody.velocity.y > 5);
		Assert.True(O("muelle").transform.localScale.y > 1.1f);
		Run("wait 0.5");
		Assert.False(muelle.animando);
		Assert.Equal(new Vector3(2, 1, 1), O("muelle").transform.localScale);
	}

	[Fact]
	public void RespawnPutsTheBallBackStill()
	{
		Start("nivel", "1");
		GameObject bola = O("bola");
		bola.constantForce.enabled = true;
		bola.rigidbody.velocity = new Vector3(3, -4, 0);
		// Putting the ball at y -13 sends it to a fixed respawn point with its constant force off
		// and its velocity zeroed.
		Run("put bola 0 -13", "wait 0.02");
		Assert.Equal(new Vector3(-13.79886f, 9.345392f, 0), bola.transform.position);
		Assert.False(bola.constantForce.enabled);
		Assert.Equal(Vector3.zero, bola.rigidbody.velocity);
	}

	[Fact]
	public void CambiarCancionSwitchesToTheLoopingFinalSong()
	{
		Start("nivel", "1");
		// With sound on and the scene reloaded, the intro plays until between 6.6 and 6.7 s and
		// then the final song loops; without setting slot 2 the intro is stopped at once and the
		// final song never starts.
		InputManager.globalData[2] = 1;
		Scenes.Load("nivel", 1);
		Run("wait 6.6");
		Assert.Equal("intro", Camera.main.audio.clip.name);
		Run("wait 0.1");
		Assert.Equal("final", Camera.main.audio.clip.name);
		Assert.True(Camera.main.audio.loop && Camera.main.audio.isPlaying);
	}

	[Fact]
	public void CambiarCancionStopsTheIntroWhenMusicIsOff()
	{
		Start("nivel", "1");
		Assert.True(Printed("audio stop intro"));
		Run("wait 11");
		Assert.False(Camera.main.audio.isPlaying);
		Assert.False(Printed("audio play final"));
	}

	[Fact]
	public void AudioMaloPlaysItsClip()
	{
		Start("nivel", "1");
		C<AudioMalo>("malo").Play();
		Assert.True(C<AudioSource>("malo").isPlaying);
		Assert.True(Printed("audio play malo"));
	}

	[Fact]
	public void FpsCounterShowsTheFrameRate()
	{
		Start("nivel", "1");
		Run("wait 0.1");
		Assert.StartsWith("FPS =", C<GUIText>("fps").text);
		// The text after "FPS =" parses to about 60.
		Assert.InRange(float.Parse(C<GUIText>("fps").text.Substring(5)), 59.9f, 60.1f);
	}
}

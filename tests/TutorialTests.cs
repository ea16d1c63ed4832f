/*
 * Checks the tutorial scene's InputControlado. A tap starts the demonstration with only skip shown
 * and input held, and it ends by itself between 9.9 and 10.1 s or when skip at (890, 590) is held.
 * The finish button at (890, 50) ends the tutorial only after that, returning input so that a
 * press counts as a touch.
 */
using UnityEngine;
using Xunit;

public class TutorialTests : Escena
{
	[Fact]
	public void StartShowsSkipAndStartsTheDemonstration()
	{
		Start("tutorial");
		var tutorial = C<InputControlado>("_Juego");
		Run("press 480 320", "release");
		Assert.True(tutorial.empieza);
		Assert.True(O("skip").active);
		Assert.False(O("tutorialSkip").active || O("panel").active || O("empezar").active);
		Assert.True(C<InputManager>("_Juego").controlado);
		Run("wait 9.9");
		Assert.False(tutorial.terminarInterno);
		Run("wait 0.2");
		Assert.True(tutorial.terminarInterno);
	}

	[Fact]
	public void HoldingSkipEndsTheDemonstration()
	{
		Start("tutorial");
		Run("press 480 320", "release", "press 890 590", "wait 0.05");
		Assert.True(C<InputControlado>("_Juego").terminarInterno);
	}

	[Fact]
	public void FinishButtonEndsTheTutorialOnlyAfterTheDemonstration()
	{
		Start("tutorial");
		var tutorial = C<InputControlado>("_Juego");
		Run("press 480 320", "release", "press 890 50", "release");
		Assert.False(tutorial.terminar);
		Run("press 890 590", "release", "press 890 50", "release", "wait 0.05");
		Assert.True(tutorial.terminar);
		Assert.False(C<InputManager>("_Juego").controlado);
		Run("press 10 10");
		Assert.Equal(1, C<InputManager>("_Juego").numeroTouch);
	}
}

/*
 * Checks how InputManager turns the example's press, move and release commands into touch phases,
 * the object under the touch, touch counts and double touches, and that controlled mode only
 * records whether a press is held.
 */
using UnityEngine;
using Xunit;

public class InputManagerTests : Escena
{
	[Fact]
	public void PressBecomesPhasesAndFindsTheObjectUnderIt()
	{
		Start("nivel", "1");
		Run("wait 4");
		var input = C<InputManager>("_Juego");
		Run("press 480 30");
		Assert.Equal(InputPhase.Began, input.inputPhase);
		Assert.Equal(O("suelo"), input.objetoPulsado);
		Assert.Equal(1, input.numeroTouch);
		Run("move 500 30");
		Assert.Equal(InputPhase.Moved, input.inputPhase);
		// Moving from x 480 to 500 gives a delta of 20; a move to the same position then reports
		// Stationary.
		Assert.Equal(20, input.deltaPosition.x);
		Run("move 500 30");
		Assert.Equal(InputPhase.Stationary, input.inputPhase);
		Run("release");
		Assert.Equal(InputPhase.Ended, input.inputPhase);
		Assert.Null(input.objetoPulsado);
		Run("press 480 600");
		Assert.Null(input.objetoPulsado);
		Assert.Equal(2, input.numeroTouch);
	}

	[Fact]
	public void QuickPressAfterTheSecondIsADoubleTouch()
	{
		Start("nivel", "1");
		Run("wait 4");
		var input = C<InputManager>("_Juego");
		// The third quick press counts as a double touch; after a 0.3 s wait a press does not.
		Run("press 1 1", "release", "press 1 1", "release", "press 1 1");
		Assert.True(input.doubleTouch);
		Run("release", "wait 0.3", "press 1 1");
		Assert.False(input.doubleTouch);
	}

	[Fact]
	public void ControlledModeOnlyRecordsThePress()
	{
		Start("nivel", "1");
		Run("wait 4");
		var input = C<InputManager>("_Juego");
		input.controlado = true;
		Run("press 480 30", "move 500 30");
		Assert.True(input.privatePulsado);
		Assert.Equal(0, input.numeroTouch);
		Assert.Null(input.objetoPulsado);
		Run("release");
		Assert.False(input.privatePulsado);
	}
}

/*
 * Drives the menu scene and checks its sprites by frame name through Example.Sprites. It covers
 * the play button, the level selection with island, level buttons, score digits and page dots,
 * page dragging, level loading, the back button and quitting. Seleccion waits for the play button
 * to appear, taps the screen centre and returns the selection component.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Escena
{
	/// <summary>
	/// Counts the sprites currently showing the given frame.
	/// </summary>
	static int Cuantos(string frame) => Example.Sprites().Count(s => s.frame == frame);

	// The menu with its play button pressed: the level selection.
	MenuSeleccion Seleccion(params string[] args)
	{
		Start(new[] { "menu" }.Concat(args).ToArray());
		Assert.Equal(0, Cuantos("jugar.png"));
		Run("wait 0.05");
		Assert.Equal(1, Cuantos("jugar.png"));
		Run("press 480 320", "release", "wait 0.3");
		Assert.Equal(0, Cuantos("jugar.png"));
		return C<MenuSeleccion>("menu");
	}

	[Fact]
	public void SelectionShowsTheIslandLevelsScoresAndPageDots()
	{
		Start("menu");
		// Level 2 is unlocked with a score of 42 before Seleccion restarts the scene, so the
		// selection reads these values from the data folder.
		C<XMLManager>("menu").EscribirNiveles(2);
		C<XMLManager>("menu").EscribirScores(2, 42);
		Seleccion();
		Assert.Equal(1, Cuantos("isla_pradera.png"));
		Assert.Equal(0, Cuantos("isla_desierto.png"));
		Assert.Equal(7, Cuantos("nivel_pradera.png"));
		// Sprites at z -1 above y -335, ordered left to right, are the seven level buttons:
		// numbers for unlocked levels, padlocks for the rest.
		Assert.Equal(new[] { "1.png", "2.png", "candado.png", "candado.png", "candado.png", "candado.png", "candado.png" },
			Example.Sprites().Where(s => s.position.z == -1 && s.position.y > -335).OrderBy(s => s.position.x).Select(s => s.frame));
		// The digit counts fit three digit sprites for each of the seven score slots: 42 shows as
		// 0, 4, 2 and the other six as 000, so 6 × 3 + 1 = 19 zeros.
		Assert.Equal(19, Cuantos("0p.png"));
		Assert.Equal(1, Cuantos("4p.png"));
		Assert.Equal(1, Cuantos("2p.png"));
		Assert.Equal(7, Cuantos("pts.png"));
		Assert.Equal(1, Cuantos("pagina_seleccionada.png"));
		Assert.Equal(3, Cuantos("pagina.png"));
	}

	[Fact]
	public void LongDragChangesThePageAndShortDragSlidesBack()
	{
		MenuSeleccion menu = Seleccion();
		// A 100-pixel leftward drag and any rightward drag from page 0 stay on page 0; a 400-pixel
		// leftward drag moves to page 1, the desert island, and the same drag back returns.
		Run("press 480 600", "move 430 600", "move 380 600", "release", "wait 0.6");
		Assert.Equal(0, menu.paginaActual);
		Assert.Equal(1, Cuantos("isla_pradera.png"));
		Run("press 480 600", "move 560 600", "move 640 600", "move 720 600", "release", "wait 0.6");
		Assert.Equal(0, menu.paginaActual);
		Run("press 480 600", "move 380 600", "move 280 600", "move 180 600", "move 80 600", "release", "wait 0.6");
		Assert.Equal(1, menu.paginaActual);
		Assert.Equal(1, Cuantos("isla_desierto.png"));
		Assert.Equal(0, Cuantos("isla_pradera.png"));
		Assert.Equal(7, Cuantos("nivel_desierto.png"));
		Assert.Equal(7, Cuantos("candado.png"));
		Assert.Equal(new[] { "pagina.png", "pagina_seleccionada.png", "pagina.png", "pagina.png" },
			Example.Sprites().Where(s => s.frame.StartsWith("pagina")).OrderBy(s => s.position.x).Select(s => s.frame));
		Run("press 80 600", "move 180 600", "move 280 600", "move 380 600", "move 480 600", "release", "wait 0.6");
		Assert.Equal(0, menu.paginaActual);
	}

	[Fact]
	public void UnlockedLevelFadesInLoadingAndLoadsOnce()
	{
		Seleccion();
		// A press at (250, 260) shows no loading; at (136, 260) loading fades in within 0.05 s,
		// the second press adds no second load, and LoadLevel 2 follows between 0.05 and 0.2 s.
		Run("press 250 260", "release", "wait 0.3");
		Assert.Equal(0, Cuantos("en_loading.png"));
		Run("press 136 260", "release", "press 136 260", "wait 0.05");
		Assert.Equal(1, Cuantos("en_loading.png"));
		Assert.Equal(1, Cuantos("pixel_creditos.png"));
		Assert.False(Printed("LoadLevel 2"));
		Run("wait 0.15");
		Assert.True(Printed("LoadLevel 2"));
		Assert.Equal(new[] { 0, 2 }, InputManager.globalData[..2]);
	}

	[Fact]
	public void BackButtonShowsTheMainMenuWhosePlayButtonOpensTheSelectionAgain()
	{
		Seleccion();
		Run("press 50 50", "release", "wait 0.3");
		// After the back button only the play sprite remains.
		Assert.Equal(new[] { "jugar.png" }, Example.Sprites().Select(s => s.frame));
		Run("press 480 320", "release", "wait 0.3");
		Assert.Equal(1, Cuantos("isla_pradera.png"));
		Assert.Equal(1, Cuantos("1.png"));
		Assert.Equal(4, Cuantos("pagina.png") + Cuantos("pagina_seleccionada.png"));
	}

	[Fact]
	public void BackFromALevelOpensTheSelectionAtItsPage()
	{
		// A 480x320 screen in German sets the iphone3gs flag, a divisor of 2 and the "de" prefix;
		// slots 0 and 1 set to 2 before reloading open the menu straight on the snow island page.
		Start("menu", "--screen", "480x320", "--lang", "German");
		InputManager.globalData[0] = 2;
		InputManager.globalData[1] = 2;
		Scenes.Load("menu", 0);
		Run("wait 0.3");
		Assert.Equal(0, Cuantos("jugar.png"));
		Assert.Equal(1, Cuantos("isla_nevada.png"));
		var principal = C<MenuPrincipal>("menu");
		Assert.True(principal.iphone3gs);
		Assert.Equal(2, principal.dividir);
		Assert.Equal("de", principal.idiomaPrefijo);
	}

	[Fact]
	public void EscapeQuits()
	{
		Seleccion();
		Run("key escape");
		Assert.True(Printed("Quit"));
	}
}

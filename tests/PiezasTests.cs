/*
 * Checks placing pieces in level 1 through the wheel menu. Dragging the inner wheel moves the new
 * piece and the outer wheel turns it, green and red tint the wheels for a free or blocked spot,
 * and the confirm press drops the piece with physics on. Nivel gives a level past its tutorial
 * with sound on, and Colocada builds on it by dropping the new piece at once.
 */
using UnityEngine;
using Xunit;

public class PiezasTests : Escena
{
	/// <summary>
	/// Expected wheel tints, compared exactly with each wheel's material colour.
	/// </summary>
	static readonly Color verde = new Color(0.4f, 0.7f, 0.1f, 1), rojo = new Color(0.85f, 0.2f, 0f, 1);

	static Color Color(string rueda) => O(rueda).renderer.material.color;

	// A level with the wheel menu open on the new piece, at (-5, 0): screen (320, 320).
	void Nivel()
	{
		Start("nivel", "1");
		Run("wait 4");
		InputManager.globalData[2] = 1;
	}

	[Fact]
	public void CreationMovesAndTurnsThePieceAndAPressOffTheWheelDropsIt()
	{
		Nivel();
		// A 32-pixel drag on the inner wheel moves the piece one unit, from x -5 to -4, and the
		// menu follows it at z -1.
		Run("press 320 320", "move 352 320");
		Assert.Equal(verde, Color("ruedaInterna"));
		Run("release");
		Assert.Equal(new Vector3(-4, 0, 0), O("nueva").transform.position);
		Assert.Equal(new Vector3(-4, 0, -1), O("menuPosicionar").transform.position);
		// Dragging the outer wheel a quarter turn around the piece's screen point (352, 320)
		// rotates it 90 degrees.
		Run("press 422 320", "move 352 390");
		Assert.Equal(verde, Color("ruedaExterna"));
		Assert.True(Quaternion.Euler(0, 0, 90) == O("nueva").transform.rotation);
		// Moving the piece to (640, 160) turns the outer wheel red, and the confirm press is
		// refused with no fall sound; moving the piece back lets it through.
		Run("release", "press 352 320", "move 640 160", "release", "wait 0.05");
		Assert.Equal(rojo, Color("ruedaExterna"));
		Run("press 800 550", "release", "wait 0.05");
		Assert.True(O("menuPosicionar").active);
		Assert.False(Printed("audio one shot caida"));
		Run("press 640 160", "move 352 320", "release", "wait 0.05", "press 800 550", "release");
		Assert.False(O("menuPosicionar").active);
		Assert.True(Printed("audio one shot caida"));
		var juego = C<CrearPiezas_Iphone>("_Juego");
		// The placed piece joins objetosCreados at index 1, becomes a solid non-kinematic body and
		// falls below y -4 within a second.
		Assert.Equal(2, juego.objetosCreados.length);
		Assert.Equal(O("nueva"), juego.objetosCreados[1]);
		Assert.False(O("nueva").rigidbody.isKinematic);
		Assert.False(O("nueva").GetComponent<Collider>().isTrigger);
		Run("wait 1");
		Assert.True(O("nueva").transform.position.y < -4);
	}

	// The new piece dropped where it is, the menu closed.
	void Colocada()
	{
		Nivel();
		Run("press 320 320", "release", "press 800 550", "release", "wait 0.1");
		Assert.False(O("menuPosicionar").active);
	}

	[Fact]
	public void ModifyingAPlacedPieceFreezesTheCameraAndRestoresPhysicsOnConfirm()
	{
		Colocada();
		var camara = Camera.main.GetComponent<CamaraControl>();
		// Pressing the placed piece at (480, 64) reopens the menu, freezes camera dragging and
		// makes the moved piece kinematic; confirming restores physics and marks it colocada.
		Run("press 480 64", "move 480 64", "move 480 160");
		Assert.True(O("menuPosicionar").active);
		Assert.True(camara.congelarArrastrarCamara);
		Assert.Equal(new Vector3(0, -5, 0), O("pieza").transform.position);
		Assert.True(O("nueva").rigidbody.isKinematic);
		Run("release", "press 800 550", "release");
		Assert.False(O("menuPosicionar").active);
		Assert.False(camara.congelarArrastrarCamara);
		Assert.False(O("pieza").rigidbody.isKinematic || O("nueva").rigidbody.isKinematic);
		Assert.False(O("pieza").GetComponent<Collider>().isTrigger);
		Assert.True(O("pieza").GetComponent<ObjetosEscenario>().colocada);

		// Once the pieces have settled, reopening without moving sets piezaColisionandoAlPonerla,
		// yet confirm still closes the menu.
		Run("wait 1.5", "press 480 64", "move 480 64", "release", "wait 0.05");
		Assert.True(C<CrearPiezas_Iphone>("_Juego").piezaColisionandoAlPonerla);
		Run("press 800 550", "release");
		Assert.False(O("menuPosicionar").active);
	}

	[Fact]
	public void DesactivarMenuPosicionarCancelsTheMenu()
	{
		Colocada();
		Run("press 480 64");
		Run("move 480 64");
		// Cancelling restores physics and unfreezes the camera, which a drag then moves away from
		// (0, 0, -10); on a new piece, cancelling leaves it kinematic.
		C<MenuPosicionar>("menuPosicionar").DesactivarMenuPosicionar();
		Assert.False(O("menuPosicionar").active);
		Assert.False(Camera.main.GetComponent<CamaraControl>().congelarArrastrarCamara);
		Assert.False(O("pieza").rigidbody.isKinematic || O("nueva").rigidbody.isKinematic);
		Assert.False(C<CrearPiezas_Iphone>("_Juego").congelarMenuPorModificacion);
		Run("release", "press 800 550", "move 700 550", "move 600 550");
		Assert.NotEqual(Vector3.zero, Camera.main.transform.position + new Vector3(0, 0, 10));

		Nivel();
		C<MenuPosicionar>("menuPosicionar").DesactivarMenuPosicionar();
		Assert.False(O("menuPosicionar").active);
		Assert.True(O("nueva").rigidbody.isKinematic);
	}
}

/*
 * When a Player-tagged collider enters this trigger, moves the assigned ball to a fixed point,
 * turns off its constant force and stops it.
 */
using UnityEngine;

[System.Serializable]
public class respawn : MonoBehaviour
{
	public GameObject bola;
	public ParticleRenderer ParticulasBola;

	public void OnTriggerEnter(Collider collision)
	{
		if(collision.gameObject.tag == "Player")
		{
			bola.transform.position = new Vector3(-13.79886f,9.345392f,0);
			bola.constantForce.enabled = false;
			//velocidad = 0
			bola.rigidbody.velocity = new Vector3(0,0,0);
			// Spin is also cleared so the ball restarts still.
			bola.rigidbody.angularVelocity = new Vector3(0,0,0);
		}
	}
}

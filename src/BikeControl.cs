using UnityEngine;

/// <summary>
/// The player's bike: each frame reads its Rigidbody for the speed in km/h and the distance ridden
/// in metres.
/// </summary>
public class BikeControl : MonoBehaviour {

	public float Racespeed;
	public float distanceTravelled;

	void Update () {
		float speed = GetComponent<Rigidbody> ().velocity.magnitude;
		Racespeed = speed * 3.6f;
		distanceTravelled += speed * Time.deltaTime;
	}
}

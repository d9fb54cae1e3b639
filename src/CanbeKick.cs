/*
 * Drops and pushes this object whenever any collider enters its trigger.
 */
using UnityEngine;

public class CanbeKick : MonoBehaviour {

	void OnTriggerEnter(Collider other)
	{
		Rigidbody rb = this.gameObject.GetComponent<Rigidbody>();
		rb.useGravity = true;
		// Forward plus up, two unit vectors at right angles, gives a diagonal push of length about
		// 1.41.
		rb.AddForce( this.transform.forward + this.transform.up );
	}
}

/*
 * City prop that stays still until a moving Rigidbody hits it, then becomes a free physics body
 * thrown along by the impact and, if autodestroy is set, is destroyed after autodestroyTime
 * seconds.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]
public class PhysicalCityProp : MonoBehaviour
{
	public Rigidbody propRigidbody;
	public bool broken=false;
	public bool autodestroy=true;
	public float autodestroyTime=10f;
	public void Autodestroy(){
		Destroy (gameObject);
	}
	[ContextMenu ("GetRigidbody")]
	public void GetRigidbody ()
	{
		propRigidbody = GetComponent<Rigidbody>();
	}

	public void OnCollisionEnter (Collision collision)
	{
		// The broken flag makes the knock-over happen only once per prop.
		if (collision.collider != null && !broken) {
			Rigidbody carRigidbody = collision.collider.GetComponentInParent<Rigidbody>();
			if (carRigidbody != null) {
				// Impact speeds of 0.5 or less leave the prop untouched.
				if (carRigidbody.velocity.magnitude > 0.5f) {
					broken=true;
					if(autodestroy){
						Invoke("Autodestroy",autodestroyTime);
					}
					propRigidbody.isKinematic = false;

					propRigidbody.velocity = carRigidbody.velocity;
					propRigidbody.AddForce (carRigidbody.velocity, ForceMode.Impulse);
				}
			}
		}
	}

}

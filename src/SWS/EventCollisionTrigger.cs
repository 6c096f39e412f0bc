/*
 * Fires a UnityEvent when another collider enters this one as a trigger or collides with it, and
 * each source can be switched off by its flag. ApplyForce pushes rigidbodies within five units
 * outward, first stopping any object's navMove and disabling its NavMeshAgent so physics can move
 * it.
 */
using UnityEngine;
using UnityEngine.Events;
using DG.Tweening;


namespace SWS{
	public class EventCollisionTrigger : MonoBehaviour {
		
		public UnityEvent myEvent;	
		public bool onTrigger = true;
		public bool onCollision = true;
		
		void OnTriggerEnter (Collider other) {
			if(!onTrigger) return;
			
			myEvent.Invoke();
		}
		
		void OnCollisionEnter (Collision other) {
			if(!onCollision) return;
			
			myEvent.Invoke();
		}
		
		public void ApplyForce(int power)
		{
			Vector3 explosionPos = transform.position;
			float radius = 5.0F;
			
			Collider[] colliders = Physics.OverlapSphere(explosionPos, radius);
			
			foreach(Collider hit in colliders)
			{
				navMove nav = hit.GetComponent<navMove>();
				if(nav != null)
				{
					nav.Stop();
					hit.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = false;
					hit.isTrigger = false;
				}
				
				Rigidbody rb = hit.GetComponent<Rigidbody>();
				if(rb != null)
					rb.AddExplosionForce(power, explosionPos, radius, 100);
			}
		}
	}
}

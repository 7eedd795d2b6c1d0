// Stand-in for the Unity engine: rigidbodies, colliders, sphere casts and collisions, with only
// the members that src/ and the example call.
using Num= System.Numerics;

namespace UnityEngine {
	public enum ForceMode { Acceleration }

	public class Rigidbody : Component {
		public Vector3 velocity, angularVelocity;
		public bool isKinematic;

		public void AddForce (Vector3 force, ForceMode mode) { velocity+= force * Time.fixedDeltaTime; }
	}

	public class Collider : Component {
		public bool enabled= true;
	}

	public class MeshCollider : Collider {}

	public class BoxCollider : Collider {
		public Vector3 center, size= new Vector3(1, 1, 1);
	}

	public struct Ray {
		public Vector3 origin, direction;

		public Ray (Vector3 origin, Vector3 direction) { this.origin= origin; this.direction= direction.normalized; }
	}

	public struct RaycastHit {
		public Vector3 point;
	}

	public class Collision {
		public readonly GameObject gameObject;

		public Collision (GameObject other) { gameObject= other; }

		public Transform transform { get { return gameObject.transform; } }
	}

	public static class Physics {
		public static bool SphereCast (Ray ray, float radius, out RaycastHit hitInfo) {
			return SphereCast(ray, radius, out hitInfo, float.PositiveInfinity);
		}

		// The nearest enabled box that the ray passes within radius of; the point lies on its surface.
		public static bool SphereCast (Ray ray, float radius, out RaycastHit hitInfo, float maxDistance) {
			hitInfo= new RaycastHit();
			float nearest= maxDistance;
			bool found= false;
			foreach(BoxCollider box in Object.FindObjectsOfType<BoxCollider>()){
				if(!box.enabled){
					continue;
				}
				Num.Vector3 min= (box.transform.position + box.center - box.size * 0.5f).num, max= min + box.size.num;
				Num.Vector3 t1= (min - new Num.Vector3(radius) - ray.origin.num) / ray.direction.num;
				Num.Vector3 t2= (max + new Num.Vector3(radius) - ray.origin.num) / ray.direction.num;
				Num.Vector3 enter= Num.Vector3.Min(t1, t2), exit= Num.Vector3.Max(t1, t2);
				float near= System.Math.Max(0f, System.Math.Max(enter.X, System.Math.Max(enter.Y, enter.Z)));
				float far= System.Math.Min(exit.X, System.Math.Min(exit.Y, exit.Z));
				if(near <= far && near <= nearest){
					nearest= near;
					found= true;
					hitInfo.point= new Vector3(Num.Vector3.Clamp((ray.origin + ray.direction * near).num, min, max));
				}
			}
			return found;
		}
	}
}

// Stand-in for Unity's engine (not Unity itself): physics as axis-aligned boxes.
using System;

namespace UnityEngine {
	public class Collider : Component {
		public bool isTrigger;
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);

		internal Vector3 min { get { return transform.position + center - size * 0.5f; } }
		internal Vector3 max { get { return transform.position + center + size * 0.5f; } }

		// Whether this box, moved by offset, overlaps the other one.
		internal bool Overlaps (Collider other, Vector3 offset) {
			for(int i = 0; i < 3; i++){
				if(min[i] + offset[i] >= other.max[i] || max[i] + offset[i] <= other.min[i]) return false;
			}
			return true;
		}
	}

	public class BoxCollider : Collider {
	}

	public class CharacterController : Collider {
		public bool isGrounded;

		public CharacterController () {
			size = new Vector3(1, 2, 1);
		}

		// Stays put where the move would overlap a solid box, and tells its object what it hit.
		public void Move (Vector3 motion) {
			foreach(Collider c in Engine.Active<Collider>()){
				if(c != this && !c.isTrigger && Overlaps(c, motion)){
					isGrounded = motion.y < 0;
					Engine.Send(gameObject, "OnControllerColliderHit", new ControllerColliderHit { gameObject = c.gameObject });
					return;
				}
			}
			transform.position = transform.position + motion;
			isGrounded = false;
		}
	}

	public class ControllerColliderHit {
		public GameObject gameObject;
	}

	public struct RaycastHit {
		public float distance;
		public Collider collider;
	}

	public static class Physics {
		// The nearest box the ray meets, leaving out a box it starts inside.
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hit) {
			hit = new RaycastHit();
			direction = direction.normalized;
			foreach(Collider c in Engine.Active<Collider>()){
				double near = 0, far = double.MaxValue;
				bool inside = true;
				for(int i = 0; i < 3; i++){
					double o = origin[i], d = direction[i], lo = c.min[i], hi = c.max[i];
					inside &= o > lo && o < hi;
					if(d == 0){
						if(o < lo || o > hi) far = -1;
						continue;
					}
					near = Math.Max(near, Math.Min((lo - o) / d, (hi - o) / d));
					far = Math.Min(far, Math.Max((lo - o) / d, (hi - o) / d));
				}
				if(!inside && near <= far && (hit.collider == null || near < hit.distance)){
					hit.distance = (float)near;
					hit.collider = c;
				}
			}
			return hit.collider != null;
		}
	}
}

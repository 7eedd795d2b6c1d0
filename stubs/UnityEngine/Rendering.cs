// Stand-in for the Unity engine: cameras, renderers, materials, textures and the legacy particle
// emitters, with only the members that src/ and the example call. Nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Camera : Behaviour {
		public float fieldOfView= 60f;
		public float aspect= 16f / 9f;

		public static Camera main {
			get { return Object.FindObjectsOfType<Camera>().FirstOrDefault(camera => camera.enabled && camera.gameObject.tag == "MainCamera"); }
		}

		// Perspective: x and y run from 0 to 1 across the view, z is the depth in front of the camera.
		public Vector3 WorldToViewportPoint (Vector3 position) {
			Vector3 local= Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float halfHeight= local.z * MathF.Tan(fieldOfView * MathF.PI / 360f);
			return new Vector3(0.5f + local.x / (2f * halfHeight * aspect), 0.5f + local.y / (2f * halfHeight), local.z);
		}
	}

	public class MeshRenderer : Component {
		public bool enabled= true;
		public Material[] materials= { new Material() };

		public Material material { get { return materials[0]; } }
	}

	public class Material : Object {
		private readonly Dictionary<string, Texture> textures= new Dictionary<string, Texture>();
		public Color color;

		public void SetTexture (string propertyName, Texture texture) { textures[propertyName]= texture; }

		public Texture GetTexture (string propertyName) { return textures.GetValueOrDefault(propertyName); }
	}

	public class Texture : Object {}

	public class Cubemap : Texture {}

	public class ParticleEmitter : Component {
		public bool emit;
	}

	public class EllipsoidParticleEmitter : ParticleEmitter {}
}

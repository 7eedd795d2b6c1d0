// Stand-in for the cross-platform input of Unity's standard assets: named virtual axes that the
// touch controls set and the car controllers read.
using System.Collections.Generic;

namespace UnityStandardAssets.CrossPlatformInput {
	public static class CrossPlatformInputManager {
		private static readonly Dictionary<string, float> axes= new Dictionary<string, float>();

		public static void SetAxis (string name, float value) { axes[name]= value; }

		public static float GetAxisRaw (string name) { return axes.GetValueOrDefault(name); }
	}
}

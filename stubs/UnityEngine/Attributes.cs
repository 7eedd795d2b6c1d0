// Stand-in for the Unity engine: the inspector and component attributes that src/ uses.
using System;

namespace UnityEngine {
	public class SerializeField : Attribute {}

	public class HideInInspector : Attribute {}

	public class TooltipAttribute : Attribute { public TooltipAttribute (string tooltip) {} }

	public class RangeAttribute : Attribute { public RangeAttribute (float min, float max) {} }

	public class HeaderAttribute : Attribute { public HeaderAttribute (string header) {} }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple= true, Inherited= true)]
	public class RequireComponent : Attribute {
		public readonly Type type;

		public RequireComponent (Type requiredComponent) { type= requiredComponent; }
	}
}

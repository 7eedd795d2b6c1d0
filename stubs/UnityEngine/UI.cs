// Stand-in for the Unity engine's UI: the slider that the nitro UI fills.
namespace UnityEngine.UI {
	public class Slider : MonoBehaviour {
		private float sliderValue;
		public bool interactable= true;

		public float value {
			get { return sliderValue; }
			set { sliderValue= Mathf.Clamp01(value); }
		}
	}
}

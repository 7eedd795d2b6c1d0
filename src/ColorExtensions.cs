using UnityEngine;

public static class ColorExtensions {

	/// <summary>
	/// The same colour made matte: halfway to its own grey, alpha kept.
	/// </summary>
	public static Color GetMatte(this Color color){
		float grey= (color.r + color.g + color.b) / 3f;

		return new Color((color.r + grey) / 2f, (color.g + grey) / 2f, (color.b + grey) / 2f, color.a);
	}
}

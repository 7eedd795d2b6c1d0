using UnityEngine;

/// <summary>
/// Editor item that can be snapped onto the surface below or along a cast direction.
/// </summary>
public class ItemBase : MonoBehaviour
{
	private float ColliRadius = 0.2f;
	
	public ItemBase ()
	{
	}
	#region ItemBase methods
	
	public void AlignToTerrain ()
	{
		Vector3 down = new Vector3(0,-1, 0);
		// Zero distances mean an unlimited cast and no fallback placement on a miss.
		CastToCollider (transform.position, down, 0, 0);
	}
	
	public void CastToCollider (Vector3 fromPos, Vector3 forward, float minDistance, float maxDistance)
	{
		RaycastHit hit;
		Ray ray = new Ray(fromPos, forward);
		bool b = false;
		
		if (maxDistance > 0) {
			b = Physics.SphereCast (ray, ColliRadius, out hit, maxDistance);
		} else {
			b = Physics.SphereCast (ray, ColliRadius, out hit);
		}
		
		if (b) {
			transform.position = hit.point;
			// Placed half a unit above the hit point.
			transform.position += Vector3.up.normalized*0.5f;
		} else {
			// On a miss the item moves only when a fallback distance is given.
			if (minDistance > 0) {
				transform.position = fromPos + forward.normalized*minDistance;
				transform.position += Vector3.up.normalized*0.5f;
			}
		}
	}
	#endregion
}

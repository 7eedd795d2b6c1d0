/*
 * Snaps an item onto whatever lies along a ray by sphere-casting from a position, then places the
 * item half a unit above the hit point.
 */
using UnityEngine;

public class ItemBase : MonoBehaviour
{
	private float colliderRadius = 0.2f;
	
	public ItemBase ()
	{
	}
	#region ItemBase methods
	
	public void AlignToTerrain ()
	{
		// Casts straight down with no length limit and no fallback, so on a miss the item stays
		// where it is.
		CastToCollider (transform.position, Vector3.down, 0, 0);
	}
	
	public void CastToCollider (Vector3 fromPos, Vector3 forward, float minDistance, float maxDistance)
	{
		RaycastHit hit;
		Ray ray = new Ray(fromPos, forward);
		bool isHit = false;
		
		// A maxDistance of 0 or less means the cast has no length limit.
		if (maxDistance > 0) {
			isHit = Physics.SphereCast (ray, colliderRadius, out hit, maxDistance);
		} else {
			isHit = Physics.SphereCast (ray, colliderRadius, out hit);
		}
		
		if (isHit) {
			transform.position = hit.point;
			transform.position += Vector3.up*0.5f;
		} else {
			// On a miss, the item goes minDistance along the direction. Example: from (0,10,0)
			// down with minDistance 3 gives (0,7,0), then (0,7.5,0).
			if (minDistance > 0) {
				transform.position = fromPos + forward.normalized*minDistance;
				transform.position += Vector3.up*0.5f;
			}
		}
	}
	#endregion
}

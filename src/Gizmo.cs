/*
 * Marks this object's position in the editor with a wire sphere of the chosen size and color.
 */
using UnityEngine;

public class Gizmo : MonoBehaviour
{
	public float gizmoSize = 0.3f;

	public Color gizmoColor = Color.yellow;

	private void OnDrawGizmos()
	{
		Gizmos.color = gizmoColor;
		Gizmos.DrawWireSphere(transform.position, gizmoSize);
	}
}

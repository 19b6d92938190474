/*
 * When selected in the editor, draws a yellow sphere at screen point (200,200) on the near plane.
 */
using UnityEngine;

public class WorkingDemo : MonoBehaviour {
	
	private void OnDrawGizmosSelected () {
		var cam = GetComponent<Camera>();
		var p = cam.ScreenToWorldPoint(new Vector3(200, 200, cam.nearClipPlane));
		Gizmos.color = Color.yellow;
		Gizmos.DrawSphere(p, 1);
	}
}

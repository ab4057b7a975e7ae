/*
 * Marks this object's position with a red sphere of radius 0.2 in the editor's Scene view.
 */
using UnityEngine;

public class SceneCameraPos : MonoBehaviour
{
   private void OnDrawGizmos()
   {
       Gizmos.color = Color.red;
       Gizmos.DrawSphere(transform.position, 0.2f);
   }
}

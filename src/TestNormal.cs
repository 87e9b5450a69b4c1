using UnityEngine;

public class TestNormal : MonoBehaviour {
	
	
	// Gun object that I want to use as a firepoint reference.
	public Transform gunObj;
		
	
	/// <summary>
	/// While the left mouse button is held, draws the shot and its reflection in the Scene view.
	/// </summary>
	void  Update (){
		
		if ( Input.GetMouseButton( 0 )  ) {
			
			RaycastHit hit = new RaycastHit();
			
			// where we shoot
			Ray ray = Camera.main.ScreenPointToRay( Input.mousePosition );
			if (Physics.Raycast(ray, out hit)) {
				
				// incoming Vector
				Vector3 incomingVec = hit.point - gunObj.position;
				
				//  reflect the incoming vector on a surface
				Vector3 reflectVec = Vector3.Reflect(incomingVec, hit.normal);
				
				// draw a ray between start and end point (default draw to scene view)
				Debug.DrawLine (gunObj.position, hit.point, Color.red);
				
				// The reflection keeps incomingVec's length, so this is that length squared times
				// the cosine between them; a head-on hit prints minus the square.
				float result = Vector3.Dot(incomingVec, reflectVec);
				print(result);
				
				// draw a ray along our reflected ray (default draw to scene view)
				Debug.DrawRay (hit.point, reflectVec, Color.green);
				
			}
		}
	}
}

/*
 * Casts a ray along world +Z from this object and reports what it hits to sendTarget by
 * SendMessage. The hit collider's name is parsed with int.Parse, so a name that is not an integer
 * throws.
 */
using UnityEngine;

/// <summary>
/// Scrool senter objeget.
/// </summary>
public class ScroolSenterObjeGet : MonoBehaviour {
	
	[SerializeField]
	GameObject	sendTarget;
	
	string	backName;
	
	void RayShot(){
		RaycastHit hit;
		
		if (Physics.Raycast(transform.position, Vector3.forward,out hit)){
			// A name different from the last hit is sent as an index; a repeat hit sends the other
			// message instead.
			if(backName != hit.collider.name){
				backName = hit.collider.name;
				sendTarget.SendMessage("CenterVectorGet", int.Parse(hit.collider.name) );
			}else{
				sendTarget.SendMessage("NobiruyoConection");
				Debug.Log("equrcal");
			}
		}else{
			Debug.Log("non hit");
		
		}
	}
	
	void CheckShot(){
		RaycastHit shot;
		
		if(Physics.Raycast(transform.position, Vector3.forward,out shot)){
			Debug.Log("check result "+ shot.collider.transform.position);

			// Unlike RayShot, always sends and does not update backName.
			sendTarget.SendMessage("CenterVectorGet", int.Parse(shot.collider.name) );
		}else{
			Debug.Log("non hit");
		}
	}
}

/*
 * Turns one click or touch into the object under the pointer and passes that object to targetObje
 * through SendMessage. Update stores the pointer position on press, then picks on press or on
 * release depending on touchTiming. A release that moved farther than the scaled drag distance is
 * ignored. GetTouchObje first gives up when any 3D collider lies under an NGUI camera ray. It then
 * raycasts in 3D through each enabled camera, or in 2D at the pointer's world position.
 */
using UnityEngine;

public class TouchObjectGetter : MonoBehaviour {
	
	[SerializeField]
	GameObject targetObje;
	[SerializeField]
	string targetFunctionName;
	[SerializeField]
	string touchTargetTag;
	[SerializeField]
	bool physic2D;
	[SerializeField]
	TouchTiming touchTiming;
	[SerializeField]
	float Cancel_DragMove_Distance;
	[SerializeField]
	bool Cancel_NGUI;
	[SerializeField]
	Camera[] EnableCameras;
	[SerializeField]
	Camera[] NGUICameras;
	
	
	private Vector3 screenPoint;
	private Vector3 DownTimingMousePosi;
	/// <summary>
	/// These are the reference size for screenSizeCorrection: at 410x729 the factor is 1, and at
	/// 820x1458 it is 2278/1139 = 2.
	/// </summary>
	int defaultScreenWidth = 410;
	int defaultScreenHeight = 729;
	private float screenSizeCorrection;
	

	
	// Use this for initialization
	void Start () {
		if (targetFunctionName.Length == 0) {
			targetFunctionName = "TouchObject";
		}
		screenSizeCorrection = (float)(Screen.width + Screen.height) / (float)(defaultScreenWidth + defaultScreenHeight);
	}
	
	// Update is called once per frame
	void Update () {
		// In the editor the mouse alone drives this, but on a device only frames with exactly one
		// touch are handled.
		if (Application.isEditor || (Input.touchCount == 1)) {
			
			if (Input.GetMouseButtonUp (0)) {
				// A negative Cancel_DragMove_Distance turns off the drag cancel, so every release
				// can pick.
				if(Cancel_DragMove_Distance >= 0){
					float f = Vector3.Distance (Input.mousePosition, DownTimingMousePosi);
					
					
					if (f > Cancel_DragMove_Distance * screenSizeCorrection) {
						return;
					}
				}
				
				
				if (touchTiming == TouchTiming.up) {
					GetTouchObje ();
				}
			}  else if(Input.GetMouseButtonDown (0)) { 
				
				
				DownTimingMousePosi = Input.mousePosition;
				
				
				if (touchTiming == TouchTiming.down) {
					GetTouchObje ();
				}
			}
		}
	}
	
	void GetTouchObje(){
		
		if (Cancel_NGUI) {		
			int i;
			for (i = 0; i < NGUICameras.Length; i++) {
				Ray NGUIRay = NGUICameras [i].ScreenPointToRay (Input.mousePosition);	
				RaycastHit hit;
				if (Physics.Raycast (NGUIRay, out hit, 100)) {
					return;
				}
			}

		}

		if (!physic2D) {
			if (EnableCameras.Length == 0) {
				Debug.Log ("ennable camera non exit!!");
				return;
			}

			int i;
			for (i = 0; i < EnableCameras.Length; i++) {
				Ray ray = EnableCameras [i].ScreenPointToRay (Input.mousePosition);
			
				RaycastHit hit;
				if (Physics.Raycast (ray, out hit, 100)) {
					if (targetObje) {
						// An empty tag accepts any hit. The first camera whose hit passes the tag
						// check sends the message, and the loop stops there.
						if (touchTargetTag == string.Empty || hit.collider.gameObject.tag == touchTargetTag) {
							targetObje.SendMessage (targetFunctionName, hit.collider.gameObject);
							break;
						}
					}
				}
			}
		} else {

			// The pointer is projected to world space at this object's screen depth. A 0.1-unit
			// downward 2D ray then finds the collider at that point.
			screenPoint = Camera.main.WorldToScreenPoint (transform.position);
			float dx = Input.mousePosition.x;
			float dy = Input.mousePosition.y;
			Vector3 curPosition = Camera.main.ScreenToWorldPoint(new Vector3(dx, dy, screenPoint.z));
			Vector2 touchPos = new Vector2(curPosition.x, curPosition.y);
			RaycastHit2D hit = Physics2D.Raycast(touchPos, -Vector2.up,0.1f);
			if(targetObje && hit.transform){
				targetObje.SendMessage(targetFunctionName,hit.transform.gameObject);
			}

		}
		
	}
}

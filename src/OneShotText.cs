/*
 * Shows a short-lived label. MoveText puts it under parent at a world position, sets its colour
 * and font size, optionally starts a tween, and sets startFlag. Update does nothing until that
 * flag is set. It then drifts the label, fades it over the last 0.1 seconds and destroys the
 * GameObject once DestroyTime passes. MessageText reparents and sets text and backdrop colour
 * without starting the timer.
 */
using UnityEngine;

public class OneShotText : MonoBehaviour {

	[SerializeField]
	UILabel	UIlabel;
	
	[SerializeField]
	UISprite	UIsprite;
	
	[SerializeField]
	Transform	parent;
	
	float	timeCount;
	float	DestroyTime;
	bool	startFlag;

	[SerializeField]
	Color	StartColor;
	[SerializeField]
	bool	colorLerp;
	
	Vector3	transLate;

	/// <summary>
	/// Unpacks seven values in parameter order, because SendMessage passes only one argument.
	/// </summary>
	void MoveText(object[] get){
		MoveText(	(float)get[0],
					(Vector3)get[1],
					(Vector3)get[2],
					(string)get[3],
					(Color)get[4],
					(float)get[5],
					(Vector3)get[6]);
	}
	
	public void MoveText(float destoryTime, Vector3 lerpPoint, Vector3 moveTranslate, string labelText, Color startColor, float localScale, Vector3 startPosi){
		DestroyTime = destoryTime;

		transform.parent = parent;
		transform.localScale = Vector3.one;
		transform.localRotation = Quaternion.identity;
		transform.position = startPosi;
		
		StartColor = startColor;
		UIlabel.color = StartColor;
		
		// Scales the current size, so a 20-point label with localScale 1.5 becomes 30.
		UIlabel.fontSize = (int)System.Math.Round(UIlabel.fontSize * localScale);
		
		transLate = moveTranslate;

		// A zero offset skips the tween; otherwise the target is relative to startPosi and the
		// tween lasts the whole lifetime.
		if(lerpPoint != Vector3.zero){
			Vector3 lerp = transform.position + lerpPoint;
			iTween.MoveTo(gameObject,lerp,destoryTime);
		}

		if(UIlabel){
			UIlabel.text = labelText ;
		}
		
		startFlag = true;
	}
	
	void Update () {
		if(!UIlabel || !startFlag)return;
		
		timeCount += Time.deltaTime;
		
		if(transLate != Vector3.zero){
			transform.Translate( transLate * Time.deltaTime );
		}
		
		if( timeCount > (DestroyTime - 0.1f) ){
			if(colorLerp)UIlabel.color =Color.Lerp(StartColor,Color.clear,timeCount);
			var alpha = colorLerp ? UIlabel.color : StartColor;
			// Alpha is ten times the time left: with DestroyTime 1.0, at 0.95 s it is 0.5.
			alpha.a = (DestroyTime-timeCount) * 10.0f;
			UIlabel.color = alpha;
		}
		
		if(timeCount > DestroyTime){
			Destroy(gameObject);
		}
	}
	
	public void MessageText(string text, Color backColor){
		ParentSet();
		UIlabel.text = text ;
		UIsprite.color = backColor;
	}


	void ParentSet(){
		transform.parent = this.parent;
		transform.localScale = Vector3.one;
	}
}

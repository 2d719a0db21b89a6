/*
 * Animates a word as one sprite per character. Each sprite slides in from the left to its centred
 * place, waits, slides on to the right and is destroyed. When lightMapON is set, a point light
 * drifts and reddens for about as long as the text takes.
 */
using UnityEngine;
using System.Collections;

public class SlideFedeText : MonoBehaviour {
    
    [SerializeField]
    GameObject LabelPrefab;

    [SerializeField]
    Transform parent;

    [SerializeField]
    float slideTime;

    [SerializeField]
    float waitingTime;

    [SerializeField]
    float nextCharaSlideTime;

    [SerializeField]
    float StartEndX;

    string[] bossTexts=new string[] {"text_b","text_o","text_s","text_s"};

    [SerializeField]
    GameObject pointLightPrefab;

    [SerializeField]
    bool lightMapON;

	public void OneAtTimeSliderText(string text,Vector3 senterPosi,Vector3 localScale,float intervalX){
		// StartCoroutine by name takes a single argument, so the four values travel in an object
		// array that OneAtTimeSlider unpacks.
		StartCoroutine ("OneAtTimeSlider",new object[]{text,senterPosi,localScale,intervalX});
		if (lightMapON) {
			// Each pass takes slideTime plus a stagger of nextCharaSlideTime per character; this
			// is doubled for the way in and out, then waitingTime and a 0.4 s margin are added.
			StartCoroutine ("PointLightTimeSlider", ((slideTime + nextCharaSlideTime * text.Length)*2f)+(waitingTime+0.4f));
		}
    }

    // (text,senterPosision)
    // 各文字をオブジェクトに代入しながら進行
   IEnumerator OneAtTimeSlider(object[] info){
   	 	//dataを分解
   		string text=(string)info[0];
		Vector3 senterPosi=(Vector3)info[1];
   	 	Vector3 localScale = (Vector3)info [2];
		float interval = (float)info[3];
		//中心に持ってくるためのひつようがあり
		//それの補助をする変数
		//原点となるセンター
		Vector3 firstPosi=senterPosi;
		// Shifts the first character so the row is centred. Example: 4 characters at interval 10
		// around x 0 start at -20 + 5 = -15, giving -15, -5, 5, 15.
		firstPosi.x-=((text.Length/2f)*interval)-(0.5f*interval);
		//渡されたtextを一文しに分解してそれぞれ配置we決める
		char[] oneText=new char[text.Length];
		Vector3[] setPosi=new Vector3[text.Length];
		for(int i=0;i<text.Length;i++){
		   	oneText [i] = text [i];
			Vector3 posi = firstPosi;
			posi.x = firstPosi.x + (interval * i);
			setPosi[i]=posi;
		}
		GameObject[] label=new GameObject[text.Length];
        	// Characters spawn from last to first, each one StartEndX left of its place and one
        	// stagger after the previous.
        	for(int i=text.Length-1;i>=0;i--){
        		label[i]=(GameObject)Instantiate(LabelPrefab,Vector3.zero,Quaternion.identity);
			label[i].transform.parent = parent;
			label[i].transform.localScale = localScale;
			label[i].transform.localPosition = setPosi[i]+new Vector3(StartEndX * -1,0,0);
			// Sprite names follow bossTexts' pattern: "text_" and the lowercased character.
			label[i].GetComponent<UISprite> ().spriteName="text_"+char.ToLowerInvariant (oneText [i]);
			// Depth 70 - i draws earlier characters above later ones where they overlap.
			label[i].GetComponent<UISprite> ().depth=70-i;
			iTween.MoveTo(label[i],iTween.Hash("x",setPosi[i].x,"islocal",true,"time",slideTime));
			yield return new WaitForSeconds (nextCharaSlideTime);
        	}
        	//一度に一文字ずつ指定された台詞を表示しながらオブジェクトを配置する
        	yield return new WaitForSeconds (waitingTime);
		// The exit runs in the same order and carries each sprite StartEndX past its place.
		for(int i=text.Length-1;i>=0;i--){
			iTween.MoveTo(label[i],iTween.Hash("x",setPosi[i].x+StartEndX,"islocal",true,"time",slideTime));
			yield return new WaitForSeconds (nextCharaSlideTime);
		}
        	//一文字の演出が終想したら、次の演出へ
        	yield return new WaitForSeconds(slideTime+0.3f);
        	// Runs after the last exit tween plus 0.3 s; the check skips sprites that are already
        	// gone.
        	for(int i=0;i<text.Length;i++){
			if (label [i]) {
				Destroy (label [i]);
			}
		}
    }

	// (msec割合)
	// 一致、LIghtを動かす
	IEnumerator PointLightTimeSlider(float destroyTime){
		GameObject obje=(GameObject)Instantiate(pointLightPrefab,Vector3.zero, Quaternion.identity);
		Light pointLight=obje.GetComponent<Light>();
		pointLight.transform.parent = parent;
		pointLight.transform.localScale = Vector3.one;
		pointLight.transform.localPosition = new Vector3(170,40,-83);
		pointLight.enabled = true;
		var timeCount = 0f;
		float pointLan = pointLight.range;
		// Each frame moves the light 0.01 along its negative x, lowers green and blue by 0.6 per
		// second so it turns red, and widens its range at the same rate.
		while(destroyTime>timeCount){
			pointLight.transform.Translate(Vector3.right*-0.01f);
			var colorTime=(1-(timeCount*0.6f));
			pointLight.color = new Color(1,colorTime,colorTime,1);
			pointLight.range = pointLan + (timeCount * 0.6f);
			timeCount += Time.deltaTime;
			yield return new WaitForEndOfFrame();
		}
		yield return new WaitForSeconds (0.3f);
		if (obje) {
			Destroy (obje);

		}
	}
}

/*
 * Test purchase flow: loads the user status, then starts a diamond1 purchase for that user's id.
 * It appends the id, the product, and a success or failure line to the on-screen text.
 */
using UnityEngine;
using UnityEngine.UI;


public class Test : MonoBehaviour {
	public Text text;


	public void Puchase () {
		Cross.Service.LoadUserStatus((Cross.UserJsonObject user) => {

			text.text+= "\nWWWW";
			text.text += "\nid : " + user.id;
			text.text += "\nBillingProductId : " + BillingProductId.diamond1.ToString();
			Cross.Android.BillingManager.Purchase(user.id, BillingProductId.diamond1
				, (Cross.JsonOperation jo)=>{
				text.text+= "\nSuccess";
			}, (Cross.JsonOperation jo)=>{
				text.text+= "\nFailure";
			});
			return;
		});
	}

}

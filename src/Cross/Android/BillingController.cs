/*
 * Runs a paid purchase in two steps. OnClickExecute loads the user, and then BillingManager buys
 * the product in the store and posts the receipt together with the user id. Each outcome handed to
 * the callbacks goes to Success or to Failure, and then to Finally.
 */
using System;
using UnityEngine;

namespace Cross.Android {
	/// <summary>
	/// 課金ボタン。ユーザーを読み込んでから購入し、結果をSuccessかFailure、最後にFinallyへ送る
	/// </summary>
	public abstract class BillingController : MonoBehaviour {
		public BillingProductId billingProductId;

		/// <summary>
		/// 購入と一緒に送る値
		/// </summary>
		protected int int01;

		public virtual void Success(JsonOperation jo) {
		}

		public virtual void Failure(JsonOperation jo) {
		}

		public virtual void Finally(JsonOperation jo) {
		}

		protected virtual void OnClickExecute() {
			Action<JsonOperation> failure = delegate(JsonOperation jo) {
				Failure(jo);
				Finally(jo);
			};
			Service.LoadUserStatus(Utility.GenerateId, delegate(JsonOperation jo) {
				UserJsonObject user = jo.GetJson<UserJsonObject>();
				BillingManager.Purchase(user.id, billingProductId, int01, delegate(JsonOperation result) {
					Success(result);
					Finally(result);
				}, failure);
			}, failure, null);
		}
	}

	/// <summary>
	/// ストアで購入し、支払われた購入をサーバーに送る
	/// </summary>
	public static class BillingManager {
		public static void Purchase(int userId, BillingProductId productId, Action<JsonOperation> success, Action<JsonOperation> failure) {
			// This overload sends 0 as Int01.
			Purchase(userId, productId, 0, success, failure);
		}

		public static void Purchase(int userId, BillingProductId productId, int int01, Action<JsonOperation> success, Action<JsonOperation> failure) {
			Store.Receipt receipt = Store.PlayStore.Purchase(productId.ToString());
			// An unpaid or cancelled purchase calls failure with null, so Failure and Finally must
			// handle a null JsonOperation.
			if (receipt == null) {
				Debug.Log("購入されなかった : " + productId);
				if (failure != null) failure(null);
				return;
			}
			// The arguments after the callbacks alternate a BillingPost key and its value.
			JsonOperation jo = JsonManager.Create("http://api.clicker.example:8080/ClickerWeb/rest/billing/purchase", success, failure, null,
				BillingPost.UserId, userId,
				BillingPost.GenerateId, Utility.GenerateId,
				BillingPost.CountryCode, Utility.CountryCode,
				BillingPost.OrderId, receipt.OrderId,
				BillingPost.PackageName, receipt.PackageName,
				BillingPost.ProductId, receipt.ProductId,
				BillingPost.PurchaseTime, receipt.PurchaseTime,
				BillingPost.PurchaseToken, receipt.PurchaseToken,
				BillingPost.AppVer, Utility.VersionCode,
				BillingPost.Int01, int01
			);
			jo.Start();
		}
	}
}

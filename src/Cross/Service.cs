/*
 * Wraps server calls as static methods that each build one JsonOperation through
 * JsonManager.Create and then call Start on it before returning it. Each Create call takes the
 * endpoint, the success, failure and finally callbacks, and a flat list of alternating form keys
 * and values. Short overloads fill in the generated id, version code, country code or model from
 * Utility and forward to a full overload. The overloads taking a UserJsonObject callback decode
 * the reply and store it in the static User property before calling back. Where a full overload
 * takes a generated id, an empty one skips the request: failure and then finally get null, and
 * null is returned.
 */
using System;
using System.IO;
using UnityEngine;
using LitJson;
using Cross;

namespace Cross {
  /// <summary>
  /// Every member is static apart from the empty public constructor, so nothing here depends on an
  /// instance.
  /// </summary>
  public class Service {
    /// <summary>
    /// ステージの結果タイプ
    /// </summary>
    public enum StageResultType {
      /// <summary>
      /// AddStageHistoryPlay posts these values as their integers, so None is 0, Success 1, Failure
      /// 2 and Interruption 3; reordering the members changes what the server receives.
      /// </summary>
      None = 0,       //何もなし
      Success,        //クリア
      Failure,        //失敗
      Interruption,   //中断
    }

    public Service() {
    }

    /// <summary>
    /// リファラータイプ登録
    /// </summary>
    public static JsonOperation RegisterReferrerType() {
      // An empty generated id ends the call with null before the file is even checked, so any
      // referrer file stays on disk for a later call.
      string generateId = Utility.GenerateId;
      if (string.IsNullOrEmpty(generateId))
        return null;

      string path = Utility.SaveStorageDirectory + "Referrer.txt";
      Debug.Log("Referrer Read : " + path);
      string referrerType;
      // A missing file returns null, and so does one whose contents are empty; in both cases no
      // request is made and nothing is deleted.
      if (File.Exists(path)) {
        using (StreamReader s = new StreamReader(path)) {
          // ReadToEnd keeps the whole file, line breaks included, as the referrerType value.
          referrerType = s.ReadToEnd();
          s.Close();
        }
      } else {
        return null;
      }

      if (string.IsNullOrEmpty(referrerType))
        return null;

      // The file is deleted only from this callback, not when the method returns, so it stays on
      // disk until the operation invokes it; once it is gone, later calls find no file and return
      // null.
      Action<JsonOperation> @finally = (jsonOperation) => 
      {
        if (File.Exists(path))
          File.Delete(path);
      };

      JsonOperation ret = null;
      // This Create overload takes a single callback and a string array of alternating keys and
      // values; the array starts with a null pair ahead of the referrerType and generateId pairs.
      ret = JsonManager.Create("http://api.clicker.example:8080/ClickerWeb/rest/referrer/registerGenerateId", @finally, new string[] {
        null, null,
        "referrerType", referrerType,
        "generateId", generateId
      });
      ret.Start();
      return ret;
    }

    /// <summary> ユーザー情報 </summary>
    public static UserJsonObject User {
      // Set only by the success wrappers in this class. It becomes null when a wrapper receives a
      // null operation, and it keeps its old value when a call is skipped for an empty generated
      // id, because no wrapper runs then.
      get;
      private set;
    }

    /// <summary>
    /// メイン情報の読み込み
    /// </summary>
    public static JsonOperation LoadMain() {
      // With a null result the request still runs; the wrapper simply has nobody to pass the
      // decoded MainJsonObject to.
      return LoadMain((System.Action<MainJsonObject>)null);
    }

    /// <summary>
    /// メイン情報の読み込み
    /// </summary>
    public static JsonOperation LoadMain(System.Action<MainJsonObject> result) {
      System.Action<JsonOperation> success = delegate(JsonOperation jo) {
        // A null operation yields a null MainJsonObject; unlike the user calls, the decoded main
        // data is not kept in any static property.
        MainJsonObject json = (jo == null) ? null : jo.GetJson<MainJsonObject>();
        if (result != null)
          result(json);
      };

      // Failure and finally are passed as null, so a caller of this overload learns of the reply
      // only through the success path.
      return LoadMain(success, null, null);
    }

    /// <summary>
    /// メイン情報の読み込み
    /// </summary>
    /// <param name="success"></param>
    /// <param name="failure"></param>
    /// <param name="finally"></param>
    /// <returns></returns>
    public static JsonOperation LoadMain(System.Action<JsonOperation> success, System.Action<JsonOperation> failure, System.Action<JsonOperation> @finally) {
      // The null id array is treated like an empty one, so the id key is posted with an empty
      // string.
      return LoadMain(success, failure, @finally, null);
    }

    /// <summary>
    /// メイン情報の読み込み
    /// </summary>
    /// <param name="success"></param>
    /// <param name="failure"></param>
    /// <param name="finally"></param>
    /// <param name="id">取得するID</param>
    /// <returns></returns>
    public static JsonOperation LoadMain(System.Action<JsonOperation> success, System.Action<JsonOperation> failure, System.Action<JsonOperation> @finally, params int[] id) {
      // Joins the ids with underscores, so 3, 7 and 12 give "3_7_12" and a single 5 gives "5". The
      // empty check on idStr works as a first-element test because an int always prints at least
      // one character.
      string idStr = string.Empty;
      if (id != null && id.Length > 0) {
        for (int i = 0, max = id.Length; i < max; i++) {
          if (string.IsNullOrEmpty(idStr)) {
            idStr += id[i];
          } else {
            idStr += "_" + id[i];
          }
        }
      }
      // The id key is posted on every call, with an empty value when no ids were given.
      JsonOperation ret = JsonManager.Create("http://api.clicker.example:8080/ClickerWeb/rest/main/loadMain", success, failure, @finally,
        "id", idStr
      );
      ret.Start();
      return ret;
    }

    /// <summary>
    /// サーバー時間の読み込み
    /// </summary>
    /// <param name="result"></param>
    /// <returns></returns>
    public static JsonOperation LoadServerTime(System.Action<DateTime> result) {
      // Everything is handled in the finally slot, with success and failure left null, so whenever
      // the operation invokes finally, result is called whether or not usable JSON came back.
      System.Action<JsonOperation> @finally = delegate(JsonOperation j) {
        ServerJsonObject json = null;
        if (j != null) {
          json = j.GetJson<ServerJsonObject>();
        }

        // No operation, or no ServerJsonObject from GetJson, yields default(DateTime), which
        // equals DateTime.MinValue; callers can compare against that value to tell a missing
        // server time from a real one.
        if (json == null) {
          if (result != null)
            result(default(DateTime));
        } else if (result != null) {
          result(json.serverTime);
        }
      };
      // Posts one fixed pair, a=a, and no generated id, so this call does not depend on the device
      // having an id.
      JsonOperation ret = JsonManager.Create("http://api.clicker.example:8080/ClickerWeb/rest/main/loadServerTime", null, null, @finally,
        "a", "a"
      );
      ret.Start();
      return ret;
    }

    /// <summary>
    /// ユーザー情報を読み込む
    /// </summary>
    /// <param name="result"></param>
    public static JsonOperation LoadUserStatus(System.Action<UserJsonObject> result) {
      // The decoded user replaces User before result sees it, so result and User refer to the same
      // object.
      System.Action<JsonOperation> success = delegate(JsonOperation jo) {
        User = (jo == null) ? null : jo.GetJson<UserJsonObject>();
        if (result != null) {
          result(User);
        }
      };

      // Passes the generated id from Utility. If it is empty, the full overload returns null
      // without running this wrapper, so result is never invoked and User is unchanged.
      return LoadUserStatus(Utility.GenerateId, success, null, null);
    }

    /// <summary>
    /// ユーザー情報を読み込む
    /// </summary>
    /// <param name="generateId"></param>
    /// <param name="success"></param>
    /// <param name="failure"></param>
    /// <param name="finally"></param>
    /// <returns></returns>
    public static JsonOperation LoadUserStatus(string generateId, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally) {
      JsonOperation ret = null;
      // The guard runs failure and then finally synchronously, each with a null operation, before
      // returning null; no request is created.
      if (string.IsNullOrEmpty(generateId)) {
        if (failure != null) failure(null);
        if (@finally != null) @finally(null);
        return ret;
      }

      ret = JsonManager.Create("http://api.clicker.example:8080/ClickerWeb/rest/user/loadStatus", success, failure, @finally,
        "generateId", generateId
      );
      ret.Start();
      return ret;
    }

    /// <summary>
    /// ユーザー情報を登録する
    /// </summary>
    /// <param name="result"></param>
    /// <returns></returns>
    public static JsonOperation UserRegister(System.Action<UserJsonObject> result) {
      // The registration reply becomes User before result receives it, in the same way as in
      // LoadUserStatus.
      System.Action<JsonOperation> success = delegate(JsonOperation jo) {
        User = (jo == null) ? null : jo.GetJson<UserJsonObject>();
        if (result != null) {
          result(User);
        }
      };

      return UserRegister(success, null, null);
    }

    /// <summary>
    /// ユーザー情報を登録する
    /// </summary>
    /// <param name="success"></param>
    /// <param name="failure"></param>
    /// <param name="finally"></param>
    /// <returns></returns>
    public static JsonOperation UserRegister(Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally) {
      // Registration needs no generated id, so there is no empty-id guard on this path. The user
      // name is posted empty, and the country code, version code and model come from Utility.
      return UserRegister(Utility.CountryCodeSim, string.Empty, Utility.VersionCode, Utility.DeviceModel, success, failure, @finally);
    }

    /// <summary>
    /// ユーザー情報を登録する
    /// </summary>
    /// <param name="countryCode"></param>
    /// <param name="userName"></param>
    /// <param name="appVer"></param>
    /// <param name="model"></param>
    /// <param name="success"></param>
    /// <param name="failure"></param>
    /// <param name="finally"></param>
    /// <returns></returns>
    public static JsonOperation UserRegister(string countryCode, string userName, int appVer, string model, System.Action<JsonOperation> success, System.Action<JsonOperation> failure, System.Action<JsonOperation> @finally) {
      // Posts four pairs: countryCode, userName, appVer as a decimal string, and model; through
      // the short overloads userName is always empty.
      JsonOperation ret = JsonManager.Create("http://api.clicker.example:8080/ClickerWeb/rest/user/register", success, failure, @finally,
        "countryCode", countryCode,
        "userName", userName,
        "appVer", appVer.ToString(),
        "model", model
      );
      ret.Start();
      return ret;
    }

    /// <summary>
    /// ユーザーログイン
    /// </summary>
    /// <param name="result"></param>
    /// <returns></returns>
    public static JsonOperation UserLogin(System.Action<UserJsonObject> result) {
      // Fills in both the generated id and the app version code; every UserLogin overload ends in
      // the five-argument one below.
      return UserLogin(Utility.GenerateId, Utility.VersionCode, result);
    }

    /// <summary>
    /// ユーザーログイン
    /// </summary>
    /// <param name="generateId"></param>
    /// <param name="result"></param>
    /// <returns></returns>
    public static JsonOperation UserLogin(string generateId, System.Action<UserJsonObject> result) {
      return UserLogin(generateId, Utility.VersionCode, result);
    }

    /// <summary>
    /// ユーザーログイン
    /// </summary>
    /// <param name="generateId"></param>
    /// <param name="appVer"></param>
    /// <param name="result"></param>
    /// <returns></returns>
    public static JsonOperation UserLogin(string generateId, int appVer, System.Action<UserJsonObject> result) {
      // Failure and finally are passed as null, so a login that never reaches success gives result
      // no call at all; callers that must learn of failures use the five-argument overload with
      // their own callbacks.
      System.Action<JsonOperation> success = delegate(JsonOperation jo) {
        User = (jo == null) ? null : jo.GetJson<UserJsonObject>();
        if (result != null) {
          result(User);
        }
      };

      return UserLogin(generateId, appVer, success, null, null);
    }

    public static JsonOperation UserLogin(System.Action<JsonOperation> success, System.Action<JsonOperation> failure, System.Action<JsonOperation> @finally) {
      return UserLogin(Utility.GenerateId, Utility.VersionCode, success, failure, @finally);
    }

    public static JsonOperation UserLogin(string generateId, int appVer, System.Action<JsonOperation> success, System.Action<JsonOperation> failure, System.Action<JsonOperation> @finally) {
      JsonOperation ret = null;
      // Same guard as LoadUserStatus: failure, then finally with null, then a null return, with
      // nothing sent.
      if (string.IsNullOrEmpty(generateId)) {
        if (failure != null) failure(null);
        if (@finally != null) @finally(null);
        return ret;
      }

      // The version is posted as a decimal string alongside the id, so appVer 42 is sent as "42".
      ret = JsonManager.Create("http://api.clicker.example:8080/ClickerWeb/rest/user/login", success, failure, @finally,
        "generateId", generateId,
        "appVer", appVer.ToString()
      );
      ret.Start();
      return ret;
    }

    /// <summary>
    /// ユーザー名の更新
    /// </summary>
    /// <param name="userName"></param>
    /// <param name="result"></param>
    /// <returns></returns>
    public static JsonOperation UpdateUserName(string userName, System.Action<UserJsonObject> result) {
      // User is replaced by the decoded reply, not by the name passed in, so it shows whatever the
      // server returned.
      System.Action<JsonOperation> success = delegate(JsonOperation jo) {
        User = (jo == null) ? null : jo.GetJson<UserJsonObject>();
        if (result != null) {
          result(User);
        }
      };

      return UpdateUserName(userName, success, null, null);
    }

    /// <summary>
    /// ユーザー名の更新
    /// </summary>
    /// <param name="userName"></param>
    /// <param name="success"></param>
    /// <param name="failure"></param>
    /// <param name="finally"></param>
    /// <returns></returns>
    public static JsonOperation UpdateUserName(string userName, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally) {
      // Utility.GenerateId is read on each call rather than cached here.
      return UpdateUserName(Utility.GenerateId, userName, success, failure, @finally);
    }

    /// <summary>
    /// ユーザー名の更新
    /// </summary>
    /// <param name="generateId"></param>
    /// <param name="userName"></param>
    /// <param name="success"></param>
    /// <param name="failure"></param>
    /// <param name="finally"></param>
    /// <returns></returns>
    public static JsonOperation UpdateUserName(string generateId, string userName, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally) {
      JsonOperation ret = null;
      if (string.IsNullOrEmpty(generateId)) {
        if (failure != null) failure(null);
        if (@finally != null) @finally(null);
        return ret;
      }

      // Only the generated id is checked; the new name is posted as given.
      ret = JsonManager.Create("http://api.clicker.example:8080/ClickerWeb/rest/user/updateUserName", success, failure, @finally,
        "generateId", generateId,
        "userName", userName
      );
      ret.Start();
      return ret;
    }

    /// <summary>
    /// 国コードの更新
    /// </summary>
    /// <param name="countryCode"></param>
    /// <param name="result"></param>
    /// <returns></returns>
    public static JsonOperation UpdateCountryCode(string countryCode, System.Action<UserJsonObject> result) {
      // As with the name update, User takes the decoded reply rather than the requested code.
      System.Action<JsonOperation> success = delegate(JsonOperation jo) {
        User = (jo == null) ? null : jo.GetJson<UserJsonObject>();
        if (result != null) {
          result(User);
        }
      };

      return UpdateCountryCode(countryCode, success, null, null);
    }

    /// <summary>
    /// 国コードの更新
    /// </summary>
    /// <param name="countryCode"></param>
    /// <param name="success"></param>
    /// <param name="failure"></param>
    /// <param name="finally"></param>
    /// <returns></returns>
    public static JsonOperation UpdateCountryCode(string countryCode, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally) {
      return UpdateCountryCode(Utility.GenerateId, countryCode, success, failure, @finally);
    }

    /// <summary>
    /// 国コードの更新
    /// </summary>
    /// <param name="generateId"></param>
    /// <param name="countryCode"></param>
    /// <param name="success"></param>
    /// <param name="failure"></param>
    /// <param name="finally"></param>
    /// <returns></returns>
    public static JsonOperation UpdateCountryCode(string generateId, string countryCode, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally) {
      JsonOperation ret = null;
      if (string.IsNullOrEmpty(generateId)) {
        if (failure != null) failure(null);
        if (@finally != null) @finally(null);
        return ret;
      }
      // Only the generated id is checked before the country code is posted.
      ret = JsonManager.Create("http://api.clicker.example:8080/ClickerWeb/rest/user/updateCountryCode", success, failure, @finally,
        "generateId", generateId,
        "countryCode", countryCode
      );
      ret.Start();
      return ret;
    }

    /// <summary>
    /// 履歴追記
    /// </summary>
    /// <param name="type"></param>
    /// <param name="string01"></param>
    /// <param name="string02"></param>
    /// <param name="string03"></param>
    /// <param name="int01"></param>
    /// <param name="int02"></param>
    /// <param name="int03"></param>
    /// <param name="int04"></param>
    /// <param name="int05"></param>
    /// <param name="int06"></param>
    /// <param name="int07"></param>
    /// <param name="int08"></param>
    /// <param name="int09"></param>
    /// <param name="int10"></param>
    /// <param name="int11"></param>
    /// <param name="int12"></param>
    /// <param name="int13"></param>
    /// <param name="int14"></param>
    /// <param name="int15"></param>
    /// <param name="int16"></param>
    /// <param name="int17"></param>
    /// <param name="int18"></param>
    /// <param name="int19"></param>
    /// <param name="int20"></param>
    /// <param name="int21"></param>
    /// <param name="int22"></param>
    /// <param name="int23"></param>
    /// <param name="int24"></param>
    /// <param name="int25"></param>
    /// <param name="int26"></param>
    /// <param name="int27"></param>
    /// <param name="int28"></param>
    /// <param name="int29"></param>
    /// <param name="int30"></param>
    /// <returns></returns>
    public static JsonOperation InsertCommonHistory(
      int? type,
      string string01,
      string string02,
      string string03,
      int? int01,
      int? int02,
      int? int03,
      int? int04,
      int? int05,
      int? int06,
      int? int07,
      int? int08,
      int? int09,
      int? int10,
      int? int11,
      int? int12,
      int? int13,
      int? int14,
      int? int15,
      int? int16,
      int? int17,
      int? int18,
      int? int19,
      int? int20,
      int? int21,
      int? int22,
      int? int23,
      int? int24,
      int? int25,
      int? int26,
      int? int27,
      int? int28,
      int? int29,
      int? int30,
      Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally) {
      // Unlike AddStageHistoryPlay, type and the nullable ints go to Create as they are rather
      // than as strings, so how a missing value is posted is left to JsonManager. No generated id
      // is sent here and there is no guard.
      JsonOperation ret = JsonManager.Create("http://api.clicker.example:8080/ClickerWeb/rest/history/insertCommonHistory", success, failure, @finally,
        "type", type,
        "string01", string01,
        "string02", string02,
        "string03", string03,
        "int01", int01,
        "int02", int02,
        "int03", int03,
        "int04", int04,
        "int05", int05,
        "int06", int06,
        "int07", int07,
        "int08", int08,
        "int09", int09,
        "int10", int10,
        "int11", int11,
        "int12", int12,
        "int13", int13,
        "int14", int14,
        "int15", int15,
        "int16", int16,
        "int17", int17,
        "int18", int18,
        "int19", int19,
        "int20", int20,
        "int21", int21,
        "int22", int22,
        "int23", int23,
        "int24", int24,
        "int25", int25,
        "int26", int26,
        "int27", int27,
        "int28", int28,
        "int29", int29,
        "int30", int30
      );
      ret.Start();
      return ret;
    }

    /// <summary>
    /// ステージプレイ回数追記
    /// </summary>
    /// <param name="stageId"></param>
    /// <param name="stageVer"></param>
    /// <param name="playTime"></param>
    /// <param name="resultType"></param>
    /// <param name="int01"></param>
    /// <param name="int02"></param>
    /// <param name="int03"></param>
    /// <param name="int04"></param>
    /// <param name="int05"></param>
    /// <param name="success"></param>
    /// <param name="failure"></param>
    /// <param name="finally"></param>
    /// <returns></returns>
    public static JsonOperation AddStageHistoryPlay(
      int stageId,
      int stageVer,
      int playTime,
      StageResultType resultType,
      int? int01,
      int? int02,
      int? int03,
      int? int04,
      int? int05,
      Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally) {
      // Each int? goes through Nullable ToString, which gives an empty string for a missing value,
      // so a null int01 posts "" while 5 posts "5". resultType is cast to its integer first, so
      // Interruption posts "3".
      JsonOperation ret = JsonManager.Create("http://api.clicker.example:8080/ClickerWeb/rest/history/addStageHistoryPlay", success, failure, @finally,
        "stageId", stageId.ToString(),
        "stageVer", stageVer.ToString(),
        "playTime", playTime.ToString(),
        "resultType", ((int)resultType).ToString(),
        "int01", int01.ToString(),
        "int02", int02.ToString(),
        "int03", int03.ToString(),
        "int04", int04.ToString(),
        "int05", int05.ToString()
      );
      ret.Start();
      return ret;
    }

    /// <summary>
    /// リトライ回数の更新
    /// </summary>
    /// <param name="stageId"></param>
    /// <param name="stageVer"></param>
    /// <param name="success"></param>
    /// <param name="failure"></param>
    /// <param name="finally"></param>
    /// <returns></returns>
    public static JsonOperation UpdateStageHistoryContinue(
      int stageId,
      int stageVer,
      Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally) {
      // Posts only stage id and version as decimal strings, with no generated id and no guard.
      JsonOperation ret = JsonManager.Create("http://api.clicker.example:8080/ClickerWeb/rest/history/updateStageHistoryContinue", success, failure, @finally,
        "stageId", stageId.ToString(),
        "stageVer", stageVer.ToString()
      );
      ret.Start();
      return ret;
    }

    /// <summary>
    /// ユーザーの統計クリア数を更新
    /// </summary>
    /// <param name="success"></param>
    /// <param name="failure"></param>
    /// <param name="finally"></param>
    /// <returns></returns>
    public static JsonOperation UpdateUserDailyHistory(Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally) {
      // Takes the generated id from Utility and relies on the full overload's empty-id guard.
      return UpdateUserDailyHistory(Utility.GenerateId, success, failure, @finally);
    }

    /// <summary>
    /// ユーザーの統計クリア数を更新
    /// </summary>
    /// <param name="generateId"></param>
    /// <param name="success"></param>
    /// <param name="failure"></param>
    /// <param name="finally"></param>
    /// <returns></returns>
    public static JsonOperation UpdateUserDailyHistory(string generateId, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally) {
      JsonOperation ret = null;
      // An empty id runs failure, then finally with null, and returns null without a request.
      if (string.IsNullOrEmpty(generateId)) {
        if (failure != null) failure(null);
        if (@finally != null) @finally(null);
        return ret;
      }
      ret = JsonManager.Create("http://api.clicker.example:8080/ClickerWeb/rest/history/updateUserDailyHistory", success, failure, @finally,
        "generateId", generateId
      );
      ret.Start();
      return ret;
    }

    /// <summary>
    /// 汎用パラメーター1の更新
    /// </summary>
    /// <returns></returns>
    public static JsonOperation UpdateInt01(int value, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally) {
      // Each UpdateIntNN pair is a thin path into UpdateInt(index, ...), which maps the number to
      // an endpoint and a form key.
      return UpdateInt01(Utility.GenerateId, value, success, failure, @finally);
    }

    /// <summary>
    /// 汎用パラメーター1の更新
    /// </summary>
    /// <param name="generateId"></param>
    /// <param name="value"></param>
    /// <returns></returns>
    public static JsonOperation UpdateInt01(string generateId, int value, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally) {
      // Index 1 selects the int01 endpoint and post key in UpdateInt.
      return UpdateInt(1, generateId, value, success, failure, @finally);
    }

    /// <summary>
    /// 汎用パラメーター2の更新
    /// </summary>
    /// <returns></returns>
    public static JsonOperation UpdateInt02(int value, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally) {
      return UpdateInt02(Utility.GenerateId, value, success, failure, @finally);
    }

    /// <summary>
    /// 汎用パラメーター2の更新
    /// </summary>
    /// <param name="generateId"></param>
    /// <param name="value"></param>
    /// <returns></returns>
    public static JsonOperation UpdateInt02(string generateId, int value, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally) {
      // The index passed here must match its case in UpdateInt's switch; 2 maps to int02.
      return UpdateInt(2, generateId, value, success, failure, @finally);
    }

    /// <summary>
    /// 汎用パラメーター3の更新
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    public static JsonOperation UpdateInt03(int value, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally) {
      return UpdateInt03(Utility.GenerateId, value, success, failure, @finally);
    }

    /// <summary>
    /// 汎用パラメーター3の更新
    /// </summary>
    /// <param name="generateId"></param>
    /// <param name="value"></param>
    /// <returns></returns>
    public static JsonOperation UpdateInt03(string generateId, int value, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally) {
      return UpdateInt(3, generateId, value, success, failure, @finally);
    }

    /// <summary>
    /// 汎用パラメーター4の更新
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    public static JsonOperation UpdateInt04(int value, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally) {
      return UpdateInt04(Utility.GenerateId, value, success, failure, @finally);
    }

    /// <summary>
    /// 汎用パラメーター4の更新
    /// </summary>
    /// <param name="generateId"></param>
    /// <param name="value"></param>
    /// <returns></returns>
    public static JsonOperation UpdateInt04(string generateId, int value, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally) {
      // Index 4 posts the value under the int04 key to the matching endpoint.
      return UpdateInt(4, generateId, value, success, failure, @finally);
    }

    /// <summary>
    /// 汎用パラメーター5の更新
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    public static JsonOperation UpdateInt05(int value, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally) {
      return UpdateInt05(Utility.GenerateId, value, success, failure, @finally);
    }

    /// <summary>
    /// 汎用パラメーター5の更新
    /// </summary>
    /// <param name="generateId"></param>
    /// <param name="value"></param>
    /// <returns></returns>
    public static JsonOperation UpdateInt05(string generateId, int value, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally) {
      return UpdateInt(5, generateId, value, success, failure, @finally);
    }

    /// <summary>
    /// 汎用パラメーター6の更新
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    public static JsonOperation UpdateInt06(int value, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally) {
      return UpdateInt06(Utility.GenerateId, value, success, failure, @finally);
    }

    /// <summary>
    /// 汎用パラメーター6の更新
    /// </summary>
    /// <param name="generateId"></param>
    /// <param name="value"></param>
    /// <returns></returns>
    public static JsonOperation UpdateInt06(string generateId, int value, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally) {
      // Index 6 posts the value under the int06 key.
      return UpdateInt(6, generateId, value, success, failure, @finally);
    }

    /// <summary>
    /// 汎用パラメーター7の更新
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    public static JsonOperation UpdateInt07(int value, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally) {
      return UpdateInt07(Utility.GenerateId, value, success, failure, @finally);
    }

    /// <summary>
    /// 汎用パラメーター7の更新
    /// </summary>
    /// <param name="generateId"></param>
    /// <param name="value"></param>
    /// <returns></returns>
    public static JsonOperation UpdateInt07(string generateId, int value, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally) {
      return UpdateInt(7, generateId, value, success, failure, @finally);
    }

    /// <summary>
    /// 汎用パラメーター8の更新
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    public static JsonOperation UpdateInt08(int value, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally) {
      return UpdateInt08(Utility.GenerateId, value, success, failure, @finally);
    }

    /// <summary>
    /// 汎用パラメーター8の更新
    /// </summary>
    /// <param name="generateId"></param>
    /// <param name="value"></param>
    /// <returns></returns>
    public static JsonOperation UpdateInt08(string generateId, int value, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally) {
      // Index 8 posts the value under the int08 key.
      return UpdateInt(8, generateId, value, success, failure, @finally);
    }

    /// <summary>
    /// 汎用パラメーター9の更新
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    public static JsonOperation UpdateInt09(int value, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally) {
      return UpdateInt09(Utility.GenerateId, value, success, failure, @finally);
    }

    /// <summary>
    /// 汎用パラメーター9の更新
    /// </summary>
    /// <param name="generateId"></param>
    /// <param name="value"></param>
    /// <returns></returns>
    public static JsonOperation UpdateInt09(string generateId, int value, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally) {
      return UpdateInt(9, generateId, value, success, failure, @finally);
    }

    /// <summary>
    /// 汎用パラメーター10の更新
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    public static JsonOperation UpdateInt10(int value, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally) {
      return UpdateInt10(Utility.GenerateId, value, success, failure, @finally);
    }

    /// <summary>
    /// 汎用パラメーター10の更新
    /// </summary>
    /// <param name="generateId"></param>
    /// <param name="value"></param>
    /// <returns></returns>
    public static JsonOperation UpdateInt10(string generateId, int value, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally) {
      // Index 10 is the highest case UpdateInt's switch handles.
      return UpdateInt(10, generateId, value, success, failure, @finally);
    }

    /// <summary>
    /// 汎用パラメーターの更新
    /// </summary>
    /// <param name="generateId"></param>
    /// <param name="value"></param>
    /// <returns></returns>
    public static JsonOperation UpdateInt(int index, string generateId, int value, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally) {
      // Indexes 1 to 10 each pick one endpoint and the matching form key, so index 7 posts the
      // value under int07. Any other index returns null without creating a request or calling any
      // callback, unlike the empty-id case.
      switch (index) {
        case 1: return UpdateInt("http://api.clicker.example:8080/ClickerWeb/rest/user/updateInt01", "int01", generateId, value, success, failure, @finally);
        case 2: return UpdateInt("http://api.clicker.example:8080/ClickerWeb/rest/user/updateInt02", "int02", generateId, value, success, failure, @finally);
        case 3: return UpdateInt("http://api.clicker.example:8080/ClickerWeb/rest/user/updateInt03", "int03", generateId, value, success, failure, @finally);
        case 4: return UpdateInt("http://api.clicker.example:8080/ClickerWeb/rest/user/updateInt04", "int04", generateId, value, success, failure, @finally);
        case 5: return UpdateInt("http://api.clicker.example:8080/ClickerWeb/rest/user/updateInt05", "int05", generateId, value, success, failure, @finally);
        case 6: return UpdateInt("http://api.clicker.example:8080/ClickerWeb/rest/user/updateInt06", "int06", generateId, value, success, failure, @finally);
        case 7: return UpdateInt("http://api.clicker.example:8080/ClickerWeb/rest/user/updateInt07", "int07", generateId, value, success, failure, @finally);
        case 8: return UpdateInt("http://api.clicker.example:8080/ClickerWeb/rest/user/updateInt08", "int08", generateId, value, success, failure, @finally);
        case 9: return UpdateInt("http://api.clicker.example:8080/ClickerWeb/rest/user/updateInt09", "int09", generateId, value, success, failure, @finally);
        case 10: return UpdateInt("http://api.clicker.example:8080/ClickerWeb/rest/user/updateInt10", "int10", generateId, value, success, failure, @finally);
      }
      return null;
    }

    /// <summary>
    /// 汎用パラメーターの更新
    /// </summary>
    /// <param name="generateId"></param>
    /// <param name="value"></param>
    /// <returns></returns>
    public static JsonOperation UpdateInt(string url, string post, string generateId, int value, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally) {
      JsonOperation ret = null;
      // This is the single guard shared by all the UpdateIntNN methods, so an empty id reaches
      // failure and finally here.
      if (string.IsNullOrEmpty(generateId)) {
        if (failure != null) failure(null);
        if (@finally != null) @finally(null);
        return ret;
      }
      // post names the form key that carries value: for index 3 and value 42, this sends
      // generateId with the device id and int03 = "42".
      ret = JsonManager.Create(url, success, failure, @finally,
        "generateId", generateId,
        post, value.ToString()
      );
      ret.Start();
      return ret;
    }
  }
}

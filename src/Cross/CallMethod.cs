/*
 * Stores a target GameObject, a method name and a string argument, and invokes that method by name
 * through Unity's SendMessage. Every Call overload ends in Call(object), which returns without
 * sending when the target is null or the method name is empty.
 */
using UnityEngine;

namespace Cross {
  /// <summary>
  /// メソッドを呼び出す時に使うクラス
  /// </summary>
  [System.Serializable]
  public class CallMethod {
    /// <summary>
    /// 呼び出し対象
    /// </summary>
    public GameObject target;
    /// <summary>
    /// 呼び出すメソッド名
    /// </summary>
    public string methodName;
    /// <summary>
    /// 渡す引数の文字列
    /// </summary>
    public string stringParam;

    public CallMethod() {
    }

    public CallMethod(GameObject target, string methodName) {
      Set(target, methodName, string.Empty);
    }

    public CallMethod(GameObject target, string methodName, string stringParam) {
      Set(target, methodName, stringParam);
    }

    /// <summary> 設定 </summary>
    private void Set(GameObject target, string methodName, string stringParam) {
      this.target = target;
      this.methodName = methodName;
      this.stringParam = stringParam;
    }

    /// <summary> メソッドを呼び出す </summary>
    public void Call() {
      Call(stringParam);
    }

    /// <summary> メソッドを呼び出す </summary>
    /// <param name="stringParam">変更用</param>
    public void Call(string stringParam) {
      // The object cast selects Call(object); without it, this call would bind to Call(string)
      // itself and recurse.
      Call((object)stringParam);
    }

    public void Call(object value) {
      if (target == null || string.IsNullOrEmpty(methodName)) {
        return;
      }
      // DontRequireReceiver stops a missing method on the target from being reported as an error.
      target.SendMessage(methodName, value, SendMessageOptions.DontRequireReceiver);
    }
  }
}

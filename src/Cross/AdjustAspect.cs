/*
 * Keeps a camera's viewport at a fixed width:height ratio, 9:16 unless the width and height fields
 * say otherwise, by shrinking camera.rect and centring it. OnEnable and OnValidate both call
 * Reset. Reset takes the Camera on the same GameObject when target is unset and passes it to
 * Adjust. The GameObject overloads look up the Camera component and end in the Camera overload,
 * which does the arithmetic.
 */
using UnityEngine;

namespace Cross {
  [ExecuteInEditMode]
  public class AdjustAspect : MonoBehaviour {
    //デフォルトアス比
    public const float Width = 9.0f;
    public const float Height = 16.0f;
    public Camera target;
    public float width = 9f;
    public float height = 16f;

    Vector2 oldScreenSize;

    void OnEnable() {
      Reset();
    }

    void OnValidate() {
      Reset();
    }

    void Update() {
    }

    public void Reset() {
      if (this.target == null) {
        this.target = this.gameObject.GetComponent<Camera>();
      }
      Adjust(target, width, height);
    }

    /// <summary>
    /// カメラの比率調整(渡されたカメラ、指定比率通りのサイズになる)
    /// </summary>
    /// <param name="camera">カメラ</param>
    /// <param name="width">アセプト比横</param>
    /// <param name="height">アセプト比縦</param>
    public static void Adjust(Camera camera, float width, float height) {
      if (camera == null) {
        Debug.Log("cameraが設定されていません。");
        return;
      }

      // Each ratio is packed as (width, height, short side / long side), so z is 1 for a square
      // and falls toward 0 as the shape gets longer; comparing z values tells which shape is more
      // elongated.
      var target = Vector3.zero;
      if (width > height) {
        target.Set(width, height, height / width);
      }
      else {
        target.Set(width, height, width / height);
      }
      var screen = Vector3.zero;
      if (Screen.width > Screen.height) {
        screen.Set((float)Screen.width, (float)Screen.height, (float)Screen.height / (float)Screen.width);
      }
      else {
        screen.Set((float)Screen.width, (float)Screen.height, (float)Screen.width / (float)Screen.height);
      }
      // When the screen is more elongated than the target, the screen's short side is shrunk. For
      // example, 9:16 on 1080x2400 gives z 0.5625 against 0.45 and a portrait screen, so height =
      // 1080/9*16/2400 = 0.8 and the rect is (0, 0.1, 1, 0.8).
      var adjust = Vector2.zero;
      //横長
      if (target.z > screen.z) {
        //端末横長
        if (screen.x > screen.y) {
          adjust.Set(screen.y / target.y * target.x / screen.x, 1f);
          //端末縦長
        } else {
          adjust.Set(1f, screen.x / target.x * target.y / screen.y);
        }
        //縦長
      } else {
        // Here the screen is at least as square as the target, so the target's long side fills the
        // screen. For example, 9:16 on 1536x2048 gives width = 2048/16*9/1536 = 0.75 and the rect
        // is (0.125, 0, 0.75, 1).
        if (target.x > target.y) {
          adjust.Set(1f, screen.x / target.x * target.y / screen.y);
        } else if (target.x < target.y) {
          adjust.Set(screen.y / target.y * target.x / screen.x, 1f);
        }
      }
      // Offsetting by half the unused fraction centres the viewport.
      camera.rect = new Rect((1.0f - adjust.x) * 0.5f, (1.0f - adjust.y) * 0.5f, adjust.x, adjust.y);
    }

    /// <summary>
    /// カメラの比率調整(渡されたカメラ、横9縦16で調整)
    /// </summary>
    /// <param name="camera">カメラ</param>
    public static void Adjust(Camera camera) {
      if (camera == null) {
        Debug.Log("cameraが設定されていません。");
        return;
      }
      //9:16で調整
      Adjust(camera, Width, Height);
    }

    /// <summary>
    /// カメラの比率調整(渡されたカメラ、横9縦16で調整)
    /// </summary>
    /// <param name="camera">カメラ</param>
    public static void Adjust(GameObject camera) {
      if (camera == null) {
        Debug.Log("cameraが設定されていません。");
        return;
      }

      Camera cameraCmp = camera.GetComponent<Camera>();
      if (cameraCmp == null) {
        Debug.Log("gameObjectにCameraのComponentが付いていません。");
        return;
      }
      
      Adjust(camera, Width, Height);
    }

    /// <summary>
    /// カメラの比率調整(渡されたカメラ、指定比率通りのサイズになる)
    /// </summary>
    /// <param name="camera">カメラ</param>
    /// <param name="width">アセプト比横</param>
    /// <param name="height">アセプト比縦</param>
    public static void Adjust(GameObject camera, float width, float height) {
      if (camera == null) {
        Debug.Log("cameraが設定されていません。");
        return;
      }
      
      Camera cameraCmp = camera.GetComponent<Camera>();
      if (cameraCmp == null) {
        Debug.Log("gameObjectにCameraのComponentが付いていません。");
        return;
      }

      Adjust(cameraCmp, width, height);
    }
  }
}

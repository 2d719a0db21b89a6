using System;

using UnityEngine;

namespace Cross {
  /// <summary>
  /// Runs in edit mode as well, so the camera is fitted in the scene view while values are edited.
  /// </summary>
  [ExecuteInEditMode]
  public class Adjust2dCamera : MonoBehaviour {
    [SerializeField]
    private Camera target;
    [SerializeField]
    private float pixcelsPerUnit = 100f;
    /// <summary>
    /// The design resolution in pixels; its width to height ratio is the aspect the viewport is
    /// fitted to.
    /// </summary>
    [SerializeField]
    private Vector2 origin = new Vector2(450, 800);
    [SerializeField]
    private float orthographicSize;
    [SerializeField]
    private float nearClipPlane = -100;
    [SerializeField]
    private float farClipPlane = 100;
    [SerializeField]
    private bool update;

    /// <summary>
    /// The design size in world units divided by orthographicSize. For example, (450, 800) at 100
    /// pixels per unit with size 4 gives (1.125, 2), which is still 9:16. A zero pixels-per-unit
    /// value falls back to 1, as in Reset; it is zero when orthographicSize is zero.
    /// </summary>
    public Vector2 Aspect {
      get {
        if (this.orthographicSize == 0) {
          return Vector2.zero;
        }
        return this.origin / (this.pixcelsPerUnit != 0 ? this.pixcelsPerUnit : 1f) / this.orthographicSize;
      }
    } 

    void OnEnable() {
      Reset();
    }

    void OnValidate() {
      Reset();
    }

    /// <summary>
    /// When update is set, the camera is refitted every frame, which follows screen size changes.
    /// </summary>
    public void Update() {
      if (update) {
        Reset();
      }
    }

    public void Reset() {
      if (this.target == null) {
        this.target = this.gameObject.GetComponent<Camera>();
      }
      // With no camera found, Adjust's own check logs it and nothing is set.
      if (this.target == null) {
        Adjust(this.target, 0f, 0f);
        return;
      }
      // A zero pixels-per-unit value falls back to 1 so the division cannot fail.
      var orthographicOriginSize = this.origin / (this.pixcelsPerUnit != 0 ? this.pixcelsPerUnit : 1f);
      // Orthographic size is half the visible height; 800 px at 100 px per unit gives 4.
      this.orthographicSize = orthographicOriginSize.y * 0.5f;

      target.orthographic = true;
      target.orthographicSize = this.orthographicSize;
      target.nearClipPlane = nearClipPlane;
      target.farClipPlane = farClipPlane;
      // Reads Aspect after orthographicSize is assigned above, since Aspect divides by it.
      Adjust(target, Aspect.x, Aspect.y);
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
      // Packs (width, height, short side / long side), so z is at most 1 and compares shapes
      // regardless of orientation.
      Func<float, float, Vector3> originAdjust = delegate(float w, float h) {
        Vector3 result = Vector3.zero;
        if (w > h) {
          result.Set(w, h, h / w);
        } else {
          result.Set(w, h, w / h);
        }
        return result;
      };
      var target = originAdjust(width, height);
      var adjust = originAdjust((float)Screen.width, (float)Screen.height);
      var rectValue = Vector2.zero;
      //横長
      if (target.z > adjust.z) {
        //端末横長
        if (adjust.x > adjust.y) {
          // For example, a 16:9 target on a 2400x1080 screen gives a width of 1080/9*16/2400 =
          // 0.8, leaving bars left and right.
          rectValue.Set(adjust.y / target.y * target.x / adjust.x, 1f);
        //端末縦長
        } else {
          // For example, a 9:16 target on a 1080x2400 screen gives a height of 1080/9*16/2400 =
          // 0.8, leaving bars top and bottom.
          rectValue.Set(1f, adjust.x / target.x * target.y / adjust.y);
        }
      //縦長
      } else if (target.x > target.y) {
        rectValue.Set(1f, adjust.x / target.x * target.y / adjust.y);
      } else if (target.x < target.y) {
        rectValue.Set(adjust.y / target.y * target.x / adjust.x, 1f);
      }
      // Centres the viewport, so the leftover space is split evenly: a height of 0.8 starts at y =
      // 0.1.
      camera.rect = new Rect((1.0f - rectValue.x) * 0.5f, (1.0f - rectValue.y) * 0.5f, rectValue.x, rectValue.y);
    }
  }
}

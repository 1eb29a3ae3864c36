/*
 * Fits the camera's viewport rectangle to a game aspect ratio read from GameManager.instance, and
 * fills the uncovered bands with a solid colour. Start caches the Camera and, if blBackCamera is
 * set, creates one shared background camera. It then computes the viewport once. Update recomputes
 * the viewport on frames where the camera's aspect is not 2:3, then resets the aspect. The
 * viewport math lives in UpdateScreenRate, which does nothing until GameManager.instance exists.
 */
using UnityEngine;

/**
 * 画面比率を調整する
 */
[ExecuteInEditMode]
public class AspectCamera : MonoBehaviour {
    private float aspectRate;
    public bool blScalePosition = false;

    public Color32 backgroundColor = Color.black;
    public float camSize = 7.4f;
    public float camPosY = 2.8f;

    private Camera _camera;

    /// <summary>
    /// Static, so the first instance with blBackCamera set creates it, and every later instance
    /// returns early and shares it.
    /// </summary>
    private static Camera _backgroundCamera = null;

    public bool blBackCamera = true; 

    void Start() {        
        // Width over height of 2:3, which Update compares with the camera's aspect every frame.
        aspectRate = 2f / 3;
        this._camera = this.GetComponent<Camera>();

        if (blBackCamera) {
            CreateBackgroundCamera();
        }
        UpdateScreenRate();
    }

    /*
     * 背景色用のカメラ
     */
    private void CreateBackgroundCamera() {
        if (_backgroundCamera != null) {
            return;
        }

        GameObject gameObject = new GameObject("Background Color Camera");
        _backgroundCamera = gameObject.AddComponent<Camera>();
        // Depth -99 makes it render before cameras with higher depth. With cullingMask 0 it draws
        // no objects and only clears to backgroundColor, which shows where the main viewport does
        // not reach.
        _backgroundCamera.depth = -99;
        _backgroundCamera.fieldOfView = 1;
        _backgroundCamera.farClipPlane = 1.1f;
        _backgroundCamera.nearClipPlane = 1.0f;
        _backgroundCamera.cullingMask = 0;
        _backgroundCamera.depthTextureMode = DepthTextureMode.None;
        _backgroundCamera.backgroundColor = backgroundColor;
        _backgroundCamera.renderingPath = RenderingPath.Forward;
        _backgroundCamera.clearFlags = CameraClearFlags.SolidColor;
        _backgroundCamera.useOcclusionCulling = false;
        // HideAndDontSave keeps the object out of the hierarchy and out of saved scenes.
        gameObject.hideFlags = HideFlags.HideAndDontSave;
    }
    /**
     * カメラの大きさを変更する
     */
    private void UpdateScreenRate() {
        if (GameManager.instance == null) {
            return;
        }

        // ゲーム内設定のアスペクト比
        float aspectGame = GameManager.instance.aspect.y / GameManager.instance.aspect.x;
        float aspectGameBig = GameManager.instance.aspectBig.y / GameManager.instance.aspectBig.x;
        // Every ratio here is height over width, so a larger value means a taller screen.
        float aspectCamera = (float)Screen.height / (float)Screen.width;
        float aspectIPAD = GameManager.instance.aspectIPAD.y / GameManager.instance.aspectIPAD.x;

        switch (GameManager.instance.myLayout) {
            case GameManager.MY_SCREEN_LAYOUT.wideCenter:
            default: {
                // Width fraction that keeps the game ratio at full height. A 1536x2048 screen
                // (1.333) against a game ratio of 1.778 gives 0.75, so the viewport spans x 0.125
                // to 0.875.
                float fixScreen = aspectCamera / aspectGame;
                this._camera.rect = new Rect((1 - fixScreen) * 0.5f, 0, fixScreen, 1);
                break;
            }

            case GameManager.MY_SCREEN_LAYOUT.heightCenter: {
                // 高さ基準
                float fixScreen = aspectGame / aspectCamera;
                this._camera.rect = new Rect(0.0f, (1.0f - fixScreen) * 0.5f, 1.0f, fixScreen);
                break;
            }
            case GameManager.MY_SCREEN_LAYOUT.heightBigCenter: {
                    // 高さ基準
                    float fixScreen = aspectGameBig / aspectCamera;
                    this._camera.rect = new Rect(0.0f, (1.0f - fixScreen) * 0.5f, 1.0f, fixScreen);
                break;
            }

            case GameManager.MY_SCREEN_LAYOUT.IPAD: {
                // Same width-based centring as wideCenter, but against the aspectIPAD ratio.
                float fixScreen = aspectCamera / aspectIPAD;
                this._camera.rect = new Rect((1 - fixScreen) * 0.5f, 0, fixScreen, 1);
                break;
            }
        }
    }

    private bool IsChangeAspect() {
        // Exact float equality with 2/3. A true result makes Update skip the recalculation.
        return _camera.aspect == aspectRate;
    }

    void Update() {
        if (IsChangeAspect()) {
            // 画面比率が変わってない場合は何もしない
            return;
        }

        UpdateScreenRate();
        // Returns the camera's aspect to the value Unity computes automatically, which is what the
        // next frame's comparison reads.
        _camera.ResetAspect();
    }
}

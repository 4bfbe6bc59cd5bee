using UnityEngine;

/// <summary>
/// While enabled, the camera draws into the render texture shown on the render plane; disabled,
/// it draws to the screen again.
/// </summary>
public class RenderBufferControl : MonoBehaviour
{
    public Camera cam;
    public RenderTexture renderTexture;

    void OnEnable()
    {
        if (cam) cam.targetTexture = renderTexture;
    }

    void OnDisable()
    {
        if (cam) cam.targetTexture = null;
    }
}

/*
 * FX_at parents the effect half a unit above a LyokoElement and restarts the target animation.
 * endAnim then plays a blip animation lower down, but only when the target is a LyokoGuide that is
 * not falling.
 */
using UnityEngine;

public class TargetFX : LyokoElement
{
    public Animator MainAnim;

    public LyokoElement targetType;

    public void FX_at(LyokoElement e)
    {
        targetType = e;
        this.gameObject.transform.SetParent(e.transform);
        this.gameObject.transform.localPosition = new Vector3(0f, 0.5f, 0f);
        // Layer -1 with time 0 restarts the clip from its first frame even if it is already
        // playing.
        MainAnim.Play("FXtargetAnm", -1, 0f);
    }

    public void endAnim()
    {
        if (targetType != null && targetType.elementType == ElementTypes.LyokoGuide && !targetType.GetComponent<LyokoGuide>().enChute)
        {
            this.gameObject.transform.localPosition = new Vector3(0f, 0.1f, 0f);
            MainAnim.Play("FXblipLife");
        }
    }
}

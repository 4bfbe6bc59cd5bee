/*
 * Colours the object's mesh red, then cycles red, yellow, green each time ClickAndTouchDetective
 * reports it touched, wrapping back to red after green.
 */
using UnityEngine;

public class RayTestMarker : BaseObject
{
    private int _idx;

    private Material _material;

    private Color[] _colours = new Color[]
    {
        Color.red,
        Color.yellow,
        Color.green
    };

    protected override void CustomStart()
    {
        base.CustomStart();
        // Reading Renderer.material gives this renderer its own material instance, so colour
        // changes affect only this object.
        this._material = GetComponent<MeshRenderer>().material;
        this._material.color = this._colours[this._idx];
        Debug.Log(this._gameObject.name);
    }

    protected override void CustomUpdate()
    {
        base.CustomUpdate();
        if (ClickAndTouchDetective.Instance.WasObjectTouched(this._gameObject))
        {
            // Increment, then wrap: from index 2, ++ gives 3, equal to Length, so the index resets
            // to 0.
            if (++this._idx == this._colours.Length)
            {
                this._idx = 0;
            }
            this._material.color = this._colours[this._idx];
        }
    }
}

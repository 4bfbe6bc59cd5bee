/*
 * Draws an on-screen button 75 pixels above the bottom edge that toggles the RenderBufferControl
 * and the render plane group together. The button label names the mode a click will switch to.
 */
using UnityEngine;

public class RenderModeToggle : BaseObject
{
    public RenderBufferControl controller;

    public GameObject renderPlaneGroup;

    private void OnGUI()
    {
        if (GUI.Button(new Rect(25f, Screen.height - 75, 200f, 50f), this.controller.enabled ? "Switch to Normal" : "Switch to RenderTexture"))
        {
            if (this.controller.enabled)
            {
                this.controller.enabled = false;
                this.renderPlaneGroup.SetActive(false);
            }
            else
            {
                this.controller.enabled = true;
                this.renderPlaneGroup.SetActive(true);
            }
        }
    }
}

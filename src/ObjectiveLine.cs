/*
 * Draws a two-point LineRenderer between two LyokoElements, raising an end by 5 on Y when it is a
 * tower. SetTarget fixes both ends. In objective mode the far end is instead taken each physics
 * step from the guide's objectif, and the line stays hidden until one exists. Update moves both
 * points every frame and deactivates the object once an end it needs is gone.
 */
using System.Linq;
using UnityEngine;

public class ObjectiveLine : MonoBehaviour
{
    private LyokoElement From;

    private LyokoElement To;

    public LineRenderer lr;

    public bool ModeObjectif;

    private Vector3 heightBonusFrom = new Vector3(0f, 0f, 0f);

    private Vector3 heightBonusTo = new Vector3(0f, 0f, 0f);

    public void SetNull()
    {
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// from must be non-null, since its elementType is read at once. to is read only outside
    /// objective mode, where it may be left null.
    /// </summary>
    public void SetTarget(LyokoElement from = null, LyokoElement to = null, bool modeObjectif = false)
    {
        From = from;
        To = to;
        ModeObjectif = modeObjectif;
        if (From.elementType == ElementTypes.Tour)
        {
            heightBonusFrom = new Vector3(0f, 5f, 0f);
        }
        else
        {
            heightBonusFrom = new Vector3(0f, 0f, 0f);
        }
        this.gameObject.SetActive(true);
        if (!ModeObjectif)
        {
            if (To.elementType == ElementTypes.Tour)
            {
                heightBonusTo = new Vector3(0f, 5f, 0f);
            }
            else
            {
                heightBonusTo = new Vector3(0f, 0f, 0f);
            }
            lr.enabled = true;
        }
        else
        {
            lr.enabled = false;
        }
    }

    private void FixedUpdate()
    {
        if (From != null && ModeObjectif)
        {
            // In objective mode From is treated as a LyokoGuide. To follows its objectif, and the
            // height offset is recomputed only when that target changes.
            LyokoGuide lyokoGuide = From as LyokoGuide;
            if (lyokoGuide.objectif != To)
            {
                To = lyokoGuide.objectif;
                // When objectif becomes null, To becomes null here too and Update hides the
                // renderer.
                if (lyokoGuide.objectif != null)
                {
                    if (To.elementType == ElementTypes.Tour)
                    {
                        heightBonusTo = new Vector3(0f, 5f, 0f);
                    }
                    else
                    {
                        heightBonusTo = new Vector3(0f, 0f, 0f);
                    }
                    lr.enabled = true;
                }
            }
        }
    }

    private void Update()
    {
        if (From != null)
        {
            if (To != null)
            {
                lr.SetPosition(0, From.transform.position + heightBonusFrom);
                lr.SetPosition(1, To.transform.position + heightBonusTo);
            }
            else if (ModeObjectif)
            {
                // An objective line with no target only disables the renderer and stays active, so
                // FixedUpdate can enable it again when a new objective appears.
                lr.enabled = false;
            }
            else
            {
                // A plain line whose target is gone deactivates itself; SetTarget must be called
                // again to show it.
                this.gameObject.SetActive(false);
            }
        }
        else
        {
            this.gameObject.SetActive(false);
        }
    }
}

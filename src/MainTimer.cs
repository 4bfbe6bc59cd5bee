using UnityEngine;

/// <summary>
/// Timer polled each frame by incrementReach(): while started, it reaches once each time speed
/// frames have passed since the last reach. A speed of 0 or 1 reaches on every frame.
/// </summary>
public class MainTimer
{
    public int speed;
    private bool enMarche = false;
    private int derniereFrame;

    public MainTimer(int newSpeed)
    {
        speed = newSpeed;
    }

    public void setSpeed(int newSpeed) { speed = newSpeed; }

    /// <summary>
    /// Starts (or restarts) the count from the current frame.
    /// </summary>
    public void Start()
    {
        enMarche = true;
        derniereFrame = Time.frameCount;
    }

    public void Stop() { enMarche = false; }

    /// <summary>
    /// Counts again from the current frame, running or not as before.
    /// </summary>
    public void Reset() { derniereFrame = Time.frameCount; }

    public bool IsRunning() { return enMarche; }

    /// <summary>
    /// True once per elapsed period; a late call does not make up for missed periods.
    /// </summary>
    public bool incrementReach()
    {
        if (!enMarche) return false;
        if (Time.frameCount - derniereFrame >= Mathf.Max(speed, 1))
        {
            derniereFrame = Time.frameCount;
            return true;
        }
        return false;
    }
}

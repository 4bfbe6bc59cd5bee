using UnityEngine;

/// <summary>
/// Base of the scene's scripted objects: CustomStart and CustomUpdate run from Unity's Start and
/// Update, and _gameObject is the object the script sits on.
/// </summary>
public class BaseObject : MonoBehaviour
{
    protected GameObject _gameObject;

    void Start()
    {
        _gameObject = gameObject;
        CustomStart();
    }

    void Update()
    {
        CustomUpdate();
    }

    protected virtual void CustomStart()
    {
    }

    protected virtual void CustomUpdate()
    {
    }
}

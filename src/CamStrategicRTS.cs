using UnityEngine;

/// <summary>
/// Caméra de la carte virtuelle : suit FollowTarget quand il y en a un, sinon reste où on l'a posée.
/// </summary>
public class CamStrategicRTS : MonoBehaviour
{
    public Transform FollowTarget;
    public Vector3 decalage = new Vector3(0f, 50f, 0f);

    public void allerA(Vector3 position)
    {
        FollowTarget = null;
        transform.position = position + decalage;
    }

    void Update()
    {
        if (FollowTarget != null)
            transform.position = FollowTarget.position + decalage;
    }
}

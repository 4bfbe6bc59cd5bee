// Stand-in for the A* Pathfinding Project 3.x (Pathfinding.AIPath). Not the real package: no graph, no path
// search; the agent walks straight at its target on the x/z plane.
using UnityEngine;

namespace Pathfinding;

// Each Update while enabled, canMove, with a target and an unlocked RVOController (if any): moves
// straight toward target.position on the x/z plane at speed units per second, stopping on it.
public class AIPath : MonoBehaviour
{
    public Transform target;
    public float speed = 3f;
    public float turningSpeed = 5f;
    public float endReachedDistance = 1f;
    public float repathRate = 0.5f;
    public bool canMove = true;
    public bool canSearch = true;
    bool wasReached;

    // Within endReachedDistance of the target on the x/z plane; false without target.
    public bool TargetReached
    {
        get
        {
            if (target == null) return false;
            Vector3 a = transform.position, b = target.position;
            float dx = a.x - b.x, dz = a.z - b.z;
            return dx * dx + dz * dz <= endReachedDistance * endReachedDistance;
        }
    }
    public void SearchPath() { }
    public Vector3 GetFeetPosition() => transform.position;
    // Called once each time the target becomes reached.
    public virtual void OnTargetReached() { }

    protected virtual void Update()
    {
        var rvo = GetComponent<RVO.RVOController>();
        if (canMove && target != null && (rvo == null || !rvo.locked))
        {
            Vector3 p = transform.position, t = target.position;
            var flat = Vector3.MoveTowards(new Vector3(p.x, 0f, p.z), new Vector3(t.x, 0f, t.z), speed * Time.deltaTime);
            if (flat.x != p.x || flat.z != p.z) transform.position = new Vector3(flat.x, p.y, flat.z);
        }
        bool reached = TargetReached;
        if (reached && !wasReached) OnTargetReached();
        wasReached = reached;
    }
}

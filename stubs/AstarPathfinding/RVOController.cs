// Stand-in for the project's modified A* Pathfinding RVOController (Pathfinding.RVO: gravity, distanceSol).
// Not the real package: no avoidance; the agent falls onto the tops of BoxColliders.
using UnityEngine;

namespace Pathfinding.RVO;

// Each Update: the ground is the highest top face (y + center.y + size.y / 2) of the enabled, non-trigger BoxColliders
// of other active scene objects whose x/z footprint holds the agent and whose top is at or below its y + 0.01.
// While gravity is on (locked or not: locked only stops its own steering), the agent falls 50 units per second,
// down to the ground if there is one.
// distanceSol is then its height above the ground (PositiveInfinity with no ground under it).
public class RVOController : MonoBehaviour
{
    public bool locked;
    public bool gravity;
    public float distanceSol;
    public float maxSpeed = 10f;
    public const float fallSpeed = 50f;

    public void Teleport(Vector3 pos) => transform.position = pos;

    protected virtual void Update()
    {
        var p = transform.position;
        bool found;
        float ground = Ground(p, out found);
        if (gravity)
        {
            float y = p.y - fallSpeed * Time.deltaTime;
            if (found && y < ground) y = ground;
            if (y != p.y) { p.y = y; transform.position = p; }
        }
        distanceSol = found ? p.y - ground : float.PositiveInfinity;
    }

    float Ground(Vector3 p, out bool found)
    {
        found = false;
        float best = float.NegativeInfinity;
        foreach (var go in EngineHost.objects)
        {
            if (go.destroyed || go == gameObject || !go.activeInHierarchy) continue;
            foreach (var box in go.GetComponents<BoxCollider>())
            {
                if (!box.enabled || box.isTrigger) continue;
                Vector3 c = go.transform.position + box.center, s = box.size;
                float top = c.y + s.y / 2f;
                if (top > p.y + 0.01f || top <= best) continue;
                if (Mathf.Abs(p.x - c.x) <= s.x / 2f && Mathf.Abs(p.z - c.z) <= s.z / 2f) { best = top; found = true; }
            }
        }
        return best;
    }
}

using UnityEngine;

/// <summary>
/// Clip du menu des missions (MissionGestion.graph).
/// </summary>
public class clipMENUMISSIONS : MonoBehaviour
{
}

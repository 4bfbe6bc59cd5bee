/*
 * A MonoBehaviour with no members of its own.
 */
using UnityEngine;
using DG.Tweening;


public class Graphterritoire : MonoBehaviour
{


}

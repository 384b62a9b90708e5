using UnityEngine;

/// <summary>
/// isMenEnable stays true until the shark has spawned the boat's crew.
/// </summary>
public class BoatGenMen : MonoBehaviour
{
    public bool isMenEnable = true;
}

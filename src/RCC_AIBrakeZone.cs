using UnityEngine;

/// <summary>
/// Holds only a target speed, default 50, for this zone.
/// </summary>
[AddComponentMenu("BoneCracker Games/Realistic Car Controller/AI/Brake Zone")]
public class RCC_AIBrakeZone : MonoBehaviour {

    /// <summary>
    /// target speed in this zone.
    /// </summary>
    public float targetSpeed = 50f;

}

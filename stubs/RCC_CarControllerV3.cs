// Stand-in for the car-physics asset's controller (see README): a plain script that Player_Health_Controller disables at game over.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
}

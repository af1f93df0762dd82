/*
 * In the editor, draws each listed brake zone as a translucent red box that matches its
 * BoxCollider.
 */
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("BoneCracker Games/Realistic Car Controller/AI/Brake Zones Container")]
public class RCC_AIBrakeZonesContainer : MonoBehaviour {

    /// <summary>
    /// All brake zones in this container;
    /// </summary>
    public List<Transform> brakeZones = new List<Transform>();

    void OnDrawGizmos(){
        
        for (int i = 0; i < brakeZones.Count; i++){
            
            // Uses the zone's local-to-world matrix, so drawing at the origin with the collider
            // size follows the zone's position, rotation and scale. Each listed transform needs a
            // BoxCollider.
            Gizmos.matrix=brakeZones[i].transform.localToWorldMatrix;
            Gizmos.color=new Color(1f,0f,0f,0.25f);
            Vector3 size=brakeZones[i].GetComponent<BoxCollider>().size;
            Gizmos.DrawCube(Vector3.zero,size);

            }

        }

}

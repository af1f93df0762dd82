/*
 * Keeps a static list of left-side zombie slots. The list is rebuilt from objects tagged
 * ZombiePositionLeft each time this component is enabled.
 */
using System.Collections.Generic;
using UnityEngine;

public class ZombiestargetLeft : MonoBehaviour {

    public static List<GameObject> Avalabletargets;

    void OnEnable()
    {
        
        // A new list replaces the old one, dropping any slots added back before this enable.
        Avalabletargets = new List<GameObject>();
        AddAllTargets();

    }

    public void AddAllTargets()
    {
        GameObject[] targets = GameObject.FindGameObjectsWithTag("ZombiePositionLeft");
        foreach (GameObject target in targets)
            Avalabletargets.Add(target);
    }
}

using System.Collections.Generic;
using UnityEngine;

public class ZombiestargetLeft : MonoBehaviour {

    public static List<GameObject> Avalabletargets;

    void OnEnable()
    {
        
        // A fresh list is made on each enable, dropping any slots held before.
        Avalabletargets = new List<GameObject>();
        AddAllEnemies();

    }

    public void AddAllEnemies()
    {
        // Every object tagged ZombiePositionLeft starts out free.
        GameObject[] go = GameObject.FindGameObjectsWithTag("ZombiePositionLeft");
        foreach (GameObject enemy in go)
            Avalabletargets.Add(enemy);
    }
}

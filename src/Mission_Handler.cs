/*
 * Each frame, shows the saved coin total and hides every mission lock whose index is at or below
 * the saved mission progress.
 */
using UnityEngine;
using UnityEngine.UI;

public class Mission_Handler : MonoBehaviour
{
    public GameObject[] Mission_Locks;
    public Text Total_Coins;
    public static int tempcoins;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        tempcoins = PlayerPrefs.GetInt("totalcoins");
        Total_Coins.text = "" + tempcoins;
        
        for (int Lock = 0; Lock < Mission_Locks.Length; Lock++)
        {
            // With a saved mission of 2, locks 0 to 2 are hidden and the rest are shown. If the
            // key is missing it reads as 0, so lock 0 is always unlocked.
            if (Lock <= PlayerPrefs.GetInt("mission"))
                Mission_Locks[Lock].SetActive(false);
            else
                Mission_Locks[Lock].SetActive(true);
        }
    }
}

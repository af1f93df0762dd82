/*
 * Runs a paged help window from button clicks identified by name. Opening the window pauses the
 * game by setting the time scale to zero, and OK hides it and restores normal time. Next and Back
 * move a page counter between 1 and 4 and show only the matching page object.
 */
using UnityEngine;

public class Help : MonoBehaviour
{
    public GameObject helpWindow;
    public GameObject help1, help2, help3, help4, help5;

    /// <summary>
    /// The current help page, from 1 to 4. Opening the window again does not reset it, so the
    /// window reopens on the last page shown.
    /// </summary>
    int helpCount = 1;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void btn_OnClick(string btnName)
    {
        if (btnName == "btnHelp")
        {
            helpWindow.SetActive(true);
            Time.timeScale = 0f;
        }
        else if (btnName == "btnNext")
        {
            // Caps the page at 4. From page 3, Next goes to 4, and further Next presses leave it
            // at 4 with page 4 still shown.
            if (helpCount <= 3)
                helpCount += 1;

            if (helpCount == 2)
            {
                help1.SetActive(false);
                help2.SetActive(true);
                help3.SetActive(false);
                help4.SetActive(false);
            }
            else if (helpCount == 3)
            {
                help1.SetActive(false);
                help2.SetActive(false);
                help3.SetActive(true);
                help4.SetActive(false);
            }
            else if (helpCount == 4)
            {
                help1.SetActive(false);
                help2.SetActive(false);
                help3.SetActive(false);
                help4.SetActive(true);
            }
        }
        else if (btnName == "btnBack")
        {
            // Floors the page at 1. From page 2, Back goes to 1, which is the only branch that
            // shows help1 again.
            if (helpCount >= 2)
                helpCount -= 1;

            if (helpCount == 1)
            {
                help1.SetActive(true);
                help2.SetActive(false);
                help3.SetActive(false);
                help4.SetActive(false);
            }
            else if (helpCount == 2)
            {
                help1.SetActive(false);
                help2.SetActive(true);
                help3.SetActive(false);
                help4.SetActive(false);
            }
            else if (helpCount == 3)
            {
                help1.SetActive(false);
                help2.SetActive(false);
                help3.SetActive(true);
                help4.SetActive(false);
            }
        }
        else if (btnName == "btnOk")
        {
            helpWindow.SetActive(false);
            Time.timeScale = 1f;
        }
    }
}

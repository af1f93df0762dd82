using UnityEngine;
using UnityEngine.SceneManagement;

///<summary>
/// Reloads the active scene when the R key is released.
/// </summary>
public class RCC_ResetScene : MonoBehaviour {

    void Update()
    {

        if (Input.GetKeyUp(KeyCode.R))
        {
            // Reloading by build index restarts the current scene.
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        }
    }

}

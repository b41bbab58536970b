using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads the scene one build index after the current one, so levels must sit in build order.
/// </summary>
public class ContinueLevel : MonoBehaviour
{
    //changes level to next level in the build index
    public void nextLevel()
    {
        int currentLevel = SceneManager.GetActiveScene().buildIndex;
        currentLevel += 1;
        // On the last scene the index goes past the end of the build list and the load fails.
        SceneManager.LoadScene(currentLevel);
        
    }
}

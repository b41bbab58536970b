using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
/// <summary>
/// Lives across scene loads, spawns the player in every loaded scene, and keeps both per-level and
/// total command counts.
/// </summary>
public class GameManager : MonoBehaviour
{
    public GameObject playerPrefab;
    public Transform spawnPoint;
    public Transform playerTarget;
    public GameObject playerInput;
    public GameObject endScreen;
    public GameObject pauseMenu;
    //input counts made one for total input in case of endless mode.
    public int inputCounter = 0;
    public int totalInputCounter = 0;
    //track pause state.
    private bool pause;

    void Awake()
    {
        

        DontDestroyOnLoad(transform.gameObject);

        //destroy if finds more than one gameobject, this specific function makes more sense when read.
        if(!GameObject.FindGameObjectWithTag("GameManager").Equals(gameObject)){
            Destroy(gameObject);
        } else {
            //subscribes function to loadScene event here, as the first scene's event fires before Start.
            SceneManager.sceneLoaded += OnLoadCallback;
        }


    }

    //respawns, finds relevant gameObject and resets values then workd on respawning the player.
    void OnLoadCallback (Scene scene, LoadSceneMode sceneMode){
            spawnPoint = GameObject.FindGameObjectWithTag("Spawn").transform;
            playerTarget = GameObject.FindGameObjectWithTag("Target").transform;
            // Each loaded scene must contain Spawn, Target, playerInput, endScreen and pauseMenu
            // tags, or these lookups throw.
            Instantiate(playerPrefab, spawnPoint.position, Quaternion.Euler(0,0,0));
            playerInput = GameObject.FindGameObjectWithTag("playerInput");
            endScreen = GameObject.FindGameObjectWithTag("endScreen");
            pauseMenu = GameObject.FindGameObjectWithTag("pauseMenu");
            endScreen.SetActive(false);
            // totalInputCounter is not reset here, so it keeps adding up across levels.
            inputCounter = 0;
            pause = false;
        
    }
    //checks esc button.
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            PauseMenu();
        }
    }

    //replaces player as specific point using player collider trigger.
    public void playerDeath(Collider player) {
        // The target is moved first because the new cube takes the "Target" object as its
        // destination in Start.
        playerTarget.position = spawnPoint.position;
        Destroy(player.gameObject);
        Instantiate(playerPrefab, spawnPoint.position, Quaternion.Euler(0,0,0));
    }
    //chekc if player has reache the finish trigger and shut down input and activate enw menu.
    public void levelCompletion() {
        playerInput.gameObject.SetActive(false);
        endScreen.gameObject.SetActive(true);
    }
    //input counter is put here because otherwise it would reset on new level.
    public void AddInputCounter() {
        inputCounter++;
        totalInputCounter++;
        Debug.Log(inputCounter);
    }
    public void RestartLevel()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
    //gets the value of input per level only.
    public int GetInputCount() {
        return inputCounter;
    }
    //pause lgoci checks the panel and swaps opacity on it, not worth having a whole new gameObject just for this.
    public void PauseMenu() {
        if(pause == true) {
            playerInput.gameObject.SetActive(true);
            // The panel is hidden by alpha and interactable only, so it stays active and can still
            // be found by tag.
            pauseMenu.gameObject.GetComponent<CanvasGroup>().interactable = false;
            pauseMenu.gameObject.GetComponent<CanvasGroup>().alpha = 0;
            pause = false;
        } else {
            playerInput.gameObject.SetActive(false);            
            pauseMenu.gameObject.GetComponent<CanvasGroup>().interactable = true;
            pauseMenu.gameObject.GetComponent<CanvasGroup>().alpha = 1;
            pause = true;
        }
        

    }
    //gets value of total input for endless mode.
    public int GetTotalInput() {
        return totalInputCounter;
    }
}

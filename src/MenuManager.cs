using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Switches between the main, play and level panels by turning their GameObjects on and off;
/// opacity is not used.
/// </summary>
public class MenuManager : MonoBehaviour
{
    public CanvasGroup main;
    public Button play;
    public Button record;
    public Button exit;
    public CanvasGroup playmenu;
    public Button levels;
    public Button endless;
    public Button back1;
    public CanvasGroup levelsmenu;
    public Button back2;
    
    
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    //changes primary opacity and interactability but for now just object on and off.
    public void PressPlay() {
        main.gameObject.SetActive(false);
        playmenu.gameObject.SetActive(true);
    }

    public void ReturnToMain() {
        main.gameObject.SetActive(true);
        playmenu.gameObject.SetActive(false);
    }

    public void OpenLevelMenu() {
        playmenu.gameObject.SetActive(false);
        levelsmenu.gameObject.SetActive(true);        
    }
    public void ReturntoPlayMenu() {
        playmenu.gameObject.SetActive(true);
        levelsmenu.gameObject.SetActive(false); 
    }

    public void PressExit() {
        //Only works while live in actual build, build and copy .exe onto desktop and opening from there, could make into clickable play button but not of top priority.
        Debug.Log("Exit");
        // Application.Quit has no effect inside the editor, so this only closes a built player.
        Application.Quit();
    }

    public void ChangeLevel(GameObject levelButton) {
        // The button's GameObject name is used as the scene name, so each level button must be
        // named exactly like its scene in the build list.
        SceneManager.LoadScene(levelButton.gameObject.name);
    }
}

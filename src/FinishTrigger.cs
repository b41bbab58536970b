/*
 * Ends the level when the player enters this trigger and shows the level's input count on the end
 * screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class FinishTrigger : MonoBehaviour
{

    public GameManager gameManager;
    public Text countAmount;

    private void Start() {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    private void Update() {
        
    }

    //if player hits trigger shows gameend and exit button
    private void OnTriggerEnter(Collider other) {
        if(other.tag == "Player") {
            gameManager.levelCompletion();
            // The count covers only this level, because GameManager resets it whenever a scene
            // loads.
            countAmount.text = gameManager.GetInputCount().ToString();
        }
    }
}

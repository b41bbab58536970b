using UnityEngine;

public class playerDeathLineTrigger : MonoBehaviour
{
    public GameManager gameManager;
    // Start is called before the first frame update
    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();   
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter(Collider other) {
        if(other.tag == "Player") {
            // Passes the colliding player to GameManager, which destroys it and spawns a new cube
            // at the spawn point.
            gameManager.playerDeath(other);
        }
    }
}

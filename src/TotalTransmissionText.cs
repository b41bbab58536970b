using UnityEngine;
using UnityEngine.UI;
public class TotalTransmissionText : MonoBehaviour
{

    public Text totalInputCount;
    public GameObject gameManager;
    // Start is called before the first frame update
    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager");
        // Reads the total only once in Start, so the text does not change if the count changes
        // later.
        totalInputCount.text = "" + gameManager.GetComponent<GameManager>().GetTotalInput();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}

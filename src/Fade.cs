using UnityEngine;

public class Fade : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        //if active hint, fades opacity to see, it bores me to type in detail so you will see your self.
        if(gameObject.GetComponent<CanvasGroup>().interactable == true){
            gameObject.GetComponent<CanvasGroup>().alpha += (Time.deltaTime / 2);
        }
    }

    //super normal hint exit button~!
    public void ExitHint() {
        // Alpha is reset to 0 so that reopening the hint fades it in again from nothing.
        gameObject.GetComponent<CanvasGroup>().alpha = 0;
        gameObject.GetComponent<CanvasGroup>().interactable = false;
    }
}

/*
 * Reads typed commands of the form name(value); from a UI input field and turns them into calls on
 * the CubeController of the Player-tagged object or on the GameManager. Update submits on Return,
 * and GetInput passes the text to CheckInput, which routes it to ReadComma if it holds a comma and
 * to ReadNoComma otherwise. Both match the text before the first "(" against a name table and pick
 * a switch case by its index, reading the bracket contents with the Extract helpers. Many outcomes
 * end in CorrectInput or ErrorInput, which start a light flash that Update counts down and then
 * clears.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
 
public class TransmissionLibrary : MonoBehaviour
{
    public Button send;
    public InputField inputTextField;

    public GameObject cube; //control object
    public GameObject gameManager;

    public Material antennae;
    float flashTimer;
    public float flashTimerParent = 0.2f;

    /// <summary>
    /// The position of each name is its case number in ReadNoComma's switch, so reordering this
    /// array changes which action a name triggers.
    /// </summary>
    string[] library = { "forward", "backward", "left", "right", "restart", "color", "jump", "disco" };
    //The keys listed here will work without a comma in the text inputfield
 
 
    string[] libraryComma = {"color"};
  
    void Start()
    {
        cube = GameObject.FindGameObjectWithTag("Player");
        gameManager = GameObject.FindGameObjectWithTag("GameManager");
    }
 
    void Update()
    {
        // Looked up again every frame so the reference follows whichever object currently carries
        // the Player tag.
        cube = GameObject.FindGameObjectWithTag("Player");
        if (Input.GetKey(KeyCode.Tab))
        {
            // ErrorInput and CorrectInput leave the last submitted text in the placeholder, so
            // holding Tab copies it back into the field for editing.
            inputTextField.text = inputTextField.placeholder.GetComponent<Text>().text;
        }
        if (Input.GetKeyDown(KeyCode.Return))
        {
            GetInput();
        }
        // Once the timer has run out, the light and antennae are reset every frame, which ends the
        // feedback flash.
        if (flashTimer > 0)
        {
            flashTimer -= Time.deltaTime;
        }
        else
        {
            cube.gameObject.GetComponentInChildren<Light>().intensity = 0;
            antennae.color = new Color32(38, 38, 38, 255);
        }
    }

    public void GetInput()
    {
        // Must run before the field is cleared, because ErrorInput and CorrectInput copy
        // inputTextField.text into the placeholder.
        CheckInput(inputTextField.text);
        inputTextField.text = string.Empty;
    }

    public void CheckInput(string input)
    {
        if (input.Length > 0)
        {
            // A comma anywhere in the text, even outside the brackets, sends it down the comma
            // path.
            if (input.Contains(","))
            {
                ReadComma(input);
            }
            else
            {
                ReadNoComma(input);
            }
        }
        else
        {
            // An empty submission just restores the prompt, with no flash and no counter change.
            inputTextField.placeholder.GetComponent<Text>().text = "Enter Transmission...";
            inputTextField.placeholder.GetComponent<Text>().color = new Color32(50, 50, 50, 128);
        }
    }


    //Without a comma in the string input against the library
    //This works for one or null parms
    public void ReadNoComma(string input)
    {
        int index = -1;
         
        // Only checks that all three characters are present somewhere, not their order.
        if (input.Contains("(") && input.Contains(")") && input.Contains(";"))
        {
            for (int i = 0; i < library.Length; i++)
            {
                // For "left(2);" the text before "(" is "left", which equals library[2], so index
                // becomes 2. The match is case-sensitive and untrimmed, so "Left(2);" stays at -1.
                if (input.Substring(0, input.IndexOf("(")).Equals(library[i]))
                {
                    index = i;
                }               
            }
        }
        else
        {
            ErrorInput();
            return;
        }
        switch (index)
        {
            // A well-formed text with an unknown name gives no feedback and no counter change.
            case -1:
                break;
            case 0:
                // For "forward(3);" this reads 3 and calls Forward(3). "forward(0);" and
                // "forward(x);" both read as 0 and go to ErrorInput.
                if (ExtractValuesNum(input) > 0)
                {
                    cube.GetComponent<CubeController>().Forward((int) ExtractValuesNum(input));
                    CorrectInput();
                    Debug.Log("Forward");
                }
                else
                {
                    ErrorInput();
                }
                break;
            case 1:
                if (ExtractValuesNum(input) > 0)
                {
                    cube.GetComponent<CubeController>().Backwards((int) ExtractValuesNum(input));
                    CorrectInput();
                    Debug.Log("Backward");

                }
                else
                {
                    ErrorInput();
                }
                break;
            case 2:
                if (ExtractValuesNum(input) > 0)
                {
                    cube.GetComponent<CubeController>().Left((int) ExtractValuesNum(input));
                    CorrectInput();
                    Debug.Log("Left");

                }
                else
                {
                    ErrorInput();
                }
                break;
            case 3:
                if (ExtractValuesNum(input) > 0)
                {
                    cube.GetComponent<CubeController>().Right((int) ExtractValuesNum(input));
                    CorrectInput();
                    Debug.Log("Right");

                }
                else
                {
                    ErrorInput();
                }
                break;
                
            case 4:
                // Restart gives no flash and is not added to the input counter.
                gameManager.GetComponent<GameManager>().RestartLevel();
                Debug.Log("Restart");
                break;
                
            case 5:
                    // SetColor gives the feedback flash, and adds to the counter for a known
                    // colour.
                    cube.GetComponent<CubeController>().SetColor(ExtractValuesString(input));
                    Debug.Log("Color");
                    break;
            case 6:
                    // ExtractValuesString returns the bracket text only when it does not parse to
                    // a nonzero integer. So "jump(2);" yields the sentinel string, matches none of
                    // these and errors.
                    if (ExtractValuesString(input).Equals("forward")
                        || ExtractValuesString(input).Equals("backward")
                        || ExtractValuesString(input).Equals("right")
                        || ExtractValuesString(input).Equals("left"))
                    {
                        cube.GetComponent<CubeController>().Jump(ExtractValuesString(input));
                        CorrectInput();
                        Debug.Log("jump");
                    }
                    else
                    { 
                        ErrorInput();
                    }
                    break;
            case 7:
                    // Only "disco(on);" and "disco(off);" change the flag. The log line below runs
                    // for any argument.
                    if (ExtractValuesString(input).Equals("on"))
                    {
                        cube.GetComponent<CubeController>().disco = true;
                        CorrectInput();
                    }
                    else if (ExtractValuesString(input).Equals("off"))
                    {
                        cube.GetComponent<CubeController>().disco = false;
                        CorrectInput();
                    }
                    else
                    {
                        ErrorInput();
                    }
                    Debug.Log("Disco");
                    break;
                
                
        }
        
    }
    
    public void ReadComma(string input)
    {
        int index = -1;
         
        if (input.Contains("(") && input.Contains(")") && input.Contains(";"))
        {
            for (int i = 0; i < libraryComma.Length; i++)
            {
                if (input.Substring(0, input.IndexOf("(")).Equals(libraryComma[i]))
                {
                    index = i;
                }               
            }
        }
        else
        {
            ErrorInput();
            return;
        }
        Debug.Log(index);
        switch (index)
        {
            case -1:
                break;
            case 0:
                // For "color(255,0,0);" there are two commas, so the values [255, 0, 0] are passed
                // on as floats. Any other comma count falls through with no feedback.
                if (CountCommas(input) == 2)
                {
                    List<float> values = ExtractValuesNumComma(input);
                    cube.GetComponent<CubeController>().SetColorRBG(values[0], values[1], values[2]);
                }
                break;
        }
    }

    /// <summary>
    /// Counts the commas between the brackets, where the values are read from.
    /// </summary>
    public int CountCommas(string input)
    {
        int commCount = 0;
        // Scans from just after the first "(" up to but not including the first ")", so commas
        // outside the brackets are not counted.
        for (int i = input.IndexOf("(") + 1; i < input.IndexOf(")"); i++)
        {
            if (input.Substring(i,1).Equals(","))
            {
                commCount += 1;
            }
        }
        return commCount;
    }
    
    //Error Feedback
    public void ErrorInput()
    {
        // The failed text stays visible in the placeholder, where Tab can recall it.
        inputTextField.placeholder.GetComponent<Text>().text = inputTextField.text;
        inputTextField.placeholder.GetComponent<Text>().color = new Color32(190, 80, 80, 122);
        cube.gameObject.GetComponentInChildren<Light>().intensity = 25;
        cube.gameObject.GetComponentInChildren<Light>().color = new Color32(154, 0, 0, 255);
        antennae.color = new Color32(255, 0, 0, 255);
        // Restarting the timer keeps the flash on for flashTimerParent seconds, 0.2 by default,
        // before Update resets it.
        flashTimer = flashTimerParent;
    }

    //Correct Feedback
    public void CorrectInput()
    {
        inputTextField.placeholder.GetComponent<Text>().text = inputTextField.text;
        inputTextField.placeholder.color = new Color32(65, 125, 65,122);
        // Only commands confirmed through this method add to the GameManager's input counter.
        gameManager.GetComponent<GameManager>().AddInputCounter();
        cube.gameObject.GetComponentInChildren<Light>().intensity = 25;
        cube.gameObject.GetComponentInChildren<Light>().color = new Color32(31, 154, 0, 255);
        antennae.color = new Color32(0, 255, 0, 255);
        flashTimer = flashTimerParent;
    }

    //Just the number in a string
    public float ExtractValuesNum(string input)
    {
        int num;
        
        // The length is the index of ")" minus the index of "(" minus 1. For "left(12);", "(" is
        // at 4 and ")" is at 7, so this is Substring(5, 2), which gives "12".
        string getValues = input.Substring(input.IndexOf("(") + 1, input.IndexOf(")")-input.IndexOf("(")-1);
        // A failed parse leaves num at 0, so non-numeric text and a literal 0 both return 0.
        Int32.TryParse(getValues, out num);
        return num;
    }
    
    //Just the String Inputs
    public string ExtractValuesString(string input)
    {
        // This sentinel is returned when the bracket text is a nonzero integer, so it matches no
        // word argument the callers compare against.
        string getValues = "---wrongInput---";
        if (ExtractValuesNum(input) == 0)
        {
            getValues = input.Substring(input.IndexOf("(") + 1, input.IndexOf(")") - input.IndexOf("(") - 1);
        }
        return getValues;
    }
    
    //Get values CSV
    public List<float> ExtractValuesNumComma(string input)
    {
        int num;
        string getValues = input.Substring(input.IndexOf("(") + 1, input.IndexOf(")") - input.IndexOf("(") - 1);
        // Each piece is parsed as an int. Surrounding spaces are accepted, but "0.5" fails and
        // becomes 0.
        string[] result = getValues.Split(',');
        List<float> values = new List<float>();
        foreach (string v in result)
        {
            Int32.TryParse(v, out num);
            values.Add(num);
        }
        return values;
    }
    
    public string[] ExtractValuesStringComma(string input)
    {
        // Returns the comma-separated pieces as raw strings, without parsing or trimming them.
        string getValues = input.Substring(input.IndexOf("(") + 1, input.IndexOf(")") - input.IndexOf("(") - 1);
        string[] result = getValues.Split(',');
        return result;
    }
}

using UnityEngine;
 
/// <summary>
/// Only keeps a reference to the library object; its callbacks are empty.
/// </summary>
public class Transmitter : MonoBehaviour
{

    public GameObject TLibrary; //game object that carries the function
    
    
// Use this for initialization
void Start()
{
}
 
// Update is called once per frame
void Update()
{
}
}

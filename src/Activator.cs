/*
 * Turns on every object in objs once, when this component starts.
 */
using UnityEngine;

public class Activator : MonoBehaviour
{
    public GameObject[] objs;
    void Start()
    {
        for (int i = 0; i < objs.Length; i++)
        {
            objs[i].SetActive(true);
           
        }
       
    }

    
}

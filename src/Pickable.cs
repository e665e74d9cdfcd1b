/*
 * A component whose Start and Update callbacks do nothing.
 */
using UnityEngine;

public class Pickable : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }
}

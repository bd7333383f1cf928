/*
 * A MonoBehaviour whose Start and Update bodies are empty.
 */
using UnityEngine;

public class MapManager : MonoBehaviour
{

    void Start()
    {

    }

    void Update()
    {

    }
}

using UnityEngine;

public class layer_a : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        // Fixed layer name; the layer must exist in the project sorting layers.
        GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingLayerName = "TEX";
    }

    // Update is called once per frame
    void Update()
    {

    }
}

using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Puts this particle effect on the "bg" sorting layer at order 90 so it draws in a fixed place
/// relative to other sprites.
/// </summary>
public class layer_khoi : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingLayerName = "bg";
        GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = 90;
    }

    // Update is called once per frame
    void Update()
    {

    }
}

/*
 * Draws the particle system on layer maybay at order 90. Three seconds after start, an object
 * named vulcan_impact_example(Clone) destroys its parent and, with it, itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class layer_no_particle : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingLayerName = "maybay";
        GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = 90;
        Invoke("xoa_cha", 3f);
    }

    // Update is called once per frame
    void Update()
    {

    }

    void xoa_cha()
    {
        if (name == "vulcan_impact_example(Clone)")
        {
            Destroy(transform.parent.gameObject);
        }
    }
}

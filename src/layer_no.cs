/*
 * Puts a legacy ParticleRenderer on the sorting layer and order set in the Inspector, and destroys
 * instances named Explosion1(Clone) after 10 seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class layer_no : MonoBehaviour
{
    public string namelayer;
    public int Orderlaer;
    // Use this for initialization
    void Start()
    {
        GetComponent<ParticleRenderer>().sortingLayerName = namelayer;
        GetComponent<ParticleRenderer>().sortingOrder = Orderlaer;
        // Instantiate adds the (Clone) suffix, so only spawned copies remove themselves.
        if (name == "Explosion1(Clone)")
        {
            Invoke("tuhuy", 10f);
        }
        
    }

    // Update is called once per frame
    void Update()
    {

    }

    void tuhuy()
    {
        Destroy(gameObject);
    }
}

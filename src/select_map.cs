/*
 * Compares a tapped object's name with map_1 through map_8, but every branch is empty, so a tap
 * changes nothing, and the static map field is not written here.
 */
using UnityEngine;

public class select_map : MonoBehaviour
{
    public static int map;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    void OnMouseDown()
    {
        if (this.name == "map_1")
        {
        }
        if (this.name == "map_2")
        {
        }
        if (this.name == "map_3")
        {
        }
        if (this.name == "map_4")
        {
        }
        if (this.name == "map_5")
        {
        }
        if (this.name == "map_6")
        {
        }
        if (this.name == "map_7")
        {
        }
        if (this.name == "map_8")
        {
        }
    }
}

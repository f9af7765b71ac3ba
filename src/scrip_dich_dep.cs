/*
 * Subclass of controll_dich whose Start and OnTriggerEnter2D only forward to the base class; none
 * of the shown methods read the public fields.
 */
using UnityEngine;
using System.Collections.Generic;

public class scrip_dich_dep : controll_dich
{
    public GameObject po;
    public int currentPos;
    public int vong_bay;
    int da_bay;
    float rotateVal;
    bool runA;
    public int ma_ID_ADN;
    public List <Vector3> list_pos = new List<Vector3>();

    public List<GameObject> l1 = new List<GameObject>();
    // Use this for initialization
    void Start()
    {
        base.Start();
        
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        base.OnTriggerEnter2D(other);
    }

    
}

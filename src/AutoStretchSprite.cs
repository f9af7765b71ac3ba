/*
 * Scales an object to the screen's aspect ratio, then moves it vertically so its rendered children
 * keep distanceY of space from the bottom or top of the main camera's view. Start picks a 9:16 or
 * 3:4 reference ratio. scaleRate applies the scale and then calls getBound, which measures how far
 * the children reach above and below the pivot and shifts the object. With ExecuteOnUpdate set,
 * this repeats every physics step.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;
using System;

public class AutoStretchSprite : MonoBehaviour {

    public bool KeepAspectRatio;
    public bool ExecuteOnUpdate = true;
    public bool rate_4_3;
    public bool rate_16_9;
    /// <summary>
    /// Reference width and height, left at 9 and 16 when rate_16_9 is set and replaced by 3 and 4
    /// otherwise.
    /// </summary>
    float w1=9;
    float h1=16;
    public bool top;
    /// <summary>
    /// Gap in world units kept between the children's outermost edge and the chosen screen edge.
    /// </summary>
    public float distanceY=80;
    void Start ()
    {
        if (rate_16_9) {rate_4_3 = false; }
        else {rate_4_3 = true; w1 = 3; h1 = 4; }

        scaleRate(w1, h1);
     }
    void FixedUpdate()
    {
        if (ExecuteOnUpdate)
        {
          scaleRate(w1, h1);  
        }
    }
    void scaleRate(float w,float h)
    {
       
        float cameraHeight = Camera.main.orthographicSize;
        float cameraWidth = cameraHeight / Screen.height * Screen.width;
        // Scale is the screen aspect divided by the reference aspect w/h; for example, a 1080x1920
        // screen against 9:16 gives 16*0.5625/9 = 1.
        float renderRatio = h * cameraWidth / (w * cameraHeight);
        transform.localScale = new Vector3(renderRatio, renderRatio, 1f);
        // Bounds and position are measured at the new scale.
        getBound();
    } 
    void getBound() {
        List<float> topDistanceValue = new List<float>();
        List<float> lowDistanceValue = new List<float>();
        foreach (Transform subcomponent in transform)
        {

            if (subcomponent.gameObject.GetComponent<Renderer>()!=null)
            {
                
            float sizeY=0;

                sizeY = subcomponent.gameObject.GetComponent<Renderer>().bounds.size.y;
                Vector3 boundCenter;
                boundCenter = subcomponent.gameObject.GetComponent<Renderer>().bounds.center;
                float distanceFromCenter = 0;
                // Only the vertical offset counts, because both points have x and z set to zero.
                distanceFromCenter = Vector3.Distance(new Vector3(0, transform.position.y, 0), new Vector3(0, boundCenter.y, 0));
                if (subcomponent.transform.position.y <= transform.position.y)
                {
                    if (distanceFromCenter > sizeY / 2)
                    {
                        float edgeDistance = distanceFromCenter + sizeY / 2;
                        lowDistanceValue.Add(edgeDistance);
                    }
                    else
                    {
                        // The bounds straddle the pivot, so the child reaches half+d on its own
                        // side and half-d on the other; height 4 centered 1 below gives 3 below
                        // and 1 above.
                        float edgeDistance = sizeY / 2 + distanceFromCenter;
                        lowDistanceValue.Add(edgeDistance);
                        float distance = sizeY / 2 - distanceFromCenter;
                        topDistanceValue.Add(distance);
                    }                
                }               
                else 
                {
                    if (distanceFromCenter > sizeY / 2)
                    {
                        float edgeDistance = distanceFromCenter + sizeY / 2;
                        topDistanceValue.Add(edgeDistance);
                    }
                    else
                    {
                        float edgeDistance = sizeY / 2 + distanceFromCenter;
                        topDistanceValue.Add(edgeDistance);
                        float distance = sizeY / 2 - distanceFromCenter;
                        lowDistanceValue.Add(distance);
                    }               
                }            

                 
             }
        }
        // Taking Last after sorting gives the largest extent on each side, and a side with no
        // entries stays 0.
        topDistanceValue.Sort();
        lowDistanceValue.Sort();

        float topValue = 0; float lowValue = 0;
      
        if (topDistanceValue.Count > 0)
        {
             topValue = topDistanceValue.Last();
        }
        if (lowDistanceValue.Count > 0)
        {
          lowValue =  lowDistanceValue.Last();
        }
        Vector3 bottomWordPosition= Camera.main.ViewportToWorldPoint(new Vector2(0, 0)); 
        if (top)
        {
            bottomWordPosition = Camera.main.ViewportToWorldPoint(new Vector2(0, 1));

        }
        bottomWordPosition = new Vector3(transform.position.x, bottomWordPosition.y,transform.position.z);
        float cameraDistance = 0;
        // With x and z copied from the object, this is the vertical distance from the pivot to the
        // chosen screen edge.
        cameraDistance = Vector3.Distance(transform.position, bottomWordPosition );
        if (top == false)
        {
            // residue is the current gap below the lowest edge; for example, distance 10, lowValue
            // 4 and distanceY 2 move the object down 4, leaving a gap of 2.
            float residue = cameraDistance - lowValue;
            if (distanceY < residue)
            {
                transform.position = transform.position + new Vector3(0, -(residue - distanceY), 0);
            }
            else {
                transform.position = transform.position + new Vector3(0, distanceY - residue, 0);
            }
        }
        else {
            // Same adjustment against the top edge, and no move happens when the gap already
            // equals distanceY.
            float lessValue = cameraDistance - topValue;
            if (distanceY > lessValue)
            {
                transform.position = transform.position + new Vector3(0, -(distanceY - lessValue), 0);
            }
            else if (distanceY < lessValue)
            {
                transform.position = transform.position + new Vector3(0, lessValue - distanceY , 0);
              
            }
        }
      
      

    }
}

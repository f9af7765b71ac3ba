/*
 * Moves the parent toward the cursor while the primary mouse button is held, unless
 * click_main.check_stop is set. The target is the cursor's world point plus an upward offset, with
 * z forced to 0. The offset of 5 set in Start is replaced on the first active frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class lb_drag : MonoBehaviour
{

	private Vector3 screenPoint;
    private Vector3 offset;

    public Vector3 po;

    public static float dichchuyen_cam;

    public camfollow camF;

    public float dis_1;
    public float dis_2;

    float poi_x;

    public Transform ChildCam;

    public Transform tranformThis;
    private bool moveLeft;

	// Use this for initialization
	void Start ()
	{
		tranformThis = transform;

        offset = new Vector3(0, 5, 0);
	}
	
	// Update is called once per frame
	void Update ()
	{

        if (!click_main.check_stop)
        {
            if (transform.position.y >= -14f)
            {
                // At y = -10 with the cursor at world (2, 4), the target is (2, 7, 0). Below y =
                // -14 it would be (2, 5, 0).
                offset = new Vector3(0, 3, 0);
            }

            if (transform.position.y < -14f)
            {
                offset = new Vector3(0, 1, 0);
            }


            if (Input.GetMouseButton(0))
            {


                Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);


                Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;


                Vector3 pos = curPosition;

                pos.z = 0f;


                // The step is capped at 25 units per second, so a distant cursor is reached over
                // several frames, not in one jump.
                Vector3 newPos = Vector3.MoveTowards(transform.parent.position, pos, 25f * Time.deltaTime);

                transform.parent.position = newPos;
            }
        }


	    
      
      
	    	
	}

   

}

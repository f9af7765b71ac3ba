/*
 * Makes this object chase a target along x with smoothing, while holding y at 0, z at -45 and x
 * between xLeft and xRight. The move runs in FixedUpdate only while target and child are more than
 * 0.5 units apart horizontally. The speed builds up over time and drops back when the gap closes.
 */
using UnityEngine;

public class FollowCamera11 : MonoBehaviour
{
	public float interpVelocity;
	public float minDistance;
	public float followDistance ;
	public GameObject target;
	public Vector3 offset;
	private Vector3 targetPos;
	GameObject player;
	GameObject posCheck;
	Vector2 target1;
	Vector2 target2;
	public float xLeft,xRight,yTop,yBottom;
	public GameObject child;
	private Transform _tranformThis;
	private Transform _transformChild;
	private Transform _transformCharacter;
	public float speedMove;
	bool isCheck ;
	private float timePush ;
	public float maxSpeed;
	void Start()
	{
		_transformCharacter = target.transform;
		_tranformThis = transform;
		_transformChild = child.transform;

	}
	void FixedUpdate()
	{
		// The gap is measured to child, not to this object, so the offset between the two moves
		// the 0.5 dead zone.
		float distanceX = _transformCharacter.position.x - _transformChild.position.x;
		if(distanceX < 0){
			distanceX = -distanceX;
		}
		if (distanceX > 0.5f) {
			movement ();
			if (speedMove >= maxSpeed) {
				speedMove = maxSpeed;
			} else {
				timePush += Time.deltaTime;

			}
			// The speed is always rebuilt from timePush, for example 10 fixed steps of 0.02 s give
			// 0.2 × 7 = 1.4.
			speedMove = timePush * 7;
		} else {
			// Resets only the timer, so speedMove keeps its last value until the next chase step.
			timePush = 0;		
		}

		CheckPositionBorder ();

	}


	void CheckPositionBorder()
	{
		// BORDER
		if (_tranformThis.position.x <= xLeft) {
            _tranformThis.position = new Vector3 (xLeft, _tranformThis.position.y, _tranformThis.position.z);
		}
		
		if (_tranformThis.position.x >= xRight) {
            _tranformThis.position = new Vector3 (xRight, _tranformThis.position.y, _tranformThis.position.z);				
		}	
	}

	void movement()
	{
		Vector3 posNoZ = transform.position;
		posNoZ.z = target.transform.position.z;
		
		Vector3 targetDirection = (target.transform.position - posNoZ);
		// The step grows with the gap, so a distant target is approached faster.
		interpVelocity = targetDirection.magnitude * speedMove;
		

		
		
		targetPos = transform.position + (targetDirection.normalized * interpVelocity *Time.deltaTime);
		transform.position = Vector3.Lerp( transform.position, targetPos + offset, 0.25f);

		
		// Fixing y and z keeps only the x chase, and CheckPositionBorder then clamps that x.
		transform.position = new Vector3 (transform.position.x, 0, -45);
		
	}
}

/*
 * Drags a transform vertically with the pointer: OnMouseDown records a reference point,
 * OnMouseDrag tracks the pointer, and Update eases the transform's y toward it, then clamps local
 * y between fixed bounds.
 */
using UnityEngine;

public class storyDragScript : MonoBehaviour 
{
	public Transform _transform;
	
	float initial_point;
	
	Vector3 touchPoint;

	bool dragable;
	
	public static bool isDragLocked = false;
	
	void Start(){
		
		this.initial_point = _transform.position.y + 0.1f;
	}
	
	void OnMouseDown()
	{
		isDragLocked = false;
		dragable = true;
		Vector3 x=Camera.main.ScreenToWorldPoint(Input.mousePosition);
		
		this.initial_point = _transform.position.y + x.y;
	}
	void OnMouseDrag()
	{
		this.touchPoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		// Update eases only after a drag move, since a press sets this true.
		dragable = false;
	}

	void Update () 
	{	
		if(_transform.position.x == 11.4f && !isDragLocked && !dragable)
		{
			// Each frame covers 10% of the remaining gap.
			float lerpValue = Mathf.Lerp(_transform.position.y, (this.initial_point - (touchPoint.y + 0.1f)), 0.1f);
			_transform.position = new Vector3(_transform.position.x , lerpValue, _transform.position.z);
			float ClampValue = Mathf.Clamp(_transform.localPosition.y,  0.08846226f, 1.699416f);
			
			_transform.localPosition = new Vector3(_transform.localPosition.x , ClampValue, _transform.localPosition.z);
		}
	}
}

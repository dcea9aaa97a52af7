using UnityEngine;

/// <summary>
/// Orbit camera on the main camera. It circles the current example copy at a distance within the
/// example's limits: a drag turns it, a pinch zooms, and a tap on a movable part hands that part to
/// RALVOVELMoveMenu. The camera is put back on the orbit in LateUpdate whenever the orbit changes,
/// so an iTween flight of the camera is left alone until the next change.
/// </summary>
public class RALVOVELCameraControl : MonoBehaviour {
	/// <summary>
	/// The object that carries RALVOVELMoveMenu, set in the scene.
	/// </summary>
	public GameObject mainControl;
	
	public float rotateSensitivity = 0.3f;
	public float zoomSensitivity = 0.02f;
	
	/// <summary>
	/// Limits for the examples of section one that ask for a pitch or yaw clamp.
	/// </summary>
	public float pitchMin = -10f;
	public float pitchMax = 80f;
	public float yawMin = -90f;
	public float yawMax = 90f;
	
	Transform target;
	Vector3 offset;
	Transform orthOrigin;
	
	float distance;
	float minDistance;
	float maxDistance;
	float pitch;
	float yaw;
	
	bool pitchClamp = false;
	bool yawClamp = false;
	
	/// <summary>
	/// False while another script moves the camera; true puts it back on the orbit.
	/// </summary>
	bool flag_Fix = true;
	/// <summary>
	/// True while an expanded projection view splits the screen; the camera holds still.
	/// </summary>
	bool flag_Expend = false;
	bool flag_Orth = false;
	bool flag_Changed = false;
	
	// Use this for initialization
	void Start () {
		FingerGestures.OnDragMove += FingerGestures_OnDragMove;
		FingerGestures.OnPinchMove += FingerGestures_OnPinchMove;
		FingerGestures.OnTap += FingerGestures_OnTap;
	}
	
	void LateUpdate () {
		if(!flag_Changed || !flag_Fix || !target)
			return;
		
		Vector3 center = flag_Orth ? orthOrigin.position : target.position + offset;
		Quaternion rotation = Quaternion.Euler(pitch, yaw, 0);
		
		transform.rotation = rotation;
		transform.position = center + rotation * new Vector3(0, 0, -distance);
		flag_Changed = false;
	}
	
	#region Targets
	public void SetTargetSecOne (GameObject example)
	{
		RALVOVELQuizInfo vQi = example.GetComponent<RALVOVELQuizInfo>();
		
		SetTarget(example, vQi.GetDefaultDis(), vQi.GetMinDis(), vQi.GetMaxDis(), vQi.GetOffset(), Vector3.zero);
		pitchClamp = vQi.GetPitchClamp();
		yawClamp = vQi.GetYawClamp();
		ClampAngles();
	}
	public void SetTargetSecTwo (GameObject example)
	{
		RALVOVELQuizInfoTwo vQit = example.GetComponent<RALVOVELQuizInfoTwo>();
		
		SetTarget(example, vQit.GetDefaultDis(), vQit.GetMinDis(), vQit.GetMaxDis(), vQit.GetOffset(), vQit.GetRotate());
	}
	public void SetTargetSecThree (GameObject example)
	{
		RALVOVELQuizInfoThree vQt = example.GetComponent<RALVOVELQuizInfoThree>();
		
		SetTarget(example, vQt.GetDefaultDis(), vQt.GetMinDis(), vQt.GetMaxDis(), vQt.GetOffset(), vQt.GetRotate());
	}
	
	void SetTarget (GameObject example, float dis, float min, float max, Vector3 center, Vector3 angle)
	{
		target = example.transform;
		distance = dis;
		minDistance = min;
		maxDistance = max;
		offset = center;
		pitch = angle.x;
		yaw = angle.y;
		pitchClamp = false;
		yawClamp = false;
		flag_Orth = false;
		flag_Changed = true;
	}
	#endregion Targets
	
	#region Gestures
	void FingerGestures_OnDragMove (Vector2 fingerPos, Vector2 delta)
	{
		if(!flag_Fix || flag_Expend)
			return;
		
		yaw += delta.x * rotateSensitivity;
		pitch -= delta.y * rotateSensitivity;
		ClampAngles();
		flag_Changed = true;
	}
	
	void FingerGestures_OnPinchMove (Vector2 fingerPos1, Vector2 fingerPos2, float delta)
	{
		if(!flag_Fix || flag_Expend)
			return;
		
		distance = Mathf.Clamp(distance - delta * zoomSensitivity, minDistance, maxDistance);
		flag_Changed = true;
	}
	
	/// <summary>
	/// RALVOVELMoveMenu.SetMoveMethod tags the movable parts "MovePart"; a tap on one picks it.
	/// </summary>
	void FingerGestures_OnTap (Vector2 fingerPos)
	{
		RaycastHit hit;
		
		if(Physics.Raycast(camera.ScreenPointToRay(fingerPos), out hit) && hit.collider.gameObject.tag == "MovePart")
			mainControl.GetComponent<RALVOVELMoveMenu>().SetMoveObj(hit.collider.gameObject);
	}
	
	void ClampAngles ()
	{
		if(pitchClamp)
			pitch = Mathf.Clamp(pitch, pitchMin, pitchMax);
		if(yawClamp)
			yaw = Mathf.Clamp(yaw, yawMin, yawMax);
	}
	#endregion Gestures
	
	#region Control
	public void FixCameraRotate (bool fix)
	{
		flag_Fix = fix;
		flag_Changed = fix;
	}
	
	/// <summary>
	/// Puts orthObj at origin and orbits origin while orth holds.
	/// </summary>
	public void SetOrthProjection (Transform orthObj, Transform origin, bool orth)
	{
		flag_Orth = orth;
		if(orth)
		{
			orthOrigin = origin;
			orthObj.position = origin.position;
		}
		flag_Changed = true;
	}
	
	public void QuitOrthProjection ()
	{
		flag_Orth = false;
		flag_Expend = false;
		flag_Changed = true;
	}
	
	public void OrthExpend (bool expend)
	{
		flag_Expend = expend;
	}
	#endregion Control
}

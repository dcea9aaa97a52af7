/*
 * Holds inspector-set data for one quiz model and hands it out through getters: camera limits,
 * feature switches, solid and transparent model sets, label objects and animation clips. Each
 * frame, Update turns the point, comment and letter labels whose show flag is on toward the
 * transform given to SetCamera, so they keep facing the camera as it moves.
 */
using UnityEngine;

public class RALVOVELQuizInfo : MonoBehaviour 
{
	public string str_QuizName;
	
	public bool pitchClamp;
	public bool yawClamp;
	public float defaultDistance;
	public float minDistance;
	public float maxDistance;
	public Vector3 defaultOffset;
	
	public bool func_Solid_Trans;
	public bool func_Point;
	public bool func_Comment;
	public bool func_Letter;
	public bool func_Animation;
	
	public GameObject[] light_Solid;
	public GameObject[] model_Solid;
	public GameObject[] model_Solid_Anim;
	
	public bool shadow_Trans;
	public GameObject[] light_Trans;
	public GameObject[] model_Trans;
	public GameObject[] model_Trans_Anim;
	/// <summary>
	/// Returned by GetFlag_AnimDirec; true unless changed in the inspector.
	/// </summary>
	public bool flag_OneDirecAnimtion = true;
	
	public GameObject[] obj_Points;
	public GameObject[] obj_Text_Comment;
	public GameObject[] obj_Lins_Comment;
	public GameObject[] obj_Text_Letter;
	public GameObject[] obj_Lins_Letter;
	public GameObject[] obj_Highlight_Cld;
	public GameObject[] obj_Highlight;
	
	public AnimationClip[] clips_Animtion;
	
	public GameObject[] obj_Blade_Solid;
	public GameObject[] obj_Blade_Trans;
	
	/// <summary>
	/// LookAt target; only SetCamera assigns it, so it has to be set before any show flag is turned
	/// on.
	/// </summary>
	Transform camTrans;
	
	bool flag_ShowText = false;
	bool flag_ShowComment = false;
	bool flag_ShowLetter = false;
	
	// Update is called once per frame
	void Update () {
		ToCamera();
	}
	
	/// <summary>
	/// LookAt points each label's forward axis at the camera; groups whose flag is off keep their
	/// last orientation.
	/// </summary>
	void ToCamera ()
	{
		if(flag_ShowText)
		{
			for(int i = 0; i < obj_Points.Length; i++)
			{
				obj_Points[i].transform.LookAt(camTrans);
			}
		}
		if(flag_ShowComment)
		{
			for(int i = 0; i < obj_Text_Comment.Length; i++)
			{
				obj_Text_Comment[i].transform.LookAt(camTrans);
			}
		}
		if(flag_ShowLetter)
		{
			for(int i = 0; i < obj_Text_Letter.Length; i++)
			{
				obj_Text_Letter[i].transform.LookAt(camTrans);
			}
		}
	}
	
	/// <summary>
	/// Each flag setter only changes what Update turns on the next frame; it does not show or hide
	/// the labels.
	/// </summary>
	public void FlagShowText (bool active)
	{
		flag_ShowText = active;
	}
	public void FlagShowComment (bool active)
	{
		flag_ShowComment = active;
	}
	public void FlagShowLetter (bool active)
	{
		flag_ShowLetter = active;
	}
	
	public void SetCamera (Transform cam)
	{
		camTrans = cam;
	}
	
	#region Get Objs For Class Auroa
	/// <summary>
	/// The getters return the arrays themselves, not copies, so a caller that changes an element
	/// changes this component's data.
	/// </summary>
	public string GetName() 						{ return str_QuizName;}
	public GameObject[] GetSolid_Light() 			{ return light_Solid; }
	public GameObject[] GetTrans_Light() 			{ return light_Trans; }
	public GameObject[] GetSolid_Model() 			{ return model_Solid; }
	public GameObject[] GetTrans_Model() 			{ return model_Trans; }
	public GameObject[] GetSolid_AnimationModel() 	{ return model_Solid_Anim; }
	public GameObject[] GetTrans_AnimationModel() 	{ return model_Trans_Anim; }
	public GameObject[] GetObjs_Points() 			{ return obj_Points; }
	public GameObject[] GetObjs_CommentText() 		{ return obj_Text_Comment; }
	public GameObject[] GetObjs_CommentLine() 		{ return obj_Lins_Comment; }
	public GameObject[] GetObjs_LetterText() 		{ return obj_Text_Letter; }
	public GameObject[] GetObjs_LetterLine() 		{ return obj_Lins_Letter; }
	public GameObject[] GetHighLight_Collider()		{ return obj_Highlight_Cld; }
	public GameObject[] GetHightLight() 			{ return obj_Highlight; }
	public bool GetFlag_AnimDirec()					{ return flag_OneDirecAnimtion;}
	/// <summary>
	/// Indexes clips_Animtion directly; an index outside the array throws IndexOutOfRangeException.
	/// </summary>
	public AnimationClip GetClip_Animtion(int clip)	{ return clips_Animtion[clip];}
	public GameObject[] GetObj_BladeSolid() 		{ return obj_Blade_Solid; }
	public GameObject[] GetObj_BladeTrans() 		{ return obj_Blade_Trans; }
	#endregion

	#region CameraControl
	public float GetDefaultDis()					{ return defaultDistance;}
	public float GetMinDis()						{ return minDistance;}
	public float GetMaxDis()						{ return maxDistance;}
	public Vector3 GetOffset()						{ return defaultOffset;}
	public bool GetPitchClamp()						{ return pitchClamp;}
	public bool GetYawClamp()						{ return yawClamp;}
	#endregion CameraControl
}

/*
 * Holds inspector-set data for a three-step quiz model: camera defaults, feature switches, the
 * mesh, lights, comment labels, clips and per-step object lists. While the comment flag is on,
 * Update turns each comment label toward the transform from SetCamera. GetStepObj and
 * GetStepObjAfter map step numbers 0 to 2 to their lists.
 */
using UnityEngine;

public class RALVOVELQuizInfoThree : MonoBehaviour {
	
	public string str_QuizName;
	
	public float defaultDistance;
	public float minDistance;
	public float maxDistance;
	public Vector3 defaultOffset;
	public Vector3 defaultRotation;
	
	public bool func_Comment;
	public bool func_Next;
	public bool func_Reset;
	public bool func_Slider;
	public bool func_Move;
	
	public bool shadow_Default;
	
	public GameObject mesh;
	public GameObject[] light_Default;
	
	public GameObject[] obj_Text_Comment;
	public GameObject[] obj_Lins_Comment;
	
	public AnimationClip[] clips_Animtion;
	
	/// <summary>
	/// Returned as it is by GetTotalSteps; it is not checked against the three step lists.
	/// </summary>
	public int cnt_TotalSteps;
	public GameObject[] obj_MoveObj;
	
	public GameObject[] obj_StepOne;
	public GameObject[] obj_StepOneAfter;
	public GameObject[] obj_StepOneHide;
	public GameObject[] obj_StepOneHideAfter;
	
	public GameObject[] obj_StepTwo;
	public GameObject[] obj_StepTwoAfter;
	
	public GameObject[] obj_StepThree;
	public GameObject[] obj_StepThreeAfter;
	
	/// <summary>
	/// Set only by SetCamera; ToCamera aims the comment labels at it.
	/// </summary>
	Transform camTrans;
	
	int cnt_CurStep = 0;
	
	bool flag_ShowComment = false;
	
	// Update is called once per frame
	void Update () {
		ToCamera();
	}
	
	void ToCamera ()
	{
		if(flag_ShowComment)
		{
			for(int i = 0; i < obj_Text_Comment.Length; i++)
			{
				obj_Text_Comment[i].transform.LookAt(camTrans);
			}
		}
	}
	
	public void SetCamera (Transform cam)
	{
		camTrans = cam;
	}
	public void FlagShowComment (bool active)
	{
		flag_ShowComment = active;
	}
	
	public GameObject GetMesh ()									{ return mesh; }
	
	#region CameraControl
	public string GetName() 										{ return str_QuizName;}
	public float GetDefaultDis()									{ return defaultDistance;}
	public float GetMinDis()										{ return minDistance;}
	public float GetMaxDis()										{ return maxDistance;}
	public Vector3 GetOffset()										{ return defaultOffset;}
	public Vector3 GetRotate ()										{ return defaultRotation; }
	#endregion CameraControl
	
	public GameObject[] GetLight_Default() 							{ return light_Default; }
	public GameObject[] GetObjs_CommentText() 						{ return obj_Text_Comment; }
	public GameObject[] GetObjs_CommentLine() 						{ return obj_Lins_Comment; }
	/// <summary>
	/// Indexes clips_Animtion directly, so an out-of-range index throws.
	/// </summary>
	public AnimationClip GetClip_Animtion(int clip)					{return clips_Animtion[clip];}	
	
	public int GetTotalSteps()										{ return cnt_TotalSteps; }
	public GameObject[] GetMoveObj ()								{ return obj_MoveObj; }
	/// <summary>
	/// Step numbers are zero-based; any value outside 0 to 2 returns null, so a caller must check
	/// before reading Length.
	/// </summary>
	public GameObject[] GetStepObj (int step)
	{
		switch(step)
		{
		case 0:
			return obj_StepOne;
		case 1:
			return obj_StepTwo;
		case 2:
			return obj_StepThree;
		default:
			return null;
		}
	}
	/// <summary>
	/// Same zero-based mapping and null default as GetStepObj, returning the After list for that
	/// step.
	/// </summary>
	public GameObject[] GetStepObjAfter (int step)
	{
		switch(step)
		{
		case 0:
			return obj_StepOneAfter;
		case 1:
			return obj_StepTwoAfter;
		case 2:
			return obj_StepThreeAfter;
		default:
			return null;
		}
	}
}

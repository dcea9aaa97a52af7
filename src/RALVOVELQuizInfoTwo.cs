/*
 * Holds inspector-set data for a quiz model with up to seven steps and an ortho view.
 * RALVOVELOrthMenu reads its ortho object, expanded views with their angles, three ortho lights,
 * step transforms, clips and step lists. Each step has four lists: objects shown at once, shown
 * after a delay, hidden at once and hidden after a delay. The four switch getters select these by
 * step numbers 0 to 6. While the comment flag is on, Update turns the comment labels toward the
 * SetCamera transform.
 */
using UnityEngine;

public class RALVOVELQuizInfoTwo : MonoBehaviour {
	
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
	public bool func_Ortho;
	
	public bool shadow_Default;
	
	public GameObject mesh;
	public GameObject[] light_Default;
	
	public GameObject[] obj_Text_Comment;
	public GameObject[] obj_Lins_Comment;
	
	/// <summary>
	/// RALVOVELOrthMenu rotates this object to the angle of the open expanded view.
	/// </summary>
	public GameObject obj_Ortho;
	/// <summary>
	/// Parallel to vector3_OrthoAngle: the view at index i uses the angle at index i. The length is
	/// the number of views, and zero selects the step-animation path in RALVOVELOrthMenu.
	/// </summary>
	public GameObject[] obj_Ortho_Expend;
	public Vector3[] vector3_OrthoAngle;
	/// <summary>
	/// RALVOVELOrthMenu reads indices 0, 1 and 2, so this needs at least three entries.
	/// </summary>
	public GameObject[] light_Ortho;
	
	public AnimationClip[] clips_Animtion;
	
	public int cnt_TotalSteps;
	/// <summary>
	/// GetStepTrans(0) is the position and rotation the main camera tweens to when RALVOVELOrthMenu
	/// replays step 0.
	/// </summary>
	public Transform[] trans_Steps;
	
	public GameObject[] obj_StepOne;
	public GameObject[] obj_StepOneAfter;
	/// <summary>
	/// Hide lists are switched opposite to the step's active value: showing step 0 deactivates
	/// these at once and the HideAfter ones after the delay.
	/// </summary>
	public GameObject[] obj_StepOneHide;
	public GameObject[] obj_StepOneHideAfter;
	
	public GameObject[] obj_StepTwo;
	public GameObject[] obj_StepTwoAfter;
	public GameObject[] obj_StepTwoHide;
	public GameObject[] obj_StepTwoHideAfter;

	public GameObject[] obj_StepThree;
	public GameObject[] obj_StepThreeAfter;
	public GameObject[] obj_StepThreeHide;
	public GameObject[] obj_StepThreeHideAfter;
	
	public GameObject[] obj_StepFour;
	public GameObject[] obj_StepFourAfter;
	public GameObject[] obj_StepFourHide;
	public GameObject[] obj_StepFourHideAfter;
	
	public GameObject[] obj_StepFive;
	public GameObject[] obj_StepFiveAfter;
	public GameObject[] obj_StepFiveHide;
	public GameObject[] obj_StepFiveHideAfter;
	
	public GameObject[] obj_StepSix;
	public GameObject[] obj_StepSixAfter;
	public GameObject[] obj_StepSixHide;
	public GameObject[] obj_StepSixHideAfter;
	
	public GameObject[] obj_StepSeven;
	public GameObject[] obj_StepSevenAfter;
	public GameObject[] obj_StepSevenHide;
	public GameObject[] obj_StepSevenHideAfter;
	
	public GameObject[] obj_SliderObj;
	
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
	public AnimationClip GetClip_Animtion(int clip)					{return clips_Animtion[clip];}	
	
	public int GetTotalSteps() 										{ return cnt_TotalSteps;}
	public GameObject GetObjs_Ortho ()								{ return obj_Ortho; }
	public GameObject[] GetObjs_Ortho_Expend ()						{ return obj_Ortho_Expend; }
	public Vector3[] GetAngle_Ortho_Expend ()						{ return vector3_OrthoAngle; }
	/// <summary>
	/// Indexes light_Ortho directly; an index outside it throws.
	/// </summary>
	public GameObject GetLight_Ortho (int light)					{ return light_Ortho[light]; }
	public GameObject[] GetSliderObj ()								{ return obj_SliderObj; }
	public Transform GetStepTrans (int step)						{ return trans_Steps[step]; }
	
	/// <summary>
	/// Zero-based: 0 gives obj_StepOne and 6 gives obj_StepSeven. Any other value returns null, so
	/// a caller must stay within 0 to 6 before reading Length.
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
		case 3:
			return obj_StepFour;
		case 4:
			return obj_StepFive;
		case 5:
			return obj_StepSix;
		case 6:
			return obj_StepSeven;
		default:
			return null;
		}
	}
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
		case 3:
			return obj_StepFourAfter;
		case 4:
			return obj_StepFiveAfter;
		case 5:
			return obj_StepSixAfter;
		case 6:
			return obj_StepSevenAfter;
		default:
			return null;
		}
	}
	
	/// <summary>
	/// Same mapping and null default as GetStepObj; these objects take the opposite of the step's
	/// active value.
	/// </summary>
	public GameObject[] GetStepObjHide (int step)
	{
		switch(step)
		{
		case 0:
			return obj_StepOneHide;
		case 1:
			return obj_StepTwoHide;
		case 2:
			return obj_StepThreeHide;
		case 3:
			return obj_StepFourHide;
		case 4:
			return obj_StepFiveHide;
		case 5:
			return obj_StepSixHide;
		case 6:
			return obj_StepSevenHide;
		default:
			return null;
		}
	}
	public GameObject[] GetStepObjHideAfter (int step)
	{
		switch(step)
		{
		case 0:
			return obj_StepOneHideAfter;
		case 1:
			return obj_StepTwoHideAfter;
		case 2:
			return obj_StepThreeHideAfter;
		case 3:
			return obj_StepFourHideAfter;
		case 4:
			return obj_StepFiveHideAfter;
		case 5:
			return obj_StepSixHideAfter;
		case 6:
			return obj_StepSevenHideAfter;
		default:
			return null;
		}
	}
}

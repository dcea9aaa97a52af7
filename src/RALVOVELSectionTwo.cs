/*
 * Nine question buttons each open a menu and load example 0 of that question's prefab list through
 * InisNewObject. InisNewObject instantiates a copy, resets its lights, step objects, comments and
 * label, and sets the shadow mode. It then shows either the step toggles or the five orthographic
 * toggles before destroying the previous copy. Next, Reset and the slider then act on the live
 * copy held in curObj. Some questions get extra handling: the slider relabels question 0 and
 * toggles comments on question 1, question 2 moves the camera on set steps, and Return from
 * questions 5 and 6 calls RALVOVELOrthMenu.
 */
using UnityEngine;
using System.Collections;

public class RALVOVELSectionTwo : MonoBehaviour {

	// --------------------------------------------------

	public GameObject mainCam;
	
	/// <summary>
	/// SwitchShadow sets the shadows of this object's Light for each example.
	/// </summary>
	public GameObject shadowCaster;
	
	public GameObject	text_ExampleName;
	
	public GameObject UI_Btn_Return;
	
	/// <summary>
	/// Start wires indices 0 to 8 to the nine questions, so the array needs at least nine entries.
	/// </summary>
	public GameObject[]	UI_Btns_SectionTwo;
	
	/// <summary>
	/// One prefab list per question, indexed by SelectExample's example argument; each prefab needs
	/// a RALVOVELQuizInfoTwo.
	/// </summary>
	public GameObject[]	objs_QuestionOne;
	public GameObject[]	objs_QuestionTwo;
	public GameObject[]	objs_QuestionThree;
	public GameObject[]	objs_QuestionFour;
	public GameObject[]	objs_QuestionFive;
	public GameObject[]	objs_QuestionSix;
	public GameObject[]	objs_QuestionSeven;
	public GameObject[]	objs_QuestionEight;
	public GameObject[]	objs_QuestionNine;
	
	/// <summary>
	/// Index 0 is Next, 1 is Reset and 2 is a slider carrying a UIScrollBar; toggles_Func_Disabled
	/// pairs with indices 0 and 1.
	/// </summary>
	public GameObject[]	toggles_Func;
	public GameObject[]	toggles_Func_Disabled;

	/// <summary>
	/// Passed with the copy's ortho object to the camera's SetOrthProjection when an example has
	/// func_Ortho set.
	/// </summary>
	public Transform	orthOrigin;
	/// <summary>
	/// Five orthographic toggles; index 4 is shown only for examples with exactly two expand
	/// objects.
	/// </summary>
	public GameObject[]	toggles_Func_Orth;

	// --------------------------------------------------

	private int curQuestion = 9;

	private bool state_Comment;
	private bool state_Next;
	private bool state_Reset;
	private bool state_Slider;
	private bool state_Ortho;

	/// <summary>
	/// The live copy of the example, replaced on each InisNewObject and destroyed on Return.
	/// </summary>
	private GameObject curObj;
	/// <summary>
	/// Legacy Animation on the copy's mesh, swapped clip by clip by Next and scrubbed by the
	/// slider.
	/// </summary>
	private Animation curAnim;
	/// <summary>
	/// Name of the copy's first clip, set only for slider examples and used by AnimProgress.
	/// </summary>
	private string animName;
	/// <summary>
	/// Index of the next step clip; set to 0 on each rebuild and each slider move.
	/// </summary>
	private int curStep;
	
	private RALVOVELSecTwoMenu vStm;
	private RALVOVELMenu vMu;
	/// <summary>
	/// Prefab of the live copy, kept so Reset can build a fresh one.
	/// </summary>
	private GameObject curPrefab;

	// --------------------------------------------------
	
	private void Start() {
		
		vMu = gameObject.GetComponent<RALVOVELMenu>();
		vStm = gameObject.GetComponent<RALVOVELSecTwoMenu>();
		
		UIEventListener.Get(UI_Btn_Return).onClick = BtnReturn_Click;
		
		UIEventListener.Get(UI_Btns_SectionTwo[0]).onClick = QuestionOne_Click;
		UIEventListener.Get(UI_Btns_SectionTwo[1]).onClick = QuestionTwo_Click;
		UIEventListener.Get(UI_Btns_SectionTwo[2]).onClick = QuestionThree_Click;
		UIEventListener.Get(UI_Btns_SectionTwo[3]).onClick = QuestionFour_Click;
		UIEventListener.Get(UI_Btns_SectionTwo[4]).onClick = QuestionFive_Click;
		UIEventListener.Get(UI_Btns_SectionTwo[5]).onClick = QuestionSix_Click;
		UIEventListener.Get(UI_Btns_SectionTwo[6]).onClick = QuestionSeven_Click;
		UIEventListener.Get(UI_Btns_SectionTwo[7]).onClick = QuestionEight_Click;
		UIEventListener.Get(UI_Btns_SectionTwo[8]).onClick = QuestionNine_Click;
		
		UIEventListener.Get(toggles_Func[0]).onClick = BtnNext_Click;
		UIEventListener.Get(toggles_Func[1]).onClick = BtnReset_Click;
		
	}
	
	/// <summary>
	/// Questions 0 to 8 pick their prefab list and any other value does nothing; example must index
	/// inside that list.
	/// </summary>
	public void SelectExample(int question, int example) {
		
		switch(question) {
		case 0:
			InisNewObject(objs_QuestionOne[example]);
			break;
		case 1:
			InisNewObject(objs_QuestionTwo[example]);
			break;
		case 2:
			InisNewObject(objs_QuestionThree[example]);
			break;
		case 3:
			InisNewObject(objs_QuestionFour[example]);
			break;
		case 4:
			InisNewObject(objs_QuestionFive[example]);
			break;
		case 5:
			InisNewObject(objs_QuestionSix[example]);
			break;
		case 6:
			InisNewObject(objs_QuestionSeven[example]);
			break;
		case 7:
			InisNewObject(objs_QuestionEight[example]);
			break;
		case 8:
			InisNewObject(objs_QuestionNine[example]);
			break;
		default:
			break;
		}
	}
	
	private void InisNewObject(GameObject obj) {

		curPrefab = obj;

		// The copy is created before the old one is destroyed, and Destroy only takes effect at
		// the end of the frame.
		GameObject curExample = Instantiate(obj, Vector3.zero, Quaternion.identity) as GameObject;
		RALVOVELQuizInfoTwo		vQt = curExample.GetComponent<RALVOVELQuizInfoTwo>();
		
		vQt.SetCamera(mainCam.transform);
		InisModelStatus(curExample);
		
		if(!vQt.func_Ortho)
			InisFuncToggle(curExample);
		else
			InisFuncOrth(curExample);
		
		InisUIToggleStates();

		// Shadows follow the example's shadow_Default setting: hard when true, none when false.
		SwitchShadow(vQt.shadow_Default);

		mainCam.GetComponent<RALVOVELCameraControl>().SetTargetSecTwo(curExample);
		
		// curObj is null on the first load and after Return.
		if(curObj)
			Destroy(curObj);

		curObj = curExample;
		curAnim = vQt.GetMesh().animation;

		if(vQt.func_Slider) {
			animName = vQt.GetClip_Animtion(0).name;
			// Freezes the clip so only the slider moves it; a slider value of 0.4 holds the pose
			// 40% of the way in.
			curAnim[animName].normalizedSpeed = 0;
		}
		
		// Ortho setup runs after curObj is replaced so the camera and RALVOVELOrthMenu work on the new
		// copy.
		if(vQt.func_Ortho) {
			mainCam.GetComponent<RALVOVELCameraControl>().SetOrthProjection(vQt.GetObjs_Ortho().transform, orthOrigin, true);
			gameObject.GetComponent<RALVOVELOrthMenu>().SetOrthProjection(vQt);
		}
	}
	
	/// <summary>
	/// Besides the label, lights, step objects and step counter, this also hides every comment on
	/// the fresh copy.
	/// </summary>
	private void InisModelStatus(GameObject obj) {
		RALVOVELQuizInfoTwo		vQt = obj.GetComponent<RALVOVELQuizInfoTwo>();
		
		QuestionName(vQt);
		Light_Default(vQt, true);
		InisStepObj(vQt);

		curStep = 0;
		
		Objs_Comment(vQt, false);
	}

	/// <summary>
	/// Hides the orthographic toggles, activates all three step toggles and rewinds the Next and
	/// Reset tweens. It then shows each function or its disabled counterpart according to the
	/// copy's flags.
	/// </summary>
	private void InisFuncToggle(GameObject obj) {
		RALVOVELQuizInfoTwo		vQt = obj.GetComponent<RALVOVELQuizInfoTwo>();

		toggles_Func_Orth[0].SetActive(false);
		toggles_Func_Orth[1].SetActive(false);
		toggles_Func_Orth[2].SetActive(false);
		toggles_Func_Orth[3].SetActive(false);
		toggles_Func_Orth[4].SetActive(false);

		toggles_Func[0].SetActive(true);
		toggles_Func[1].SetActive(true);
		toggles_Func[2].SetActive(true);
		
		PlayTween(toggles_Func[0], false);
		PlayTween(toggles_Func[1], false);
		toggles_Func[2].SetActive(false);
		
		EnableFuncToggle(0, vQt.func_Next);
		EnableFuncToggle(1, vQt.func_Reset);
		toggles_Func[2].SetActive(vQt.func_Slider);

		if(vQt.func_Slider) {
			// The slider goes back to 0 for the newly built copy.
			toggles_Func[2].GetComponent<UIScrollBar>().value = 0;
		}
	}
	
	/// <summary>
	/// Hides the step toggles and their disabled counterparts and shows four orthographic toggles.
	/// The fifth is shown only when GetObjs_Ortho_Expend returns exactly two objects, so one or
	/// three objects leave it hidden.
	/// </summary>
	private void InisFuncOrth(GameObject obj) {
		RALVOVELQuizInfoTwo		vQt = obj.GetComponent<RALVOVELQuizInfoTwo>();
		
		toggles_Func[0].SetActive(false);
		toggles_Func[1].SetActive(false);
		toggles_Func[2].SetActive(false);
		
		for(int i = 0; i < toggles_Func_Disabled.Length; i++) {
			toggles_Func_Disabled[i].SetActive(false);
		}
		
		toggles_Func_Orth[0].SetActive(true);
		toggles_Func_Orth[1].SetActive(true);
		toggles_Func_Orth[2].SetActive(true);
		toggles_Func_Orth[3].SetActive(true);
		toggles_Func_Orth[4].SetActive(vQt.GetObjs_Ortho_Expend().Length == 2);
	}
	
	/// <summary>
	/// Exactly one of the pair is active: the live toggle when enable is true, and the disabled
	/// counterpart when it is false.
	/// </summary>
	private void EnableFuncToggle(int func, bool enable) {
		
		toggles_Func[func].SetActive(enable);
		
		toggles_Func_Disabled[func].SetActive(!enable);
	}
	
	/// <summary>
	/// Clears the UI toggle flags on each rebuild.
	/// </summary>
	private void InisUIToggleStates() {
		state_Next 		= false;
		state_Reset		= false;
		state_Slider	= false;
		state_Ortho 	= false;
	}
	
	private void SwitchShadow(bool shadow) {
		if(shadow)
			shadowCaster.light.shadows = LightShadows.Hard;
		else
			shadowCaster.light.shadows = LightShadows.None;
	}
	
	private void SwitchModelComment(bool comment) {
		RALVOVELQuizInfoTwo		vQt = curObj.GetComponent<RALVOVELQuizInfoTwo>();
		
		Objs_Comment(vQt, comment);
	}
	
	/// <summary>
	/// Shows or hides every comment text and comment line object on the copy, then records the
	/// choice with FlagShowComment.
	/// </summary>
	private void Objs_Comment(RALVOVELQuizInfoTwo vQit, bool comment) {
		for(int i = 0; i < vQit.GetObjs_CommentText().Length; i++) {
			vQit.GetObjs_CommentText()[i].SetActive(comment);
		}
		
		for(int i = 0; i < vQit.GetObjs_CommentLine().Length; i++) {
			vQit.GetObjs_CommentLine()[i].SetActive(comment);
		}
		
		vQit.FlagShowComment(comment);
	}
	
	/// <summary>
	/// Turns every default light object of the copy on or off.
	/// </summary>
	private void Light_Default(RALVOVELQuizInfoTwo vQit, bool light) {
		for(int i = 0; i < vQit.GetLight_Default().Length; i++) {
			vQit.GetLight_Default()[i].SetActive(light);
		}
	}
	
	/// <summary>
	/// Hides the immediate and delayed objects of every step, so a new copy starts with no step
	/// revealed.
	/// </summary>
	private void InisStepObj(RALVOVELQuizInfoTwo vQit) {
		
		for(int i = 0; i < vQit.GetTotalSteps(); i++) {
			
			for(int j = 0; j < vQit.GetStepObj(i).Length; j++)
				vQit.GetStepObj(i)[j].SetActive(false);
			
			for(int j = 0; j < vQit.GetStepObjAfter(i).Length; j++)
				vQit.GetStepObjAfter(i)[j].SetActive(false);
		}
	}
	
	/// <summary>
	/// At the start, shows the step's objects and hides its hide-list. After time seconds, the
	/// length of the step clip, it shows the after-objects and hides the hide-after list. Passing
	/// false for active reverses each of these.
	/// </summary>
	private IEnumerator ToggleStepObj(RALVOVELQuizInfoTwo vQit, int step, bool active, float time) {
		
		GameObject[] objs = vQit.GetStepObj(step);
		
		for(int j = 0; j < objs.Length; j++)
			objs[j].SetActive(active);
		
		GameObject[] objsHide = vQit.GetStepObjHide(step);
		
		for(int j = 0; j < objsHide.Length; j++)
			objsHide[j].SetActive(!active);
		
		yield return new WaitForSeconds(time);
		
		GameObject[] objsAfter = vQit.GetStepObjAfter(step);
		
		for(int k = 0; k < objsAfter.Length; k++)
			objsAfter[k].SetActive(active);
		
		GameObject[] objsHideAfter = vQit.GetStepObjHideAfter(step);
		
		for(int k = 0; k < objsHideAfter.Length; k++)
			objsHideAfter[k].SetActive(!active);
	}
	
	public void AnimProgress() {
		
		if(curAnim) {
			// Reads the 0–1 value of UIProgressBar.current as the clip's normalizedTime.
			float progress = UIProgressBar.current.value;
			
			curAnim[animName].normalizedTime = progress;
			// Sample applies the pose immediately, and with normalizedSpeed at 0 it stays there
			// after Play.
			curAnim.Sample();
			curAnim.Play();
			// Resets stepping, so the next Next click starts from the first step clip.
			curStep = 0;

			// Runs after the new pose is applied, so the label or comments match the slider
			// position.
			AnimCheck(progress);
		}
	}

	/// <summary>
	/// For question 0, the label shows one fixed text when progress is exactly 0 and the other for
	/// any other value, so 0.01 already switches it. For question 1, comments are shown only at 0.
	/// Other questions are left unchanged.
	/// </summary>
	private void AnimCheck(float progress) {
		
		if(curQuestion == 0) {
			if(progress != 0)
				SetQizName("斜投影");
			else
				SetQizName("正投影");
		}
		else
		if(curQuestion == 1) {

			RALVOVELQuizInfoTwo		vQt = curObj.GetComponent<RALVOVELQuizInfoTwo>();

			if(progress != 0)
				Objs_Comment(vQt, false);
			else
				Objs_Comment(vQt, true);
		}

	}
	
	/// <summary>
	/// Plays the clip for curStep and reveals that step's objects, or rebuilds once all steps are
	/// done. With 7 steps, clicks play clips 0 to 6 and an eighth click rebuilds from curPrefab.
	/// </summary>
	private void ProgressNextStep() {
		RALVOVELQuizInfoTwo		vQt = curObj.GetComponent<RALVOVELQuizInfoTwo>();
		
		if(curStep == vQt.GetTotalSteps()) {
			BtnReset_Click(null);
			return;
		}
		
		AnimationClip stepClip = vQt.GetClip_Animtion(curStep);
		
		curAnim.clip = stepClip;
		curAnim.Play();
		
		// Runs on the copy, so it ends when the copy is destroyed.
		vQt.StartCoroutine(ToggleStepObj(vQt, curStep, true, stepClip.length));
		
		// Question 2's camera moves read curStep before the increment, so they see the index of
		// the step just started.
		if(curQuestion == 2)
			QuestionThreeStep(vQt);
		
		curStep++;
	}

	/// <summary>
	/// At step 0, calls FixCameraRotate(false), moves the camera to step 0's transform over 1 s and
	/// rotates it to zero. Steps 1 and 6 move the camera over 2 s, and other steps leave it alone.
	/// </summary>
	private void QuestionThreeStep(RALVOVELQuizInfoTwo vQt) {
		
		if(curStep == 0) {
			mainCam.GetComponent<RALVOVELCameraControl>().FixCameraRotate(false);
			iTween.MoveTo(mainCam, vQt.GetStepTrans(curStep).position, 1f);
			iTween.RotateTo(mainCam, Vector3.zero, 1f);
		} else
		if(curStep == 1) {
			iTween.MoveTo(mainCam, vQt.GetStepTrans(curStep).position, 2f);
		} else
		if(curStep == 6) {
			iTween.MoveTo(mainCam, vQt.GetStepTrans(curStep).position, 2f);
		}
	}

	public void QuestionName(RALVOVELQuizInfoTwo vQit) {
		text_ExampleName.GetComponent<UILabel>().text = vQit.GetName();
	}

	/// <summary>
	/// Overrides the label text without changing the copy's name.
	/// </summary>
	private void SetQizName(string name) {
		text_ExampleName.GetComponent<UILabel>().text = name;
	}
	
	/// <summary>
	/// When on is true, activates each question button and plays its tween after a random 0.1–0.8 s
	/// delay. When false, plays the tweens backward, deactivates the buttons and sets curQuestion
	/// back to 9.
	/// </summary>
	public void SectionTwoList(bool on) {
		
		if(on) {
			for(int i = 0; i < UI_Btns_SectionTwo.Length; i++) {
				UI_Btns_SectionTwo[i].SetActive(true);
				float delay = Random.Range(0.1f, 0.8f);
				StartCoroutine(ListTween(UI_Btns_SectionTwo[i], true, delay));
			}
		}else {
			for(int i = 0; i < UI_Btns_SectionTwo.Length; i++) {
				StartCoroutine(ListTween(UI_Btns_SectionTwo[i], false, 0));
				UI_Btns_SectionTwo[i].SetActive(false);
			}
			
			// 9 matches no case in SelectExample's switch.
			curQuestion = 9;
		}
		
	}
	
	private void ToggleComment_Click(GameObject obj) {
		state_Comment = !state_Comment;
		
		SwitchModelComment(state_Comment);
		
		PlayTween(toggles_Func[0], state_Comment);
	}
	
	private void BtnNext_Click(GameObject obj) {
		ProgressNextStep();
	}
	
	/// <summary>
	/// For question 2, passes true to FixCameraRotate, the opposite of the false set at step 0,
	/// before rebuilding from the remembered prefab.
	/// </summary>
	private void BtnReset_Click(GameObject obj) {

		if(curQuestion == 2) {
			mainCam.GetComponent<RALVOVELCameraControl>().FixCameraRotate(true);
		}

		InisNewObject(curPrefab);
	}

	/// <summary>
	/// Questions 5 and 6 first call QuitOrthQuestion and ActiveFloor(true), while question 2 passes
	/// true to FixCameraRotate. The code then returns to the quiz list, closes the question menu
	/// and destroys the live copy, clearing curPrefab and curAnim.
	/// </summary>
	private void BtnReturn_Click(GameObject obj) {
		
		if(curQuestion == 5 || curQuestion == 6) {
			gameObject.GetComponent<RALVOVELOrthMenu>().QuitOrthQuestion();
			gameObject.GetComponent<RALVOVELOrthMenu>().ActiveFloor(true);
		}else if(curQuestion == 2) {
			mainCam.GetComponent<RALVOVELCameraControl>().FixCameraRotate(true);
		}

		vMu.InisSecTwoQuizList();
		vMu.SetLevel(RALVOVELMenu.MENU_LEVEL_QUIZLIST);
		vStm.QuizBtnSwitch(null, false);
		vStm.QuestionMenu(curQuestion, false);
		
		if(curObj) {
			curPrefab = null;
			curAnim = null;
			Destroy(curObj);
		}
	}
	
	/// <summary>
	/// Closes the current question's menu before opening the new one's, but skips the close when
	/// curQuestion is 10.
	/// </summary>
	private void MenuManage(int newQuestion) {
		
		if(curQuestion != 10)
			vStm.QuestionMenu(curQuestion, false);
		
		curQuestion = newQuestion;
		
		vStm.QuestionMenu(curQuestion, true);
	}
	
	/// <summary>
	/// Each question button readies the quiz view, switches menus and loads that question's first
	/// example, index 0.
	/// </summary>
	private void QuestionOne_Click(GameObject obj) {
		vMu.InisSecTwoQuiz();
		MenuManage(0);
		SelectExample(curQuestion, 0);
	}
	
	private void QuestionTwo_Click(GameObject obj) {
		vMu.InisSecTwoQuiz();
		MenuManage(1);
		SelectExample(curQuestion, 0);
	}
	
	private void QuestionThree_Click(GameObject obj) {
		vMu.InisSecTwoQuiz();
		MenuManage(2);
		SelectExample(curQuestion, 0);
	}
	
	private void QuestionFour_Click(GameObject obj) {
		vMu.InisSecTwoQuiz();
		MenuManage(3);
		SelectExample(curQuestion, 0);
	}
	
	private void QuestionFive_Click(GameObject obj) {
		vMu.InisSecTwoQuiz();
		MenuManage(4);
		SelectExample(curQuestion, 0);
	}
	
	private void QuestionSix_Click(GameObject obj) {
		vMu.InisSecTwoQuiz();
		MenuManage(5);
		SelectExample(curQuestion, 0);
	}
	
	private void QuestionSeven_Click(GameObject obj) {
		vMu.InisSecTwoQuiz();
		MenuManage(6);
		SelectExample(curQuestion, 0);
	}
	
	private void QuestionEight_Click(GameObject obj) {
		vMu.InisSecTwoQuiz();
		MenuManage(7);
		SelectExample(curQuestion, 0);
	}
	
	private void QuestionNine_Click(GameObject obj) {
		vMu.InisSecTwoQuiz();
		MenuManage(8);
		SelectExample(curQuestion, 0);
	}
	
	/// <summary>
	/// Plays only the first UIPlayTween on obj, after waiting time seconds.
	/// </summary>
	private IEnumerator ListTween(GameObject obj, bool forward, float time) {
		yield return new WaitForSeconds(time);
		UIPlayTween	tween = obj.GetComponent<UIPlayTween>();
		tween.Play(forward);
	}
	
	/// <summary>
	/// Plays every UIPlayTween on obj at once in the given direction.
	/// </summary>
	private void PlayTween(GameObject obj, bool forward) {
		UIPlayTween[]	tweens = obj.GetComponents<UIPlayTween>();
		
		for(int i = 0; i < tweens.Length; i++) {
			tweens[i].Play(forward);
		}
		
	}
}

/*
 * Each question button opens that question's menu and loads example 0 of its prefab list through
 * InisNewObject. InisNewObject instantiates a copy at the origin, resets its lights, step objects
 * and label, and shows either the step toggles or the seven move toggles. It then retargets the
 * camera and destroys the previous copy. Next plays the copy's step clips in order, Reset rebuilds
 * from the remembered prefab, and the slider scrubs a frozen clip. curObj, curPrefab, curAnim,
 * animName and curStep carry the live example between these calls until Return destroys it.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Drives the section-three lesson scene: builds a fresh copy of the chosen example, wires the
/// function toggles to what its RALVOVELQuizInfoThree enables, and tears the copy down on return.
/// </summary>
public class RALVOVELSectionThree : MonoBehaviour {

	// --------------------------------------------------

	public GameObject mainCam;

	public GameObject shadowCaster;

	public GameObject	text_ExampleName;

	public GameObject UI_Btn_Return;

	/// <summary>
	/// Start wires indices 0 to 4 to questions one to five, so the array needs at least five
	/// entries.
	/// </summary>
	public GameObject[]	UI_Btns_SectionThree;

	/// <summary>
	/// One prefab list per question, indexed by SelectExample's example argument; each prefab needs
	/// a RALVOVELQuizInfoThree, which InisNewObject reads from the copy.
	/// </summary>
	public GameObject[]	objs_QuestionOne;
	public GameObject[]	objs_QuestionTwo;
	public GameObject[]	objs_QuestionThree;
	public GameObject[]	objs_QuestionFour;
	public GameObject[]	objs_QuestionFive;

	/// <summary>
	/// Index 0 is Next, 1 is Reset and 2 is the animation slider; toggles_Func_Disabled holds the
	/// disabled counterparts for 0 and 1, and EnableFuncToggle shows exactly one of each pair.
	/// </summary>
	public GameObject[]	toggles_Func;
	public GameObject[] toggles_Func_Disabled;
	/// <summary>
	/// InisFuncToggle and InisFuncMove address indices 0 to 6, so this needs seven entries.
	/// </summary>
	public GameObject[] toggles_Func_Move;

	// --------------------------------------------------

	private int curQuestion = 5;

	private bool state_Trans;
	private bool state_Point;
	private bool state_Comment;
	private bool state_Letter;
	private bool state_Animtion;
	private bool flag_AnimationDone;

	/// <summary>
	/// The live copy of the example; each InisNewObject replaces it and Return destroys it.
	/// </summary>
	private GameObject curObj;
	/// <summary>
	/// Legacy Animation on the copy's mesh, driven by the Next button through clip swaps and by the
	/// slider through normalizedTime.
	/// </summary>
	private Animation curAnim;
	/// <summary>
	/// Name of the copy's first clip, set only when the example has a slider; AnimProgress indexes
	/// curAnim with it.
	/// </summary>
	private string animName;
	/// <summary>
	/// Index of the next step clip to play; set to 0 by every rebuild and every slider move.
	/// </summary>
	private int curStep;

	private RALVOVELSecThreeMenu vSem;
	private RALVOVELMenu vMu;
	/// <summary>
	/// Prefab the live copy came from, kept so Reset and MoveReset can build a fresh copy from it.
	/// </summary>
	private GameObject curPrefab;

	// --------------------------------------------------

	private void Start() {
		
		// Both menu components are read from this same GameObject.
		vSem = gameObject.GetComponent<RALVOVELSecThreeMenu>();
		vMu = gameObject.GetComponent<RALVOVELMenu>();
		
		UIEventListener.Get(UI_Btn_Return).onClick = BtnReturn_Click;
		
		UIEventListener.Get(UI_Btns_SectionThree[0]).onClick = QuestionOne_Click;
		UIEventListener.Get(UI_Btns_SectionThree[1]).onClick = QuestionTwo_Click;
		UIEventListener.Get(UI_Btns_SectionThree[2]).onClick = QuestionThree_Click;
		UIEventListener.Get(UI_Btns_SectionThree[3]).onClick = QuestionFour_Click;
		UIEventListener.Get(UI_Btns_SectionThree[4]).onClick = QuestionFive_Click;
		
		UIEventListener.Get(toggles_Func[0]).onClick = BtnNext_Click;
		UIEventListener.Get(toggles_Func[1]).onClick = BtnReset_Click;
	}

	/// <summary>
	/// Questions 0 to 4 pick their prefab list and any other value does nothing; example must be a
	/// valid index into that list or the array access throws.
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
			default:
				break;
		}
	}

	private void InisNewObject(GameObject obj) {

		curPrefab = obj;

		// The new copy exists before the old one is destroyed, and Unity's Destroy only takes
		// effect at the end of the frame, so both copies are briefly present.
		GameObject curExample = Instantiate(obj, Vector3.zero, Quaternion.identity) as GameObject;
		RALVOVELQuizInfoThree	vQt = curExample.GetComponent<RALVOVELQuizInfoThree>();
		
		vQt.SetCamera(mainCam.transform);

		InisModelStatus(curExample);
		
		// Move examples hide the step toggles and show the move toggles instead.
		if(!vQt.func_Move)
			InisFuncToggle(curExample);
		else
			InisFuncMove(curExample);
		
		InisUIToggleStates();
		
		mainCam.GetComponent<RALVOVELCameraControl>().SetTargetSecThree(curExample);
		
		// curObj is null on the first load and after Return, so nothing is destroyed then.
		if(curObj)
			Destroy(curObj);
		
		curObj = curExample;
		curAnim = vQt.GetMesh().animation;
		
		if(vQt.func_Slider) {
			animName = vQt.GetClip_Animtion(0).name;
			// A normalizedSpeed of 0 freezes the clip, so only AnimProgress moves it; for example,
			// a slider at 0.25 holds the pose a quarter of the way into the clip.
			curAnim[animName].normalizedSpeed = 0;
		}
		
		// Move examples hand the live copy to RALVOVELMoveMenu after curObj is updated, so it never
		// receives the object that is about to be destroyed.
		if(vQt.func_Move) {
			gameObject.GetComponent<RALVOVELMoveMenu>().SetMoveMethod(curObj);
		}
	}

	/// <summary>
	/// Readies a fresh copy: sets the label, turns the default lights on, hides every step object
	/// and puts the step counter back to 0.
	/// </summary>
	private void InisModelStatus(GameObject obj) {
		RALVOVELQuizInfoThree	vQt = obj.GetComponent<RALVOVELQuizInfoThree>();

		QuestionName(vQt);
		Light_Default(vQt, true);
		InisStepObj(vQt);
		
		curStep = 0;
		
		QuestionName(vQt);
	}

	public void QuestionName(RALVOVELQuizInfoThree vQt) {
		text_ExampleName.GetComponent<UILabel>().text = vQt.GetName();
	}

	/// <summary>
	/// Hides the seven move toggles and rewinds the Next and Reset tweens. It then shows each
	/// function or its disabled counterpart according to func_Next and func_Reset, and shows the
	/// slider only when func_Slider is set.
	/// </summary>
	private void InisFuncToggle(GameObject obj) {
		RALVOVELQuizInfoThree	vQt = obj.GetComponent<RALVOVELQuizInfoThree>();

		toggles_Func_Move[0].SetActive(false);
		toggles_Func_Move[1].SetActive(false);
		toggles_Func_Move[2].SetActive(false);
		toggles_Func_Move[3].SetActive(false);
		toggles_Func_Move[4].SetActive(false);
		toggles_Func_Move[5].SetActive(false);
		toggles_Func_Move[6].SetActive(false);
		
		PlayTween(toggles_Func[0], false);
		PlayTween(toggles_Func[1], false);
		toggles_Func[2].SetActive(false);
		
		EnableFuncToggle(0, vQt.func_Next);
		EnableFuncToggle(1, vQt.func_Reset);
		toggles_Func[2].SetActive(vQt.func_Slider);
	}

	/// <summary>
	/// Hides the step toggles and all their disabled counterparts, then shows the seven move
	/// toggles; the obj argument is not read.
	/// </summary>
	private void InisFuncMove(GameObject obj) {

		toggles_Func[0].SetActive(false);
		toggles_Func[1].SetActive(false);
		toggles_Func[2].SetActive(false);

		for(int i = 0; i < toggles_Func_Disabled.Length; i++) {
			toggles_Func_Disabled[i].SetActive(false);
		}

		toggles_Func_Move[0].SetActive(true);
		toggles_Func_Move[1].SetActive(true);
		toggles_Func_Move[2].SetActive(true);
		toggles_Func_Move[3].SetActive(true);
		toggles_Func_Move[4].SetActive(true);
		toggles_Func_Move[5].SetActive(true);
		toggles_Func_Move[6].SetActive(true);
	}

	/// <summary>
	/// When enable is true, toggles_Func[func] is shown; when false, toggles_Func_Disabled[func] is
	/// shown instead.
	/// </summary>
	private void EnableFuncToggle(int func, bool enable) {
		
		toggles_Func[func].SetActive(enable);
		
		toggles_Func_Disabled[func].SetActive(!enable);
	}

	/// <summary>
	/// Clears the UI toggle flags each time a new copy is built.
	/// </summary>
	private void InisUIToggleStates() {
		state_Trans 	= false;
		state_Point		= false;
		state_Comment	= false;
		state_Letter	= false;
		state_Animtion	= false;
		flag_AnimationDone = false;
	}

	private void SwitchModelComment(bool comment) {
		RALVOVELQuizInfoThree	vQt = curObj.GetComponent<RALVOVELQuizInfoThree>();
		
		Objs_Comment(vQt, comment);
	}

	/// <summary>
	/// Shows or hides every comment text and comment line object on the copy, then records the
	/// choice with FlagShowComment.
	/// </summary>
	private void Objs_Comment(RALVOVELQuizInfoThree vQt, bool comment) {
		for(int i = 0; i < vQt.GetObjs_CommentText().Length; i++) {
			vQt.GetObjs_CommentText()[i].SetActive(comment);
		}
		
		for(int i = 0; i < vQt.GetObjs_CommentLine().Length; i++) {
			vQt.GetObjs_CommentLine()[i].SetActive(comment);
		}
		
		vQt.FlagShowComment(comment);
	}

	/// <summary>
	/// Turns every default light object of the copy on or off.
	/// </summary>
	private void Light_Default(RALVOVELQuizInfoThree vQt, bool light) {
		for(int i = 0; i < vQt.GetLight_Default().Length; i++) {
			vQt.GetLight_Default()[i].SetActive(light);
		}
	}

	/// <summary>
	/// Hides both the immediate and the delayed objects of every step, so a new copy starts with no
	/// step revealed.
	/// </summary>
	private void InisStepObj(RALVOVELQuizInfoThree vQt) {

		for(int i = 0; i < vQt.GetTotalSteps(); i++) {

			for(int j = 0; j < vQt.GetStepObj(i).Length; j++)
				vQt.GetStepObj(i)[j].SetActive(false);

			for(int j = 0; j < vQt.GetStepObjAfter(i).Length; j++)
				vQt.GetStepObjAfter(i)[j].SetActive(false);
		}
	}

	/// <summary>
	/// Shows a step's objects at once, waits time seconds, then shows its after-objects; with a
	/// 2.5-second clip, the after-objects appear 2.5 seconds after Next.
	/// </summary>
	private IEnumerator ToggleStepObj(RALVOVELQuizInfoThree vQt, int step, bool active, float time) {

		GameObject[] objs = vQt.GetStepObj(step);
		
		for(int j = 0; j < objs.Length; j++)
			objs[j].SetActive(active);
		
		yield return new WaitForSeconds(time);
		
		GameObject[] objsAfter = vQt.GetStepObjAfter(step);
		
		for(int k = 0; k < objsAfter.Length; k++)
			objsAfter[k].SetActive(active);
	}

	public void AnimProgress() {

		if(curAnim) {
			// Reads the 0–1 value of UIProgressBar.current as the clip's normalizedTime.
			float progress = UIProgressBar.current.value;
			
			curAnim[animName].normalizedTime = progress;
			// Sample applies the pose for that time immediately, and with normalizedSpeed at 0 the
			// clip stays there after Play.
			curAnim.Sample();
			curAnim.Play();
			// Stepping starts over, so the next Next click plays the first step clip.
			curStep = 0;
		}
	}

	/// <summary>
	/// Plays the clip for curStep and reveals that step's objects, or rebuilds once every step has
	/// been played. With 3 steps, clicks play clips 0, 1 and 2, leaving curStep at 3, and a fourth
	/// click rebuilds from curPrefab.
	/// </summary>
	private void ProgressNextStep() {
		RALVOVELQuizInfoThree	vQt = curObj.GetComponent<RALVOVELQuizInfoThree>();

		if(curStep == vQt.GetTotalSteps()) {
			BtnReset_Click(null);
			return;
		}
		
		AnimationClip stepClip = vQt.GetClip_Animtion(curStep);
		
		// Assigning the clip and then calling Play makes this step's clip the one that runs.
		curAnim.clip = stepClip;
		curAnim.Play();

		// Runs on the copy, so it ends when the copy is destroyed.
		vQt.StartCoroutine(ToggleStepObj(vQt, curStep, true, stepClip.length));

		curStep++;
	}

	/// <summary>
	/// Returns to the quiz list, closes the current question's menu, and then destroys the live
	/// copy; curPrefab and curAnim are cleared along with it.
	/// </summary>
	private void BtnReturn_Click(GameObject obj) {
		vMu.InisSecThreeQuizList();
		vMu.SetLevel(RALVOVELMenu.MENU_LEVEL_QUIZLIST);
		vSem.QuizBtnSwitch(null, false);
		vSem.QuestionMenu(curQuestion, false);
		
		if(curObj) {
			curPrefab = null;
			curAnim = null;
			Destroy(curObj);
		}
	}

	/// <summary>
	/// When on is true, activates each question button and plays its tween after a random 0.1–0.8 s
	/// delay, so the buttons appear staggered. When false, plays the tweens backward and
	/// deactivates the buttons.
	/// </summary>
	public void SectionThreeList(bool on) {
		
		if(on) {
			for(int i = 0; i < UI_Btns_SectionThree.Length; i++) {
				UI_Btns_SectionThree[i].SetActive(true);
				float delay = Random.Range(0.1f, 0.8f);
				StartCoroutine(ListTween(UI_Btns_SectionThree[i], true, delay));
			}
		}else {
			for(int i = 0; i < UI_Btns_SectionThree.Length; i++) {
				StartCoroutine(ListTween(UI_Btns_SectionThree[i], false, 0));
				UI_Btns_SectionThree[i].SetActive(false);
			}
			
			// 5 matches no case in SelectExample's switch.
			curQuestion = 5;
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
	/// Reset builds a new copy from the remembered prefab rather than rewinding the live one.
	/// </summary>
	private void BtnReset_Click(GameObject obj) {
		InisNewObject(curPrefab);
	}

	/// <summary>
	/// Closes the current question's menu before opening the new one's, but skips the close when
	/// curQuestion is 10.
	/// </summary>
	private void MenuManage(int newQuestion) {
		
		if(curQuestion != 10)
			vSem.QuestionMenu(curQuestion, false);
		
		curQuestion = newQuestion;
		
		vSem.QuestionMenu(curQuestion, true);
	}

	/// <summary>
	/// Each question button readies the quiz view, switches menus and loads that question's first
	/// example, index 0.
	/// </summary>
	private void QuestionOne_Click(GameObject obj) {
		vMu.InisSecThreeQuiz();
		MenuManage(0);
		SelectExample(curQuestion, 0);
	}

	private void QuestionTwo_Click(GameObject obj) {
		vMu.InisSecThreeQuiz();
		MenuManage(1);
		SelectExample(curQuestion, 0);
	}

	private void QuestionThree_Click(GameObject obj) {
		vMu.InisSecThreeQuiz();
		MenuManage(2);
		SelectExample(curQuestion, 0);
	}

	private void QuestionFour_Click(GameObject obj) {
		vMu.InisSecThreeQuiz();
		MenuManage(3);
		SelectExample(curQuestion, 0);
	}

	private void QuestionFive_Click(GameObject obj) {
		vMu.InisSecThreeQuiz();
		MenuManage(4);
		SelectExample(curQuestion, 0);
	}

	/// <summary>
	/// Public rebuild of the current example, doing the same as the Reset button.
	/// </summary>
	public void MoveReset() {
		InisNewObject(curPrefab);
	}

	// --------------------------------------------------

	private IEnumerator ListTween(GameObject obj, bool forward, float time) {
		// Plays only the first UIPlayTween on obj, and only after waiting time seconds.
		yield return new WaitForSeconds(time);
		UIPlayTween	tween = obj.GetComponent<UIPlayTween>();
		tween.Play(forward);
	}
	
	/// <summary>
	/// Plays every UIPlayTween on obj at once in the given direction, with no delay.
	/// </summary>
	private void PlayTween(GameObject obj, bool forward) {
		UIPlayTween[]	tweens = obj.GetComponents<UIPlayTween>();
		
		for(int i = 0; i < tweens.Length; i++) {
			tweens[i].Play(forward);
		}
		
	}
}

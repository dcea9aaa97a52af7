/*
 * A click on one of the ten question buttons calls RALVOVELMenu.InisSecOneQuiz, switches
 * RALVOVELSecOneMenu to that question's example menu and builds a copy of the question's first
 * example from the templates. Each copy replaces the previous one and becomes the orbit target of
 * the main camera's RALVOVELCameraControl. A new copy starts solid and still, with shadows off and
 * every switch tweened to off. The state_ fields mirror those switches and are read by the click
 * handlers, so they are reset with each copy. Return destroys the copy and goes back to the
 * question list.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Drives the section-one (solid geometry) lesson scene: builds a fresh copy of the chosen example
/// and runs its five switches, solid/transparent, points, comments, letters and animation, as its
/// RALVOVELQuizInfo allows.
/// </summary>
public class RALVOVELSectionOne : MonoBehaviour {

	// --------------------------------------------------

	public GameObject mainCam;

	/// <summary>
	/// Its light casts hard shadows only in the transparent mode of an example with shadow_Trans,
	/// and none otherwise.
	/// </summary>
	public GameObject shadowCaster;

	public GameObject	text_ExampleName;

	public GameObject UI_Btn_Return;

	/// <summary>
	/// Ten buttons, wired in Start to questions one to ten by index.
	/// </summary>
	public GameObject[]	UI_Btns_SectionOne;

	/// <summary>
	/// Templates per question. SelectExample copies them and never changes them.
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
	public GameObject[]	objs_QuestionTen;

	// Order of RALVOVELQuizInfo's switches: 0 solid/transparent, 1 points, 2 comments, 3 letters,
	// 4 animation.
	public GameObject[]	toggles_Func;
	/// <summary>
	/// After InisFuncToggle, exactly one of each pair toggles_Func[i] and toggles_Func_Disabled[i]
	/// is active.
	/// </summary>
	public GameObject[]	toggles_Func_Disabled;

	// --------------------------------------------------

	// 10 is no question: RALVOVELSecOneMenu's case 10 and the guard in MenuManage are made for it.
	private int curQuestion = 10;

	/// <summary>
	/// False means off: solid, points, comments and letters hidden, no animation.
	/// </summary>
	private bool state_Trans;
	private bool state_Point;
	private bool state_Comment;
	private bool state_Letter;
	private bool state_Animtion;

	/// <summary>
	/// The live copy. The `if(curObj)` tests rely on Unity's bool conversion, which is false before
	/// the first copy and after it is destroyed.
	/// </summary>
	private GameObject curObj;

	/// <summary>
	/// Both are components on this same controller object, fetched in Start.
	/// </summary>
	private RALVOVELSecOneMenu vSom;
	private RALVOVELMenu vMu;

	// --------------------------------------------------

	private void Start() {

		vSom = gameObject.GetComponent<RALVOVELSecOneMenu>();
		vMu = gameObject.GetComponent<RALVOVELMenu>();

		UIEventListener.Get(UI_Btn_Return).onClick = BtnReturn_Click;

		// Button order in UI_Btns_SectionOne must match question indexes 0-9.
		UIEventListener.Get(UI_Btns_SectionOne[0]).onClick = QuestionOne_Click;
		UIEventListener.Get(UI_Btns_SectionOne[1]).onClick = QuestionTwo_Click;
		UIEventListener.Get(UI_Btns_SectionOne[2]).onClick = QuestionThree_Click;
		UIEventListener.Get(UI_Btns_SectionOne[3]).onClick = QuestionFour_Click;
		UIEventListener.Get(UI_Btns_SectionOne[4]).onClick = QuestionFive_Click;
		UIEventListener.Get(UI_Btns_SectionOne[5]).onClick = QuestionSix_Click;
		UIEventListener.Get(UI_Btns_SectionOne[6]).onClick = QuestionSeven_Click;
		UIEventListener.Get(UI_Btns_SectionOne[7]).onClick = QuestionEight_Click;
		UIEventListener.Get(UI_Btns_SectionOne[8]).onClick = QuestionNine_Click;
		UIEventListener.Get(UI_Btns_SectionOne[9]).onClick = QuestionTen_Click;

		// These indexes must follow the switch order that InisFuncToggle and the click handlers
		// use.
		UIEventListener.Get(toggles_Func[0]).onClick = ToggleTrans_Click;
		UIEventListener.Get(toggles_Func[1]).onClick = TogglePoint_Click;
		UIEventListener.Get(toggles_Func[2]).onClick = ToggleComment_Click;
		UIEventListener.Get(toggles_Func[3]).onClick = ToggleLetter_Click;
		UIEventListener.Get(toggles_Func[4]).onClick = ToggleAnimation_Click;
	}

	/// <summary>
	/// question 0-9 picks the array and example indexes into it; any other question does nothing.
	/// An example past the end of the array throws IndexOutOfRangeException.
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
			case 9:
				InisNewObject(objs_QuestionTen[example]);
				break;
			default:
				break;
		}
	}

	private void InisNewObject(GameObject obj) {

		// The copy is placed at the origin with no rotation; the inactive template is left as it
		// was.
		GameObject curExample = Instantiate(obj, Vector3.zero, Quaternion.identity) as GameObject;
		RALVOVELQuizInfo	vQi = curExample.GetComponent<RALVOVELQuizInfo>();

		vQi.SetCamera(mainCam.transform);

		InisModelStatus(vQi);
		InisFuncToggle(vQi);
		InisUIToggleStates();
		// A new copy starts solid, and only the transparent mode can cast shadows.
		SwitchShadow(false);

		// The camera is retargeted to the new copy before the old one is destroyed.
		mainCam.GetComponent<RALVOVELCameraControl>().SetTargetSecOne(curExample);

		if(curObj)
			Destroy(curObj);

		curObj = curExample;
	}

	/// <summary>
	/// A new copy starts solid and still, with points, comments and letters hidden.
	/// </summary>
	private void InisModelStatus(RALVOVELQuizInfo vQi) {

		QuestionName(vQi);

		// Solid models, light and blade on; transparent and both animation sets off.
		Objs_Active(vQi.GetSolid_Model(), true);
		Objs_Active(vQi.GetSolid_Light(), true);
		Objs_Active(vQi.GetObj_BladeSolid(), true);

		Objs_Active(vQi.GetTrans_Model(), false);
		Objs_Active(vQi.GetTrans_Light(), false);
		Objs_Active(vQi.GetObj_BladeTrans(), false);
		Objs_Active(vQi.GetSolid_AnimationModel(), false);
		Objs_Active(vQi.GetTrans_AnimationModel(), false);

		Objs_Points(vQi, false);
		Objs_Comment(vQi, false);
		Objs_Letter(vQi, false);
	}

	public void QuestionName(RALVOVELQuizInfo vQi) {
		text_ExampleName.GetComponent<UILabel>().text = vQi.GetName();
	}

	private void InisFuncToggle(RALVOVELQuizInfo vQi) {

		EnableFuncToggle(0, vQi.func_Solid_Trans);
		EnableFuncToggle(1, vQi.func_Point);
		EnableFuncToggle(2, vQi.func_Comment);
		EnableFuncToggle(3, vQi.func_Letter);
		EnableFuncToggle(4, vQi.func_Animation);

		// Every switch is tweened back to off, to match InisUIToggleStates.
		for(int i = 0; i < toggles_Func.Length; i++) {
			PlayTween(toggles_Func[i], false);
		}
	}

	private void EnableFuncToggle(int func, bool enable) {

		toggles_Func[func].SetActive(enable);

		toggles_Func_Disabled[func].SetActive(!enable);
	}

	/// <summary>
	/// Resetting these to off must match the tweens played back in InisFuncToggle, or the next
	/// click would toggle the wrong way.
	/// </summary>
	private void InisUIToggleStates() {
		state_Trans 	= false;
		state_Point		= false;
		state_Comment	= false;
		state_Letter	= false;
		state_Animtion	= false;
	}

	private void SwitchShadow(bool shadow) {
		if(shadow)
			shadowCaster.light.shadows = LightShadows.Hard;
		else
			shadowCaster.light.shadows = LightShadows.None;
	}

	private void Objs_Active(GameObject[] objs, bool active) {
		for(int i = 0; i < objs.Length; i++) {
			objs[i].SetActive(active);
		}
	}

	private void Objs_Points(RALVOVELQuizInfo vQi, bool point) {
		Objs_Active(vQi.GetObjs_Points(), point);
		vQi.FlagShowText(point);
	}

	private void Objs_Comment(RALVOVELQuizInfo vQi, bool comment) {
		Objs_Active(vQi.GetObjs_CommentText(), comment);
		Objs_Active(vQi.GetObjs_CommentLine(), comment);
		vQi.FlagShowComment(comment);
	}

	private void Objs_Letter(RALVOVELQuizInfo vQi, bool letter) {
		Objs_Active(vQi.GetObjs_LetterText(), letter);
		Objs_Active(vQi.GetObjs_LetterLine(), letter);
		vQi.FlagShowLetter(letter);
	}

	/// <summary>
	/// Swaps the solid and transparent models (their animation models while the animation is on),
	/// lights and blades. Only the transparent mode of an example with shadow_Trans casts shadows.
	/// </summary>
	private void SwitchModelTrans(bool trans) {
		RALVOVELQuizInfo	vQi = curObj.GetComponent<RALVOVELQuizInfo>();

		if(state_Animtion) {
			Objs_Active(vQi.GetSolid_AnimationModel(), !trans);
			Objs_Active(vQi.GetTrans_AnimationModel(), trans);
		} else {
			Objs_Active(vQi.GetSolid_Model(), !trans);
			Objs_Active(vQi.GetTrans_Model(), trans);
		}

		Objs_Active(vQi.GetSolid_Light(), !trans);
		Objs_Active(vQi.GetTrans_Light(), trans);
		Objs_Active(vQi.GetObj_BladeSolid(), !trans);
		Objs_Active(vQi.GetObj_BladeTrans(), trans);

		// With shadow_Trans, switching to transparent gives hard shadows and switching back gives
		// none; without it, shadows stay off.
		SwitchShadow(trans && vQi.shadow_Trans);
	}

	/// <summary>
	/// On, the models of the current mode give way to their animation models, which play clip 0.
	/// Off, a two-way animation first plays back to its start; then the models come back.
	/// </summary>
	private void SwitchAnimation(bool anim) {
		RALVOVELQuizInfo	vQi = curObj.GetComponent<RALVOVELQuizInfo>();

		// The models of the current mode are used, so the animation turns on and off in whichever
		// mode is showing.
		GameObject[] models = state_Trans ? vQi.GetTrans_Model() : vQi.GetSolid_Model();
		GameObject[] animModels = state_Trans ? vQi.GetTrans_AnimationModel() : vQi.GetSolid_AnimationModel();
		AnimationClip clip = vQi.GetClip_Animtion(0);

		if(anim) {
			Objs_Active(models, false);
			Objs_Active(animModels, true);
			// From normalized time 0 at speed 1: forward from the start.
			PlayAnimation(animModels, clip, 0, 1);
		} else if(!vQi.GetFlag_AnimDirec()) {
			// From normalized time 1 at speed -1: backward from the end. After clip.length seconds
			// it is back at the start, 2 s for the clips Scene builds, and AnimationBack swaps the
			// models.
			PlayAnimation(animModels, clip, 1, -1);
			// Runs on the copy, so it ends when the copy is destroyed.
			vQi.StartCoroutine(AnimationBack(models, animModels, clip.length));
		} else {
			// A one-way animation swaps back at once, wherever the clip stands.
			Objs_Active(animModels, false);
			Objs_Active(models, true);
		}
	}

	private void PlayAnimation(GameObject[] animModels, AnimationClip clip, float from, float speed) {
		for(int i = 0; i < animModels.Length; i++) {
			Animation anim = animModels[i].animation;

			anim.clip = clip;
			// The AnimationState is looked up by the clip's name, so the clip must belong to that
			// Animation.
			anim[clip.name].normalizedTime = from;
			anim[clip.name].speed = speed;
			anim.Play();
		}
	}

	private IEnumerator AnimationBack(GameObject[] models, GameObject[] animModels, float time) {
		// Waits the full clip length, which matches the reverse playback at speed -1.
		yield return new WaitForSeconds(time);

		Objs_Active(animModels, false);
		Objs_Active(models, true);
	}

	private void ToggleTrans_Click(GameObject obj) {
		// Each switch flips its state, applies it to the live copy, then tweens its widget to the
		// new state.
		state_Trans = !state_Trans;

		SwitchModelTrans(state_Trans);

		PlayTween(toggles_Func[0], state_Trans);
	}

	private void TogglePoint_Click(GameObject obj) {
		state_Point = !state_Point;

		Objs_Points(curObj.GetComponent<RALVOVELQuizInfo>(), state_Point);

		PlayTween(toggles_Func[1], state_Point);
	}

	private void ToggleComment_Click(GameObject obj) {
		state_Comment = !state_Comment;

		Objs_Comment(curObj.GetComponent<RALVOVELQuizInfo>(), state_Comment);

		PlayTween(toggles_Func[2], state_Comment);
	}

	private void ToggleLetter_Click(GameObject obj) {
		state_Letter = !state_Letter;

		Objs_Letter(curObj.GetComponent<RALVOVELQuizInfo>(), state_Letter);

		PlayTween(toggles_Func[3], state_Letter);
	}

	private void ToggleAnimation_Click(GameObject obj) {
		state_Animtion = !state_Animtion;

		SwitchAnimation(state_Animtion);

		PlayTween(toggles_Func[4], state_Animtion);
	}

	private void BtnReturn_Click(GameObject obj) {
		// Back to the question list; the open question menu is closed with curQuestion still set.
		vMu.InisSecOneQuizList();
		vMu.SetLevel(RALVOVELMenu.MENU_LEVEL_QUIZLIST);
		vSom.QuizBtnSwitch(null, false);
		vSom.QuestionMenu(curQuestion, false);

		if(curObj)
			Destroy(curObj);
	}

	public void SectionOneList(bool on) {

		if(on) {
			for(int i = 0; i < UI_Btns_SectionOne.Length; i++) {
				UI_Btns_SectionOne[i].SetActive(true);
				// A random delay of 0.1-0.8 s for each button staggers their entrance.
				float delay = Random.Range(0.1f, 0.8f);
				StartCoroutine(ListTween(UI_Btns_SectionOne[i], true, delay));
			}
		}else {
			for(int i = 0; i < UI_Btns_SectionOne.Length; i++) {
				StartCoroutine(ListTween(UI_Btns_SectionOne[i], false, 0));
				UI_Btns_SectionOne[i].SetActive(false);
			}

			// 10 means no open question, so the next MenuManage closes nothing.
			curQuestion = 10;
		}

	}

	private void MenuManage(int newQuestion) {

		// Closes the previous question's menu, unless none is open.
		if(curQuestion != 10)
			vSom.QuestionMenu(curQuestion, false);

		curQuestion = newQuestion;

		vSom.QuestionMenu(curQuestion, true);
	}

	private void QuestionOne_Click(GameObject obj) {
		vMu.InisSecOneQuiz();
		MenuManage(0);
		// Every question button opens the question's first example.
		SelectExample(curQuestion, 0);
	}

	private void QuestionTwo_Click(GameObject obj) {
		vMu.InisSecOneQuiz();
		MenuManage(1);
		SelectExample(curQuestion, 0);
	}

	private void QuestionThree_Click(GameObject obj) {
		vMu.InisSecOneQuiz();
		MenuManage(2);
		SelectExample(curQuestion, 0);
	}

	private void QuestionFour_Click(GameObject obj) {
		vMu.InisSecOneQuiz();
		MenuManage(3);
		SelectExample(curQuestion, 0);
	}

	private void QuestionFive_Click(GameObject obj) {
		vMu.InisSecOneQuiz();
		MenuManage(4);
		SelectExample(curQuestion, 0);
	}

	private void QuestionSix_Click(GameObject obj) {
		vMu.InisSecOneQuiz();
		MenuManage(5);
		SelectExample(curQuestion, 0);
	}

	private void QuestionSeven_Click(GameObject obj) {
		vMu.InisSecOneQuiz();
		MenuManage(6);
		SelectExample(curQuestion, 0);
	}

	private void QuestionEight_Click(GameObject obj) {
		vMu.InisSecOneQuiz();
		MenuManage(7);
		SelectExample(curQuestion, 0);
	}

	private void QuestionNine_Click(GameObject obj) {
		vMu.InisSecOneQuiz();
		MenuManage(8);
		SelectExample(curQuestion, 0);
	}

	private void QuestionTen_Click(GameObject obj) {
		vMu.InisSecOneQuiz();
		MenuManage(9);
		SelectExample(curQuestion, 0);
	}

	// --------------------------------------------------

	private IEnumerator ListTween(GameObject obj, bool forward, float time) {
		// After the delay, plays the first UIPlayTween on the widget in the given direction.
		yield return new WaitForSeconds(time);
		UIPlayTween	tween = obj.GetComponent<UIPlayTween>();
		tween.Play(forward);
	}

	private void PlayTween(GameObject obj, bool forward) {
		// Plays every UIPlayTween on the widget, unlike ListTween, which plays only the first.
		UIPlayTween[]	tweens = obj.GetComponents<UIPlayTween>();

		for(int i = 0; i < tweens.Length; i++) {
			tweens[i].Play(forward);
		}

	}
}

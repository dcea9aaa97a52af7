/*
 * Drives an ortho-projection panel for one RALVOVELQuizInfoTwo model at a time. SetOrthProjection
 * binds the model, resets toggles and lights, and switches the main camera to deferred lighting.
 * QuitOrthQuestion clears that state and returns to forward rendering. Light toggles act only
 * while no view mode is open. The two view toggles exclude each other and split the screen between
 * the main and ortho cameras, but with no expanded views, view one replays step 0's animation
 * instead.
 */
using UnityEngine;
using System.Collections;

public class RALVOVELOrthMenu : MonoBehaviour {
	public GameObject mainCam;
	
	public GameObject OrthCam;
	public GameObject[] toggles_OrthLight;
	public GameObject[] toggle_ViewMode;
	
	/// <summary>
	/// Expanded-view objects and their angles, both taken from the bound model in SetOrthProjection
	/// and indexed by the same view number (0 or 1).
	/// </summary>
	GameObject[] objs_OrthExpend;
	Vector3[] rotation_ViewAngle;
		
	public GameObject obj_OrthObj;
	public GameObject[] light_Ortho;
	
	bool flag_LightOne = false;
	bool flag_LightTwo = false;
	bool flag_LightThree = false;
	int viewCnt = 0;
	
	bool flag_ViewOne = false;
	bool flag_ViewTwo = false;
	
	RALVOVELQuizInfoTwo vQit;
	
	public GameObject floor;
	
	/// <summary>
	/// True while a view mode is open; the light toggles do nothing then, and EnterViewMode has
	/// already switched every light off.
	/// </summary>
	bool expendMode = false;
	
	// Use this for initialization
	void Start () {		
		// Every handler reads vQit, so SetOrthProjection has to run before the first click.
		UIEventListener.Get(toggles_OrthLight[0]).onClick = ToggleLightOne_Click;
		UIEventListener.Get(toggles_OrthLight[1]).onClick = ToggleLightTwo_Click;
		UIEventListener.Get(toggles_OrthLight[2]).onClick = ToggleLightThree_Click;
		
		UIEventListener.Get(toggle_ViewMode[0]).onClick = ToggleViewOne_Click;
		UIEventListener.Get(toggle_ViewMode[1]).onClick = ToggleViewTwo_Click;
	}
		
	#region Events Lighting
	void ToggleLightOne_Click (GameObject obj)
	{
		if(!expendMode)
		{
			// Flips the flag, applies it to the model's first ortho light and plays the toggle
			// tween the matching way; lights two and three repeat this with indices 1 and 2.
			flag_LightOne = !flag_LightOne;
			vQit.GetLight_Ortho(0).SetActive(flag_LightOne);
			PlayTween(toggles_OrthLight[0], flag_LightOne);
		}
	}
	void ToggleLightTwo_Click (GameObject obj)
	{
		if(!expendMode)
		{
			flag_LightTwo = !flag_LightTwo;
			vQit.GetLight_Ortho(1).SetActive(flag_LightTwo);
			PlayTween(toggles_OrthLight[1], flag_LightTwo);
		}
	}
	void ToggleLightThree_Click (GameObject obj)
	{
		if(!expendMode)
		{
			flag_LightThree = !flag_LightThree;
			vQit.GetLight_Ortho(2).SetActive(flag_LightThree);
			PlayTween(toggles_OrthLight[2], flag_LightThree);
		}
	}
	#endregion Events Lighting
	#region Events View
	void ToggleViewOne_Click (GameObject obj)
	{		
		// With no expanded views, each press replays step 0: the camera tweens over one second to
		// the first step transform, the floor hides and all lights go off, while flag_ViewOne
		// still flips below.
		if(viewCnt == 0)
		{
			iTween.MoveTo(mainCam, vQit.GetStepTrans(0).position, 1);
			iTween.RotateTo(mainCam, vQit.GetStepTrans(0).eulerAngles, 1);
			
			AnimationClip ani = vQit.GetClip_Animtion(0);
			
			ActiveFloor(false);
			vQit.GetMesh().animation.clip = ani;
			// The clip starts 0.2 seconds after the camera begins moving. The step objects switch
			// at once, and the after objects switch once the clip length has passed. Both run on the
			// copy, so they end when the copy is destroyed.
			vQit.StartCoroutine(OrthoAnim(0.2f));
			vQit.StartCoroutine(ToggleStepObj(vQit, 0, true, ani.length));
			
			DisableLight();
		}
		else if(flag_ViewOne)
		{
			ExitViewMode(0);
		}
		else
		{
			if(flag_ViewTwo)
			{
				ExitViewMode(1);
				flag_ViewTwo = false;
			}
			
			EnterViewMode(0);
		}
		
		flag_ViewOne = !flag_ViewOne;
	}
	
	IEnumerator OrthoAnim (float time)
	{
		yield return new WaitForSeconds(time);
		vQit.GetMesh().animation.Play();
	}
	
	public void ActiveFloor (bool active)
	{
		floor.SetActive(active);
	}
	
	void ToggleViewTwo_Click (GameObject obj)
	{		
		if(flag_ViewTwo)
		{
			ExitViewMode(1);
		}
		else
		{
			if(flag_ViewOne)
			{
				ExitViewMode(0);
				flag_ViewOne = false;
			}
			
			EnterViewMode(1);
		}
		
		flag_ViewTwo = !flag_ViewTwo;
	}
	void EnterViewMode(int view)
	{
		expendMode = true;
		OrthCamToggle(true);
		objs_OrthExpend[view].SetActive(true);		
		PlayTween(toggle_ViewMode[view], true);
		obj_OrthObj.transform.eulerAngles = rotation_ViewAngle[view];
		mainCam.GetComponent<RALVOVELCameraControl>().OrthExpend(true);
		DisableLight();
	}
	/// <summary>
	/// Switches off every light in light_Ortho and reverses every light toggle tween, then clears
	/// all three flags so the next click turns a light back on.
	/// </summary>
	void DisableLight ()
	{
		for(int i = 0; i < light_Ortho.Length; i++)
		{
			light_Ortho[i].SetActive(false);
		}
		
		for(int i = 0; i < toggles_OrthLight.Length; i++)
		{
			PlayTween(toggles_OrthLight[i], false);
		}
		
		flag_LightOne = false;
		flag_LightTwo = false;
		flag_LightThree = false;
	}
	void ExitViewMode(int view)
	{
		expendMode = false;
		OrthCamToggle(false);
		objs_OrthExpend[view].SetActive(false);
		PlayTween(toggle_ViewMode[view], false);
		mainCam.GetComponent<RALVOVELCameraControl>().OrthExpend(false);
	}
	#endregion Events View
	
	#region
	/// <summary>
	/// Uses the model passed in rather than the field. With active true and a 2.5-second clip, step
	/// objects show and hide objects go off at once, and the After objects show and HideAfter
	/// objects go off 2.5 seconds later.
	/// </summary>
	IEnumerator ToggleStepObj (RALVOVELQuizInfoTwo vQit, int step, bool active, float time)
	{
		for(int i = 0; i < vQit.GetStepObj(step).Length; i++)
		{
			vQit.GetStepObj(step)[i].SetActive(active);
		}
		
		for(int i = 0; i < vQit.GetStepObjHide(step).Length; i++)
		{
			vQit.GetStepObjHide(step)[i].SetActive(!active);
		}
		
		yield return new WaitForSeconds(time);
		for(int i = 0; i < vQit.GetStepObjAfter(step).Length; i++)
		{
			vQit.GetStepObjAfter(step)[i].SetActive(active);
		}
		
		for(int i = 0; i < vQit.GetStepObjHideAfter(step).Length; i++)
		{
			vQit.GetStepObjHideAfter(step)[i].SetActive(!active);
		}
	}
	/// <summary>
	/// Hides step 0's objects and its After objects so ToggleStepObj can reveal them; the hide
	/// lists are not touched.
	/// </summary>
	void InisStepObj (RALVOVELQuizInfoTwo vQit)
	{
		for(int i = 0; i < vQit.GetStepObj(0).Length; i++)
		{
			vQit.GetStepObj(0)[i].SetActive(false);
		}
		
		for(int i = 0; i < vQit.GetStepObjAfter(0).Length; i++)
		{
			vQit.GetStepObjAfter(0)[i].SetActive(false);
		}
	}
	#endregion
	
	#region
	/// <summary>
	/// Ortho on narrows the main camera's viewport to the left half of the screen (x 0 to 0.5, full
	/// height); off restores the full screen.
	/// </summary>
	public void OrthCamToggle (bool orth)
	{
		if(orth)
		{
			OrthCam.SetActive(true);
			mainCam.camera.rect = new Rect(0, 0, 0.5f, 1f);			
		}
		else
		{
			OrthCam.SetActive(false);
			mainCam.camera.rect = new Rect(0, 0, 1f, 1f);
		}
	}
	
	public void SetOrthProjection (RALVOVELQuizInfoTwo obj)
	{
		vQit = obj;
		
		flag_LightOne = false;
		flag_LightTwo = false;
		flag_LightThree = false;
		for(int i = 0; i < toggles_OrthLight.Length; i++)
		{
			PlayTween(toggles_OrthLight[i], false);
		}

		flag_ViewOne = false;
		flag_ViewTwo = false;
		for(int i = 0; i < toggle_ViewMode.Length; i++)
		{
			PlayTween(toggle_ViewMode[i], false);
		}
		
		// Overwrites the first three slots of this component's light_Ortho with the model's
		// lights, so that array needs at least three elements; DisableLight later walks the whole
		// array.
		light_Ortho[0] = vQit.GetLight_Ortho(0);
		light_Ortho[1] = vQit.GetLight_Ortho(1);
		light_Ortho[2] = vQit.GetLight_Ortho(2);
		light_Ortho[0].SetActive(false);
		light_Ortho[1].SetActive(false);
		light_Ortho[2].SetActive(false);

		objs_OrthExpend = obj.GetObjs_Ortho_Expend();
		for(int i = 0; i < objs_OrthExpend.Length; i++)
		{
			objs_OrthExpend[i].SetActive(false);
		}
		rotation_ViewAngle = vQit.GetAngle_Ortho_Expend();
		
		obj_OrthObj = vQit.GetObjs_Ortho();
		
		viewCnt = obj.GetObjs_Ortho_Expend().Length;
		if(viewCnt == 0)
		{
			InisStepObj(vQit);
		}
		
		mainCam.camera.renderingPath = RenderingPath.DeferredLighting;
	}
	/// <summary>
	/// Clears the flags and the screen split without reversing any tween; lights and expanded
	/// objects are not reset here.
	/// </summary>
	public void QuitOrthQuestion ()
	{
		flag_LightOne = false;
		flag_LightTwo = false;
		flag_LightThree = false;
		
		flag_ViewOne = false;
		flag_ViewTwo = false;
		
		expendMode = false;
		OrthCamToggle(false);
		mainCam.GetComponent<RALVOVELCameraControl>().QuitOrthProjection();
		mainCam.camera.renderingPath = RenderingPath.Forward;
	}
	#endregion
	
	/// <summary>
	/// Plays every UIPlayTween on the object, forward when true and in reverse when false, so the
	/// toggle visuals follow the flags.
	/// </summary>
	void PlayTween (GameObject obj, bool forward)
	{
		UIPlayTween[] myTween = obj.GetComponents<UIPlayTween>();
		for(int i = 0; i < myTween.Length; i++)
		{
			myTween[i].Play(forward);
		}
	}
}

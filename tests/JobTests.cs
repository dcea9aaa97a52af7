/*
 * Drives the start scene the way a user would, one fact per job. Each fact rebuilds the world,
 * either with Scene.Build or through Open, so no state carries over from another fact. It then
 * sends typed commands through Run: click, wait, drag, pinch, press, release, tap, slide, hover
 * and leave. After that it reads the results through the inherited helpers: activity, the last
 * UIPlayTween direction, the example label, the camera pose, animation time and materials. The
 * order of steps inside a fact matters, because each check depends on the clicks and waits before
 * it.
 */
using UnityEngine;
using Xunit;

/// <summary>One test a job of shared/jobs.md, through the start's scene.</summary>
public class JobTests : Start
{
	[Fact]
	public void StartScreenAndSections()
	{
		Scene.Build();
		// Before Start is pressed, a section click only writes this notice to Run's output. This
		// is the one fact that checks that output.
		Assert.Equal("Section1 is not active\n", Run("click Section1"));
		Run("click Start");
		Assert.False(On("StartScreen"));
		Assert.True(On("QuestionLists") && !On("S1Q1"));
		// Tween gives a bool?, so comparing with true also fails when the tween has never played
		// (null), not only when it last ran backward.
		Assert.True(Tween("Strip1") == true && Tween("Text4") == true);

		// The one-second wait lets the section change run to its end. The old strip and text are
		// then played backward and the new strip forward.
		Run("click Section2", "wait 1");
		Assert.True(Tween("Strip1") == false && Tween("Text3") == false && Tween("Strip2") == true);
		Assert.True(On("S2Q9") && Tween("S2Q9") == true);
		Assert.False(On("S1Q1"));

		// Return brings back the strip and text state shown right after Start and hides section
		// two's questions.
		Run("click Return", "wait 0.1");
		Assert.True(Tween("Strip1") == true && Tween("Text3") == true);
		Assert.False(On("S2Q1"));

		Run("click Section4", "wait 1");
		Assert.True(Tween("Strip1") == false && Tween("Strip4") == true);
		Assert.False(On("S1Q1") || On("S2Q1") || On("S3Q1"));

		// Picking a question leaves the lists for the quiz, with the panel of that question's own
		// section.
		Run("click Section3", "wait 1", "click S3Q1");
		Assert.True(On("QuizItems") && On("S3Panel"));
		Assert.False(On("QuestionLists"));
	}

	[Fact]
	public void SectionOneExamples()
	{
		// Open waits one second after the section click before clicking the question. Opening a
		// question loads its first example and plays its first menu button forward.
		Open(1, "S1Q4");
		Assert.Equal("S1Q4E1", Label);
		Assert.True(On("S1Q4Menu") && On("S1Catalogue") && On("S1Panel"));
		Assert.True(Tween("S1Q4-1"));

		Run("click S1Q4-3");
		Assert.Equal("S1Q4E3", Label);
		Assert.False(Tween("S1Q4-1"));
		Assert.True(Tween("S1Q4-3"));
		// Switching examples destroys the previous example's clone, so looking it up by its
		// "(Clone)" name finds nothing.
		Assert.Null(G("S1Q4E1(Clone)"));

		// S1Return removes the current clone, closes the menu, panel and quiz, and goes back to
		// the question list.
		Run("click S1Return");
		Assert.Null(G("S1Q4E3(Clone)"));
		Assert.False(On("S1Q4Menu") || On("S1Panel") || On("QuizItems"));
		Assert.True(On("S1Q1"));
	}

	[Fact]
	public void SectionOneSwitches()
	{
		Open(1, "S1Q1");
		Assert.False(On("Trans") || On("PointA") || On("SolidAnim"));
		Run("click S1Trans");
		Assert.True(On("Trans") && On("TransLight") && On("TransBlade"));
		Assert.False(On("Solid") || On("SolidLight") || On("SolidBlade"));
		Assert.Equal(LightShadows.Hard, G("ShadowCaster").light.shadows);
		Assert.True(Tween("S1Trans"));

		// The drag between the toggles moves the camera. The following checks then show that the
		// point, comment and letter labels have turned to face its new position.
		Run("click S1Point", "click S1Comment", "click S1Letter", "drag 700 300 50 20", "wait 0.1");
		Assert.True(On("PointB") && On("CommentText") && On("CommentLine") && On("LetterText") && On("LetterLine"));
		// A label faces the camera when its forward axis equals the unit vector from the label to
		// the camera, within Near's 0.01 tolerance.
		foreach(string name in new[] { "PointA", "CommentText", "LetterText" })
			Near((Cam.position - G(name).transform.position).normalized, G(name).transform.forward);

		Run("click S1Anim");
		// Turning the animation on hides the transparent model and plays the example's own clip on
		// its animated copy.
		Assert.True(On("TransAnim") && G("TransAnim").animation.isPlaying);
		Assert.Equal("S1Q1E1Turn", G("TransAnim").animation.clip.name);
		Assert.False(On("Trans"));

		// Example two offers transparency but shows the Off variants of the letter and animation
		// buttons in place of the usable ones.
		Run("click S1Q1-2");
		Assert.True(On("S1Trans") && On("S1LetterOff") && On("S1AnimOff"));
		Assert.False(On("S1Letter") || On("S1Anim") || On("S1TransOff"));
		Assert.Equal(LightShadows.None, G("ShadowCaster").light.shadows);

		// Another example before an animation has played back: the old copy is left alone.
		Run("click S1Q1-3", "click S1Anim", "click S1Anim", "click S1Q1-1", "wait 2.1");
		// The two S1Anim clicks start the animation and send it back. Switching to example one
		// meanwhile must still show the solid model once the 2.1 seconds have passed.
		Assert.True(On("Solid"));
	}

	[Fact]
	public void SectionTwo()
	{
		Open(2, "S2Q3");
		Assert.Equal(LightShadows.Hard, G("ShadowCaster").light.shadows);
		Assert.False(On("Step1") || On("Step7"));
		// A step shows its first state at once and swaps to its After state only when the step has
		// finished. A wait of about one second covers one step.
		Run("click S2Next");
		Assert.True(On("Step1") && On("Step1HideAfter"));
		Assert.False(On("Step1After") || On("Step1Hide"));
		Run("wait 1.05");
		Assert.True(On("Step1After"));
		Assert.False(On("Step1HideAfter"));
		Near(G("Step1View").transform.position, Cam.position);
		// At the end of the step, the camera sits on Step1View with all Euler angles at zero.
		Near(Vector3.zero, Cam.eulerAngles);

		Run("drag 700 300 100 0", "click S2Reset", "wait 0.1");
		// Reset puts the camera back to Euler (20, 30, 0) whatever the drag did, and hides the
		// steps.
		Near(new Vector3(20, 30, 0), Cam.eulerAngles);
		Assert.False(On("Step1"));
		// Reset cancels a step that is still running, so its After state never appears, even after
		// the step's time has passed.
		Run("click S2Next", "click S2Reset", "wait 1.1");
		Assert.False(On("Step1After"));

		// Seven Next clicks reach step seven. An eighth hides every step instead of starting again
		// at step one.
		for(int i = 0; i < 7; i++) Run("click S2Next");
		Run("wait 1.1");
		Assert.True(On("Step7After"));
		Run("click S2Next");
		Assert.False(On("Step7") || On("Step1"));

		Run("click S2Return", "click S2Q1", "slide S2Slider 0.5", "wait 0.5");
		Assert.Equal(LightShadows.None, G("ShadowCaster").light.shadows);
		Assert.Equal("斜投影", Label);
		// The slider scrubs the Mesh animation: a slider value of 0.5 puts the clip at 0.5
		// seconds. The label switches between 斜投影 for non-zero values and 正投影 at zero.
		Assert.Equal(0.5f, Time("Mesh"), 3);
		Run("slide S2Slider 0");
		Assert.Equal("正投影", Label);

		Run("click S2Return", "click S2Q9", "click S2Q9-3");
		Assert.Equal("S2Q9E3", Label);
		Run("click S2Return", "click S2Q8", "click S2Q8-13");
		Assert.Equal("S2Q8E13", Label);
	}

	[Fact]
	public void ProjectionQuestions()
	{
		Open(2, "S2Q6");
		Assert.True(On("S2View2"));
		Run("click S2Light2");
		Assert.True(On("OrthLight2") && Tween("S2Light2") == true);

		Run("click S2View1", "click S2Light1");
		// Expanding a projection view narrows the main camera to the left half of the screen
		// (width 0.5) and shows the orthographic camera, hiding both lights.
		Assert.Equal(new Rect(0, 0, 0.5f, 1), Scene.mainCam.camera.rect);
		Assert.True(On("OrthoCamera") && On("Expend1"));
		Assert.False(On("OrthLight1") || On("OrthLight2"));

		Run("click S2View2");
		Assert.True(On("Expend2") && On("OrthoCamera"));
		Assert.False(On("Expend1"));
		// The second view turns OrthoObj to a yaw of 90 degrees and moves it onto OrthOrigin.
		Near(new Vector3(0, 90, 0), G("OrthoObj").transform.eulerAngles);
		Near(G("OrthOrigin").transform.position, G("OrthoObj").transform.position);

		Run("click S2Return");
		// Return restores the full viewport, the forward rendering path and the hidden
		// orthographic camera.
		Assert.Equal(new Rect(0, 0, 1, 1), Scene.mainCam.camera.rect);
		Assert.Equal(RenderingPath.Forward, Scene.mainCam.camera.renderingPath);
		Assert.False(On("OrthoCamera"));

		Run("click S2Q7");
		Assert.False(On("S2View2") || On("Step1"));
		Run("click S2View1");
		// In question seven, the first view hides the floor and starts a step. The step flies the
		// camera and plays the Mesh animation.
		Assert.False(On("Floor"));
		Assert.True(On("Step1"));
		Run("wait 1.05");
		Near(G("Step1View").transform.position, Cam.position);
		Assert.True(G("Mesh").animation.isPlaying);
		Assert.True(On("Step1After"));

		Run("click S2Return");
		Assert.True(On("Floor"));
		// Returning before the step has finished must still leave the floor shown after the
		// pending step time has passed.
		Run("click S2Q7", "click S2View1", "click S2Return", "wait 1.1");
		Assert.True(On("Floor"));
	}

	[Fact]
	public void SectionThree()
	{
		Open(3, "S3Q1");
		Run("click S3Next");
		Assert.True(On("Step1"));
		Assert.False(On("Step1After"));
		Run("wait 1.05");
		Assert.True(On("Step1After"));
		Run("click S3Reset");
		Assert.False(On("Step1"));

		// Choosing another example while a step is running loads that example normally.
		Run("click S3Next", "click S3Q1-4", "wait 1.1");
		Assert.Equal("S3Q1E4", Label);
		Run("click S3Return", "click S3Q2", "slide S3Slider 0.4", "wait 0.5");
		// Dividing by 1f leaves the value unchanged, so the clip must stand at 0.4 seconds for a
		// slider value of 0.4.
		Assert.Equal(0.4f, Time("Mesh") / 1f, 3);
		Assert.False(On("S3Next"));
		Assert.True(On("S3Slider") && On("S3NextOff"));

		Run("click S3Q2-5");
		Assert.Equal("S3Q2E5", Label);
		Run("click S3Return");
		// Return removes section three's example clone, as in section one.
		Assert.Null(G("S3Q2E5(Clone)"));
	}

	[Fact]
	public void MovingParts()
	{
		Open(3, "S3Q3");
		foreach(string name in new[] { "MovePlus", "MoveMinus", "MoveReset", "MoveMode", "AxisX", "AxisY", "AxisZ" })
			Assert.True(On(name));
		Assert.False(On("S3Next") || On("S3NextOff") || On("S3Slider"));

		Run("press MovePlus", "wait 0.5", "release MovePlus");
		// Holding plus for 0.5 s moves Part1 from x = -3 to -2.69. That is 0.31 units, or 0.62
		// units per second, along the default X axis.
		Near(new Vector3(-2.69f, 0, 0), G("Part1").transform.position);

		Run("click AxisY", "press MoveMinus", "wait 0.5", "release MoveMinus");
		// With the Y axis picked, minus moves Part1 the same 0.31 units down.
		Near(new Vector3(-2.69f, -0.31f, 0), G("Part1").transform.position);

		Run("click MoveMode", "click AxisZ", "press MovePlus", "wait 0.5", "release MovePlus");
		// In rotation mode, the same 0.5 s hold turns the part 31 degrees, which is 62 degrees per
		// second, and reads back as Euler (0, 31, 0).
		Near(new Vector3(0, 31, 0), G("Part1").transform.eulerAngles);

		Vector3 point = Scene.mainCam.camera.WorldToScreenPoint(G("Part2").transform.position);
		// Tapping Part2's screen point selects Part2. Toggling MoveMode again returns to moving,
		// and the Z axis stays picked.
		Run("tap " + point.x + " " + point.y, "click MoveMode", "press MovePlus", "wait 0.5", "release MovePlus");
		Near(new Vector3(3, 0, 0.31f), G("Part2").transform.position);

		Run("click MoveReset");
		// MoveReset puts both parts back at x = -3 and x = 3.
		Near(new Vector3(-3, 0, 0), G("Part1").transform.position);
		Near(new Vector3(3, 0, 0), G("Part2").transform.position);
	}

	[Fact]
	public void OrbitCamera()
	{
		Open(1, "S1Q1");
		// The camera starts 10 units behind the pivot (0, 1, 0).
		Near(new Vector3(0, 1, -10), Cam.position);
		Run("drag 700 300 1000 -1000", "pinch 700 300 1000");
		// Oversized drag and pinch inputs stop at pitch 80, yaw 90 and a distance of 5. The
		// opposite pinch stops at 20, so the distance stays between 5 and 20.
		Near(new Vector3(80, 90, 0), Cam.eulerAngles);
		Assert.Equal(5f, Vector3.Distance(new Vector3(0, 1, 0), Cam.position), 3);
		Run("pinch 700 300 -5000");
		Assert.Equal(20f, Vector3.Distance(new Vector3(0, 1, 0), Cam.position), 3);

		Run("click S1Q1-2", "drag 700 300 1000 0");
		Near(new Vector3(0, 300, 0), Cam.eulerAngles);
		// A new example puts the distance back to 10.
		Assert.Equal(10f, Vector3.Distance(new Vector3(0, 1, 0), Cam.position), 3);
	}

	[Fact]
	public void TouchFilter()
	{
		Open(1, "S1Q1");
		Vector3 before = Cam.position;
		// The drag starts on a UI widget's screen point, taken from the UI camera, so the orbit
		// camera must ignore it.
		Vector3 widget = Scene.uiCam.camera.WorldToScreenPoint(G("S1Trans").transform.position);
		Run("drag " + widget.x + " " + widget.y + " 100 0");
		Near(before, Cam.position);
		Run("drag 700 300 100 0");
		Assert.NotEqual(before, Cam.position);
	}

	[Fact]
	public void HoverColour()
	{
		Scene.Build();
		RALVOVELMenuItem item = G("Item1").GetComponent<RALVOVELMenuItem>();
		Run("hover Item1", "wait 0.1");
		// The hover colour eases in over time: after 0.1 s it has not yet reached the highlight
		// colour, but after 0.25 s it has.
		Assert.NotEqual(item.colorHightLight, G("Item1").renderer.material.color);
		Run("wait 0.15");
		Assert.Equal(item.colorHightLight, G("Item1").renderer.material.color);
		Run("leave Item1", "wait 0.25");
		Assert.Equal(item.colorNormal, G("Item1").renderer.material.color);

		// With the mouse disabled, hovering leaves the colour at normal.
		item.MouseEnable(false);
		Run("hover Item1", "wait 0.25");
		Assert.Equal(item.colorNormal, G("Item1").renderer.material.color);

		G("Item1").renderer.material.color = new Color(0.5f, 0.5f, 0.5f);
		// ResetItemColor brings back the normal colour from any material colour.
		item.ResetItemColor();
		Assert.Equal(item.colorNormal, G("Item1").renderer.material.color);
	}

	[Fact]
	public void RandomColouring()
	{
		Scene.Build();
		RALVOVELForFun fun = G("FunItems").GetComponent<RALVOVELForFun>();
		int changes = 0;
		Material[] last = new Material[5];
		// Over 120 zero-length frames, at most one of the five items may leave the first material
		// at a time. The frames in which any item's material changed must number between 8 and 20.
		for(int frame = 0; frame < 120; frame++)
		{
			Run("wait 0");
			int coloured = 0, changed = 0;
			for(int i = 0; i < 5; i++)
			{
				Material mat = fun.items[i].renderer.material;
				if(mat != fun.mats[0]) coloured++;
				if(mat != last[i]) changed++;
				last[i] = mat;
			}
			Assert.True(coloured <= 1);
			if(changed > 0) changes++;
		}
		Assert.InRange(changes, 8, 20);
	}

	[Fact]
	public void DepthTexture()
	{
		Scene.Build();
		Assert.Equal(DepthTextureMode.Depth, Scene.mainCam.camera.depthTextureMode);

		GameObject other = new GameObject("OtherCamera");
		other.AddComponent<Camera>().depthTextureMode = DepthTextureMode.DepthNormals;
		other.AddComponent<EnableCameraDepthInForward>();
		Run("wait 0");
		// The component leaves a camera's existing DepthNormals mode in place rather than lowering
		// it to Depth.
		Assert.Equal(DepthTextureMode.DepthNormals, other.camera.depthTextureMode);
	}
}

// The start's scene: what Unity's editor would hold, built in code. It makes the GameObjects,
// puts the scripts on them and sets their public fields as the Inspector would; the example
// prefabs wait under an inactive "Prefabs" object, as assets outside the scene.
using System.Reflection;
using UnityEngine;

public static class Scene
{
	/// <summary>
	/// A layer index. Widgets store it in go.layer, while the controller gets the mask 1 &lt;&lt; 8
	/// = 256.
	/// </summary>
	public const int NGUILayer = 8;

	/// <summary>
	/// Maps a 0-based question or step index to a field-name suffix: index 0 gives
	/// "objs_QuestionOne" and "obj_StepOne". There are only ten entries, so an index of 10 or more
	/// throws.
	/// </summary>
	static readonly string[] Words = { "One", "Two", "Three", "Four", "Five", "Six", "Seven", "Eight", "Nine", "Ten" };

	/// <summary>
	/// Build sets both cameras. Widget reads uiCam, so uiCam must exist before the first widget is
	/// made. Host.Show reads both.
	/// </summary>
	public static GameObject mainCam;
	public static GameObject uiCam;
	/// <summary>
	/// The inactive root that holds every example template; Find skips anything under it.
	/// </summary>
	static GameObject prefabs;
	/// <summary>
	/// Counts the widgets placed since the last Build and picks the grid cell of the next one.
	/// </summary>
	static int slot;

	/// <summary>Empties the world, builds the scene and runs its first frame.</summary>
	public static void Build()
	{
		// A second Build starts from an empty world, and the widget grid starts again at its
		// top-left cell.
		Engine.Reset();
		slot = 0;
		prefabs = Obj("Prefabs", null);
		// Switching off the root leaves every template inactive in the hierarchy, so templates
		// stay out of the running scene until a section copies them.
		prefabs.SetActive(false);

		GameObject controller = Obj("Controller", null);
		mainCam = Obj("MainCamera", null, new Vector3(0, 1, -10));
		mainCam.AddComponent<Camera>();
		mainCam.AddComponent<RALVOVELCameraControl>().mainControl = controller;
		mainCam.AddComponent<EnableCameraDepthInForward>();
		// The UI camera sits far from the 3D scene, so the widgets placed around it cannot overlap
		// the examples near the origin.
		uiCam = Obj("UICamera", null, new Vector3(5000, 0, -10));
		uiCam.AddComponent<Camera>().orthographic = true;
		// An orthographic size of half the screen height spans the screen height in world units,
		// so one unit is one pixel and Widget can place widgets in pixels.
		uiCam.camera.orthographicSize = Screen.height / 2f;
		GameObject orthCam = Obj("OrthoCamera", null, new Vector3(0, 0, -30));
		orthCam.AddComponent<Camera>().orthographic = true;
		// The rect covers the right half of the screen: x from 0.5 with width 0.5.
		orthCam.camera.rect = new Rect(0.5f, 0, 0.5f, 1);
		orthCam.SetActive(false);
		GameObject floor = Model("Floor", null, new Vector3(0, -2, 0));
		GameObject shadowCaster = Obj("ShadowCaster", null, new Vector3(0, 10, 0));
		shadowCaster.AddComponent<Light>();
		GameObject orthOrigin = Obj("OrthOrigin", null, new Vector3(0, 0, 20));

		// The general control gets a bit mask, not the layer index.
		controller.AddComponent<RALVOVELGeneralControl>().NGUILayer = 1 << NGUILayer;
		controller.GetComponent<RALVOVELGeneralControl>().NGUICamera = uiCam.camera;

		// The start screen and the menu.
		RALVOVELMenu menu = controller.AddComponent<RALVOVELMenu>();
		// Level one of the menu: the Start widget, three menu items and the five fun items all sit
		// under StartScreen.
		menu.Item_Level_One = Obj("StartScreen", null);
		menu.UI_Btn_Start = Widget("Start", menu.Item_Level_One);
		for(int i = 1; i <= 3; i++)
		{
			// x = i*2-4 puts items 1 to 3 at -2, 0 and 2.
			RALVOVELMenuItem item = Model("Item" + i, menu.Item_Level_One, new Vector3(i * 2 - 4, 0, 0)).AddComponent<RALVOVELMenuItem>();
			item.colorNormal = Color.white;
			item.colorHightLight = new Color(1f, 0.8f, 0.2f);
		}
		RALVOVELForFun fun = Obj("FunItems", menu.Item_Level_One).AddComponent<RALVOVELForFun>();
		fun.items = new GameObject[5];
		for(int i = 0; i < fun.items.Length; i++)
			fun.items[i] = Model("Fun" + (i + 1), fun.gameObject, new Vector3(i * 2 - 4, 3, 0));
		fun.mats = new Material[] { new Material("Plain"), new Material("Red"), new Material("Green"), new Material("Blue") };
		for(int i = 0; i < fun.items.Length; i++)
			fun.items[i].renderer.material = fun.mats[0];

		// Level two is the section buttons, the question lists and Return, all hidden until the
		// menu shows them.
		GameObject sections = Hidden(Obj("Sections", null));
		GameObject lists = Hidden(Obj("QuestionLists", null));
		menu.UI_Btn_Return = Hidden(Widget("Return", null));
		menu.Item_Level_Two = new GameObject[] { sections, lists, menu.UI_Btn_Return };
		// Three arrays of four widgets each, under sections; index i of each belongs to section
		// i+1.
		menu.UI_Btns_Sections = Widgets("Section", 4, sections);
		menu.UI_Strip_Sections = Widgets("Strip", 4, sections);
		menu.UI_Text_Sections = Widgets("Text", 4, sections);
		GameObject quizItems = Hidden(Obj("QuizItems", null));
		// A single label shared by all three sections through Section, which each writes the
		// example name into.
		GameObject exampleName = Widget("ExampleName", quizItems);
		exampleName.AddComponent<UILabel>();
		menu.Item_Level_Four = new GameObject[] { quizItems };
		// One hidden function panel per section; index 0 to 2 is section one to three.
		menu.pnl_FuncMenu = new GameObject[] { Hidden(Obj("S1Panel", null)), Hidden(Obj("S2Panel", null)), Hidden(Obj("S3Panel", null)) };

		// Section one: solid geometry.
		RALVOVELSectionOne one = controller.AddComponent<RALVOVELSectionOne>();
		RALVOVELSecOneMenu oneMenu = controller.AddComponent<RALVOVELSecOneMenu>();
		GameObject panel = Section(one, "S1", menu.pnl_FuncMenu[0], shadowCaster, exampleName);
		one.UI_Btns_SectionOne = Hidden(Widgets("S1Q", 10, lists));
		// The same names are built twice, the second time with suffix "Off", so index i of
		// toggles_Func and of toggles_Func_Disabled is the same switch and its greyed twin.
		one.toggles_Func = Toggles(panel, "", "S1Trans", "S1Point", "S1Comment", "S1Letter", "S1Anim");
		one.toggles_Func_Disabled = Toggles(panel, "Off", "S1Trans", "S1Point", "S1Comment", "S1Letter", "S1Anim");
		oneMenu.ui_CatalogueToggle = Hidden(Widget("S1Catalogue", null));
		// Entry q is the number of examples of question q+1: question one gets 16, named S1Q1E1 to
		// S1Q1E16.
		int[] oneExamples = { 16, 4, 2, 13, 2, 1, 3, 5, 2, 1 };
		for(int q = 0; q < 10; q++)
		{
			GameObject[] examples = new GameObject[oneExamples[q]];
			for(int e = 0; e < examples.Length; e++)
				examples[e] = SecOneExample("S1Q" + (q + 1) + "E" + (e + 1), e % 3);
			Set(one, "objs_Question" + Words[q], examples);
			// Build makes no example menu for questions six and ten (q 5 and 9).
			if(q != 5 && q != 9)
				ExampleMenu(oneMenu, "S1", q, examples.Length);
		}

		// Section two: projection.
		RALVOVELSectionTwo two = controller.AddComponent<RALVOVELSectionTwo>();
		RALVOVELSecTwoMenu twoMenu = controller.AddComponent<RALVOVELSecTwoMenu>();
		RALVOVELOrthMenu orthMenu = controller.AddComponent<RALVOVELOrthMenu>();
		panel = Section(two, "S2", menu.pnl_FuncMenu[1], shadowCaster, exampleName);
		two.UI_Btns_SectionTwo = Hidden(Widgets("S2Q", 9, lists));
		// The section's AnimProgress method becomes the slider's change callback.
		StepToggles(two, "S2", panel, two.AnimProgress);
		two.toggles_Func_Orth = Toggles(panel, "", "S2Light1", "S2Light2", "S2Light3", "S2View1", "S2View2");
		two.orthOrigin = orthOrigin.transform;
		twoMenu.ui_CatalogueToggle = Hidden(Widget("S2Catalogue", null));
		int[] twoExamples = { 1, 1, 1, 1, 1, 1, 1, 13, 3 };
		for(int q = 0; q < 9; q++)
		{
			GameObject[] examples = new GameObject[twoExamples[q]];
			for(int e = 0; e < examples.Length; e++)
			{
				string name = "S2Q" + (q + 1) + "E" + (e + 1);
				// q 0, 1 and 8 get no steps and a slider. q 5 and 6 get one step and a projection
				// with 2 or 0 views. q 2 gets 7 steps, and the rest get 2 steps with neither.
				if(q == 0 || q == 1 || q == 8)
					examples[e] = SecTwoExample(name, 0, true, -1);
				else if(q == 5 || q == 6)
					examples[e] = SecTwoExample(name, 1, false, q == 5 ? 2 : 0);
				else
					examples[e] = SecTwoExample(name, q == 2 ? 7 : 2, false, -1);
			}
			Set(two, "objs_Question" + Words[q], examples);
			// Only questions eight and nine (q 7 and 8) of section two get an example menu.
			if(q >= 7)
				ExampleMenu(twoMenu, "S2", q, examples.Length);
		}
		orthMenu.mainCam = mainCam;
		orthMenu.OrthCam = orthCam;
		// The five projection toggles are split: indexes 0-2 are the light switches and 3-4 the
		// view modes.
		orthMenu.toggles_OrthLight = new GameObject[] { two.toggles_Func_Orth[0], two.toggles_Func_Orth[1], two.toggles_Func_Orth[2] };
		orthMenu.toggle_ViewMode = new GameObject[] { two.toggles_Func_Orth[3], two.toggles_Func_Orth[4] };
		// Three entries, all left null here.
		orthMenu.light_Ortho = new GameObject[3];
		orthMenu.floor = floor;

		// Section three: planes.
		RALVOVELSectionThree three = controller.AddComponent<RALVOVELSectionThree>();
		RALVOVELSecThreeMenu threeMenu = controller.AddComponent<RALVOVELSecThreeMenu>();
		RALVOVELMoveMenu moveMenu = controller.AddComponent<RALVOVELMoveMenu>();
		panel = Section(three, "S3", menu.pnl_FuncMenu[2], shadowCaster, exampleName);
		three.UI_Btns_SectionThree = Hidden(Widgets("S3Q", 5, lists));
		StepToggles(three, "S3", panel, three.AnimProgress);
		// The seven toggles are split below: plus and minus are the value buttons, reset and mode
		// the move method, X, Y and Z the axes.
		three.toggles_Func_Move = Toggles(panel, "", "MovePlus", "MoveMinus", "MoveReset", "MoveMode", "AxisX", "AxisY", "AxisZ");
		moveMenu.Btns_Value = new GameObject[] { three.toggles_Func_Move[0], three.toggles_Func_Move[1] };
		moveMenu.Toggle_MoveMethod = new GameObject[] { three.toggles_Func_Move[2], three.toggles_Func_Move[3] };
		moveMenu.Toggle_MoveAxis = new GameObject[] { three.toggles_Func_Move[4], three.toggles_Func_Move[5], three.toggles_Func_Move[6] };
		threeMenu.ui_CatalogueToggle = Hidden(Widget("S3Catalogue", null));
		int[] threeExamples = { 5, 5, 7, 4, 4 };
		for(int q = 0; q < 5; q++)
		{
			GameObject[] examples = new GameObject[threeExamples[q]];
			for(int e = 0; e < examples.Length; e++)
				examples[e] = SecThreeExample("S3Q" + (q + 1) + "E" + (e + 1), q);
			Set(three, "objs_Question" + Words[q], examples);
			// Unlike sections one and two, every question of section three gets an example menu.
			ExampleMenu(threeMenu, "S3", q, examples.Length);
		}

		// One frame runs over the finished scene, so it is live before Build returns.
		Engine.Frame();
	}

	/// <summary>The live object of that name; the prefabs are not in the scene.</summary>
	public static GameObject Find(string name)
	{
		GameObject found = null;
		// Every GameObject, inactive ones included. The last active match wins; an inactive match
		// is kept only while nothing else has been found. With an inactive "A" followed by an
		// active "A", the active one is returned.
		foreach(GameObject go in Resources.FindObjectsOfTypeAll(typeof(GameObject)))
		{
			Transform root = go.transform;
			while(root.parent != null) root = root.parent;
			if(go.name == name && root.gameObject != prefabs && (found == null || go.activeInHierarchy))
				found = go;
		}
		return found;
	}

	// --------------------------------------------------

	static void Set(object target, string field, object value)
	{
		// Writing a public field by name lets the loops fill objs_QuestionOne to objs_QuestionTen.
		// For a name with no such field, GetField returns null and the call throws
		// NullReferenceException.
		target.GetType().GetField(field, BindingFlags.Public | BindingFlags.Instance).SetValue(target, value);
	}

	/// <summary>The fields every section has; returns its function panel.</summary>
	static GameObject Section(MonoBehaviour section, string prefix, GameObject panel, GameObject shadowCaster, GameObject exampleName)
	{
		Set(section, "mainCam", mainCam);
		Set(section, "shadowCaster", shadowCaster);
		Set(section, "text_ExampleName", exampleName);
		// Each section's Return widget is made here, inside its function panel.
		Set(section, "UI_Btn_Return", Widget(prefix + "Return", panel));
		return panel;
	}

	/// <summary>Next, Reset and the slider that scrubs the example's clip, with greyed twins.</summary>
	static void StepToggles(MonoBehaviour section, string prefix, GameObject panel, EventDelegate.Callback progress)
	{
		GameObject[] toggles = Toggles(panel, "", prefix + "Next", prefix + "Reset", prefix + "Slider");
		// The order is Next, Reset, Slider. Only the slider gets a UIScrollBar, whose change calls
		// the section's progress method.
		toggles[2].AddComponent<UIScrollBar>().onChange.Add(new EventDelegate(progress));
		Set(section, "toggles_Func", toggles);
		// Greyed twins exist only for Next and Reset, so this array has two entries where
		// toggles_Func has three.
		Set(section, "toggles_Func_Disabled", Toggles(panel, "Off", prefix + "Next", prefix + "Reset"));
	}

	static GameObject Obj(string name, GameObject parent) { return Obj(name, parent, Vector3.zero); }

	static GameObject Obj(string name, GameObject parent, Vector3 position)
	{
		GameObject go = new GameObject(name);
		// The parent is set before localPosition, so the position is relative to the parent.
		if(parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = position;
		return go;
	}

	static GameObject Hidden(GameObject go)
	{
		go.SetActive(false);
		return go;
	}

	static GameObject[] Hidden(GameObject[] gos)
	{
		foreach(GameObject go in gos) go.SetActive(false);
		return gos;
	}

	static GameObject Model(string name, GameObject parent, Vector3 position)
	{
		GameObject go = Obj(name, parent, position);
		// Each model gets its own material, named after the object, and a collider so raycasts and
		// Show can find it.
		go.AddComponent<Renderer>().material = new Material(name);
		go.AddComponent<BoxCollider>();
		return go;
	}

	/// <summary>
	/// An NGUI widget seen by the UI camera: the widgets fill a grid on the left of the screen,
	/// 40 by 24 pixels a cell, and leave the right of it to the 3D view.
	/// </summary>
	static GameObject Widget(string name, GameObject parent)
	{
		GameObject go = Obj(name, parent);
		// Ten columns of 32 rows, refilling from the top after 320 widgets. Slot 13 gives column
		// 3, row 1.
		int column = slot % 10, row = (slot / 10) % 32;
		slot++;
		// On a 1024x768 screen, slot 13 sits at x = 3*40+20-512 = -372 and y = 384-24-12 = 348
		// from the UI camera, the centre of its cell counted from the top left.
		go.transform.position = uiCam.transform.position + new Vector3(column * 40 + 20 - Screen.width / 2f, Screen.height / 2f - row * 24 - 12, 10);
		go.layer = NGUILayer;
		// A collider 2 pixels smaller than the cell on each axis keeps neighbouring widgets from
		// touching.
		go.AddComponent<BoxCollider>().size = new Vector3(38, 22, 1);
		// Every widget carries a UIPlayTween, so the sections' PlayTween and ListTween always find
		// one.
		go.AddComponent<UIPlayTween>();
		return go;
	}

	static GameObject[] Widgets(string prefix, int count, GameObject parent)
	{
		GameObject[] widgets = new GameObject[count];
		for(int i = 0; i < count; i++)
			widgets[i] = Widget(prefix + (i + 1), parent);
		return widgets;
	}

	static GameObject[] Toggles(GameObject parent, string suffix, params string[] names)
	{
		GameObject[] toggles = new GameObject[names.Length];
		for(int i = 0; i < names.Length; i++)
			toggles[i] = Widget(names[i] + suffix, parent);
		return toggles;
	}

	/// <summary>A section menu's panel and buttons for question q, as "S1Q1Menu" and "S1Q1-1".</summary>
	static void ExampleMenu(MonoBehaviour sectionMenu, string section, int q, int count)
	{
		// q is 0-based: section "S1" with q 0 gives a panel "S1Q1Menu" and buttons "S1Q1-1"
		// onward.
		string name = section + "Q" + (q + 1);
		GameObject menuPanel = Hidden(Obj(name + "Menu", null));
		Set(sectionMenu, "ui_Question" + Words[q], menuPanel);
		Set(sectionMenu, "ui_Question" + Words[q] + "_Btn", Widgets(name + "-", count, menuPanel));
	}

	static GameObject Prefab(string name)
	{
		return Obj(name, prefabs);
	}

	static GameObject[] Parts(GameObject root, params string[] names)
	{
		GameObject[] parts = new GameObject[names.Length];
		for(int i = 0; i < names.Length; i++)
			parts[i] = Model(names[i], root, new Vector3(i, 0, 0));
		return parts;
	}

	static GameObject[] Lights(GameObject root, string name)
	{
		GameObject go = Obj(name, root, new Vector3(0, 5, -5));
		go.AddComponent<Light>();
		// Returned as a one-element array, the form the info fields take.
		return new GameObject[] { go };
	}

	static AnimationClip Clip(string name, float length)
	{
		AnimationClip clip = new AnimationClip();
		clip.name = name;
		clip.length = length;
		return clip;
	}

	static GameObject Animated(GameObject root, string name, AnimationClip clip)
	{
		GameObject go = Model(name, root, Vector3.zero);
		// The clip also becomes the Animation's default clip, which Show reads.
		go.AddComponent<Animation>().clip = clip;
		return go;
	}

	/// <summary>
	/// Variant 0 has all five switches, clamps and transparent shadows; variant 1 lacks letters and
	/// the animation; variant 2 plays its animation back when it is switched off.
	/// </summary>
	static GameObject SecOneExample(string name, int variant)
	{
		GameObject root = Prefab(name);
		RALVOVELQuizInfo info = root.AddComponent<RALVOVELQuizInfo>();
		info.str_QuizName = name;
		// Only variant 0 clamps pitch and yaw.
		info.pitchClamp = info.yawClamp = variant == 0;
		info.defaultDistance = 10;
		info.minDistance = 5;
		info.maxDistance = 20;
		info.defaultOffset = new Vector3(0, 1, 0);
		info.func_Solid_Trans = info.func_Point = info.func_Comment = true;
		info.func_Letter = info.func_Animation = variant != 1;
		info.shadow_Trans = variant == 0;
		info.flag_OneDirecAnimtion = variant != 2;
		// One 2-second clip, shared by both animation models.
		info.clips_Animtion = new AnimationClip[] { Clip(name + "Turn", 2f) };
		info.model_Solid = Parts(root, "Solid");
		info.model_Trans = Parts(root, "Trans");
		info.model_Solid_Anim = new GameObject[] { Animated(root, "SolidAnim", info.clips_Animtion[0]) };
		info.model_Trans_Anim = new GameObject[] { Animated(root, "TransAnim", info.clips_Animtion[0]) };
		info.light_Solid = Lights(root, "SolidLight");
		info.light_Trans = Lights(root, "TransLight");
		info.obj_Points = Parts(root, "PointA", "PointB");
		info.obj_Text_Comment = Parts(root, "CommentText");
		info.obj_Lins_Comment = Parts(root, "CommentLine");
		info.obj_Text_Letter = Parts(root, "LetterText");
		info.obj_Lins_Letter = Parts(root, "LetterLine");
		info.obj_Blade_Solid = Parts(root, "SolidBlade");
		info.obj_Blade_Trans = Parts(root, "TransBlade");
		return root;
	}

	/// <summary>
	/// An example of section two: steps with their four object lists ("Step1", "Step1After",
	/// "Step1Hide", "Step1HideAfter"), a slider, or, where views is 0 or more, a projection.
	/// </summary>
	static GameObject SecTwoExample(string name, int steps, bool slider, int views)
	{
		GameObject root = Prefab(name);
		RALVOVELQuizInfoTwo info = root.AddComponent<RALVOVELQuizInfoTwo>();
		info.str_QuizName = name;
		info.defaultDistance = 12;
		info.minDistance = 6;
		info.maxDistance = 24;
		info.defaultRotation = new Vector3(20, 30, 0);
		// An example with zero steps gets neither Next nor Reset.
		info.func_Next = info.func_Reset = steps > 0;
		info.func_Slider = slider;
		info.func_Ortho = views >= 0;
		// Slider examples start without the default shadow.
		info.shadow_Default = !slider;
		info.cnt_TotalSteps = steps;
		// There is always at least one clip because the mesh takes clip 0: 7 steps give 7 clips, 0
		// steps give 1 clip, "…Step1".
		info.clips_Animtion = new AnimationClip[System.Math.Max(steps, 1)];
		for(int i = 0; i < info.clips_Animtion.Length; i++)
			info.clips_Animtion[i] = Clip(name + "Step" + (i + 1), 1f);
		info.mesh = Animated(root, "Mesh", info.clips_Animtion[0]);
		info.light_Default = Lights(root, "DefaultLight");
		info.obj_Text_Comment = Parts(root, "CommentText");
		info.obj_Lins_Comment = Parts(root, "CommentLine");
		info.trans_Steps = new Transform[steps];
		for(int i = 0; i < steps; i++)
		{
			string step = "Step" + (i + 1);
			// Step views sit at x = i*2-6, turned i*10 degrees about y.
			info.trans_Steps[i] = Obj(step + "View", root, new Vector3(i * 2 - 6, 4, -12)).transform;
			info.trans_Steps[i].eulerAngles = new Vector3(15, i * 10, 0);
			// Step 0 fills obj_StepOne, obj_StepOneAfter, obj_StepOneHide and
			// obj_StepOneHideAfter; 7 steps need those fields up to obj_StepSeven.
			Set(info, "obj_Step" + Words[i], Parts(root, step));
			Set(info, "obj_Step" + Words[i] + "After", Parts(root, step + "After"));
			Set(info, "obj_Step" + Words[i] + "Hide", Parts(root, step + "Hide"));
			Set(info, "obj_Step" + Words[i] + "HideAfter", Parts(root, step + "HideAfter"));
		}
		if(views >= 0)
		{
			info.obj_Ortho = Model("OrthoObj", root, new Vector3(0, 0, 3));
			// Two views give expand objects at heights 2 and 3 with angles 0 and 90. Zero views
			// give empty arrays, but still the projection object and its three lights.
			info.obj_Ortho_Expend = new GameObject[views];
			info.vector3_OrthoAngle = new Vector3[views];
			for(int i = 0; i < views; i++)
			{
				info.obj_Ortho_Expend[i] = Model("Expend" + (i + 1), root, new Vector3(0, i + 2, 3));
				info.vector3_OrthoAngle[i] = new Vector3(0, 90 * i, 0);
			}
			info.light_Ortho = new GameObject[3];
			for(int i = 0; i < 3; i++)
				info.light_Ortho[i] = Lights(root, "OrthLight" + (i + 1))[0];
		}
		return root;
	}

	/// <summary>
	/// An example of section three by question: 0 and 3 have three steps, 1 and 4 a slider, and 2
	/// moves its two parts "Part1" and "Part2".
	/// </summary>
	static GameObject SecThreeExample(string name, int q)
	{
		GameObject root = Prefab(name);
		RALVOVELQuizInfoThree info = root.AddComponent<RALVOVELQuizInfoThree>();
		info.str_QuizName = name;
		info.defaultDistance = 8;
		info.minDistance = 4;
		info.maxDistance = 16;
		info.defaultRotation = new Vector3(30, -20, 0);
		// Questions one and four (q 0 and 3) step, two and five slide, and three moves.
		info.func_Next = info.func_Reset = q == 0 || q == 3;
		info.func_Slider = q == 1 || q == 4;
		info.func_Move = q == 2;
		info.cnt_TotalSteps = info.func_Next ? 3 : 0;
		// Always three clips, whatever the question uses.
		info.clips_Animtion = new AnimationClip[3];
		for(int i = 0; i < 3; i++)
			info.clips_Animtion[i] = Clip(name + "Step" + (i + 1), 1f);
		info.mesh = Animated(root, "Mesh", info.clips_Animtion[0]);
		info.light_Default = Lights(root, "DefaultLight");
		info.obj_Text_Comment = Parts(root, "CommentText");
		info.obj_Lins_Comment = Parts(root, "CommentLine");
		// cnt_TotalSteps is 0 or 3, so step fields are filled only for the stepping questions.
		for(int i = 0; i < info.cnt_TotalSteps; i++)
		{
			Set(info, "obj_Step" + Words[i], Parts(root, "Step" + (i + 1)));
			Set(info, "obj_Step" + Words[i] + "After", Parts(root, "Step" + (i + 1) + "After"));
		}
		if(info.func_Move)
		{
			info.obj_MoveObj = Parts(root, "Part1", "Part2");
			// These positions replace the one-unit spacing from Parts, putting the two parts six
			// units apart.
			info.obj_MoveObj[0].transform.localPosition = new Vector3(-3, 0, 0);
			info.obj_MoveObj[1].transform.localPosition = new Vector3(3, 0, 0);
		}
		return root;
	}
}

using UnityEngine;
using Xunit;

/// <summary>The rules and branches the jobs rest on.</summary>
public class RuleTests : Start
{
	[Fact]
	public void SectionOneAnimationAndTransparency()
	{
		// With the animation on, solid/transparent swaps the animation models, not the models.
		Open(1, "S1Q1");
		Run("click S1Anim", "click S1Trans");
		Assert.True(On("TransAnim"));
		Assert.False(On("SolidAnim") || On("Trans") || On("Solid"));
		Run("click S1Anim");
		Assert.True(On("Trans"));
		Assert.False(On("TransAnim"));

		// A two-way animation plays back to its start before the model comes back.
		Run("click S1Q1-3", "click S1Anim", "wait 1", "click S1Anim", "wait 0.5");
		Assert.True(On("SolidAnim") && G("SolidAnim").animation.isPlaying);
		Assert.True(Time("SolidAnim") > 1f && Time("SolidAnim") < 1.6f);
		Assert.False(On("Solid"));
		Run("wait 1.6");
		Assert.True(On("Solid"));
		Assert.False(On("SolidAnim"));

		// No shadow_Trans, no shadows in the transparent mode; off again, none either.
		Run("click S1Trans");
		Assert.Equal(LightShadows.None, G("ShadowCaster").light.shadows);
		Run("click S1Q1-4", "click S1Trans", "click S1Trans");
		Assert.Equal(LightShadows.None, G("ShadowCaster").light.shadows);
		Assert.True(On("Solid"));
	}

	[Fact]
	public void QuestionMenus()
	{
		// Question six of section one has no example menu, yet loads its example.
		Open(1, "S1Q6");
		Assert.Equal("S1Q6E1", Label);
		Assert.False(On("S1Catalogue"));

		// A new question closes the menu of the one before.
		Run("click S1Return", "click S1Q2");
		Run("click S1Return", "click S1Q3");
		Assert.True(On("S1Q3Menu"));
		Assert.False(On("S1Q2Menu"));

		// The menu's Return does nothing from a quiz or from the sections level.
		Run("click S1Return", "click Return", "click Return");
		Assert.True(On("QuestionLists") && On("Return"));
		Assert.True(Tween("Strip1") == true);
	}

	[Fact]
	public void SliderRules()
	{
		// Question two shows its comments only with the slider at 0.
		Open(2, "S2Q2");
		Assert.False(On("CommentText"));
		Run("slide S2Slider 0.3");
		Assert.False(On("CommentText"));
		Run("slide S2Slider 0");
		Assert.True(On("CommentText") && On("CommentLine"));

		// A new example puts the slider back to 0 on a frozen fresh copy.
		Run("click S2Return", "click S2Q9", "slide S2Slider 0.7", "click S2Q9-2", "wait 0.5");
		Assert.Equal(0f, G("S2Slider").GetComponent<UIProgressBar>().value);
		Assert.Equal(0f, Time("Mesh"));
		Assert.Equal("S2Q9E2", Label);
	}

	[Fact]
	public void CameraHeldStill()
	{
		// An expanded projection view holds the camera against drags and pinches.
		Open(2, "S2Q6");
		Run("click S2View1");
		Vector3 held = Cam.position;
		Run("drag 700 300 100 50", "pinch 700 300 300");
		Near(held, Cam.position);
		Run("click S2View1", "drag 700 300 100 50");
		Assert.NotEqual(held, Cam.position);

		// Question three frees the camera for its flight; a drag does not pull it back.
		Run("click S2Return", "click S2Q3", "click S2Next", "wait 1.05", "drag 700 300 100 0");
		Near(G("Step1View").transform.position, Cam.position);
		Run("click S2Next", "wait 2.05");
		Near(G("Step2View").transform.position, Cam.position);
	}

	[Fact]
	public void MoveToggles()
	{
		Open(3, "S3Q3");
		Assert.True(Tween("AxisX") == true && Tween("MoveReset") == true);
		Run("click AxisZ");
		Assert.True(Tween("AxisX") == false && Tween("AxisZ") == true);
		Run("click MoveMode");
		Assert.True(Tween("MoveMode") == true);
		Run("click MoveMode");
		Assert.True(Tween("MoveMode") == false);

		// With both held, plus and minus cancel each other.
		Run("press MovePlus", "press MoveMinus", "wait 0.5", "release MovePlus", "release MoveMinus");
		Near(new Vector3(-3, 0, 0), G("Part1").transform.position);

		// A tap off the parts picks nothing: plus still moves the part picked before.
		Run("tap 900 700", "press MovePlus", "wait 0.5", "release MovePlus");
		Assert.True(G("Part1").transform.position.z > 0.3f);
		Near(new Vector3(3, 0, 0), G("Part2").transform.position);
	}
}

/*
 * Checks three small components on bare GameObjects: the frame-rate readout, the text field that
 * sets the bike's pickup value, and the particle effect that removes or hides itself once its
 * particles end.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class OtherTests : Play
{
	[Fact]
	public void Job24_HudFpsShowsFramesPerSecondColouredBySpeed()
	{
		GameObject go = new GameObject("FPS");
		GUIText text = go.AddComponent<GUIText>();
		go.AddComponent<HUDFPS>().updateInterval = 0.25f;
		// With a 0.25 s interval the first reading is 10.00 FPS in yellow. One 0.25 s frame then
		// gives 1 / 0.25 = 4 FPS in red, and sixteen 1/64 s frames give 16 / 0.25 = 64 FPS in
		// green.
		Scenes.Run(0.3f);
		Assert.Equal("10.00 FPS", text.text);
		Assert.Equal(Color.yellow, text.material.color);
		Engine.Frame(0.25f);
		Assert.Equal("4.00 FPS", text.text);
		Assert.Equal(Color.red, text.material.color);
		for (int i = 0; i < 16; i++) Engine.Frame(1f / 64);
		Assert.Equal("64.00 FPS", text.text);
		Assert.Equal(Color.green, text.material.color);
	}

	[Fact]
	public void Job25_InputSetsPickupValueAndBadTextOnlyLogs()
	{
		Ride(2);
		GameObject go = new GameObject("Input");
		InputFromUser input = go.AddComponent<InputFromUser>();
		InputField field = input.mainInputField = go.AddComponent<InputField>();
		Scenes.Run(0.1f);
		Assert.Equal("Enter pickup Value...", field.text);
		field.text = "35";
		input.EnterInput();
		Assert.Equal(35f, BikeManager.myScript.mf_pickupValue);
		// Text that does not parse leaves the last value, 35, and only logs an error line.
		field.text = "fast";
		input.EnterInput();
		Assert.Equal(35f, BikeManager.myScript.mf_pickupValue);
		Assert.Equal("This is an error", Debug.Lines[^1]);
	}

	[Fact]
	public void Job26_EffectIsDestroyedOrDeactivatedOnceParticlesEnd()
	{
		GameObject gone = new GameObject("FX"), kept = new GameObject("FX");
		foreach (GameObject fx in new[] { gone, kept })
		{
			fx.AddComponent<ParticleSystem>().duration = 1f;
			fx.AddComponent<CFX_AutoDestructShuriken>().OnlyDeactivate = fx == kept;
		}
		// Both effects are alive at 0.8 s. By 1.8 s, past the 1 s duration, the plain one is
		// destroyed and the OnlyDeactivate one still exists but is inactive.
		Scenes.Run(0.8f);
		Assert.True(gone && kept.activeSelf);
		Scenes.Run(1f);
		Assert.False(gone);
		Assert.True(kept);
		Assert.False(kept.activeSelf);
	}
}

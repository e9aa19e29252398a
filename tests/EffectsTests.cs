/*
 * Each test puts one effect script on a new object after Player.Reset, moves time on with
 * Player.Run(seconds) or single Player.Frame calls, and checks the visible transform, colour or
 * object state at set points. Make<T> covers the common case of one object at a given position
 * with one script. The blink, scroller and sound tests build their own objects because they need a
 * second component, need fields set first, or need two objects.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// Each effect script on a fresh object, run by the player loop: what it visibly does.
/// </summary>
public class EffectsTests {
	/// <summary>
	/// The position is set before AddComponent, so the script finds it already in place when it is
	/// added and on its first frame.
	/// </summary>
	static GameObject Make<T>(float x = 0, float y = 0, float z = 0) where T : Component {
		Player.Reset();
		var go = new GameObject("X");
		go.transform.position = new Vector3(x, y, z);
		go.AddComponent<T>();
		return go;
	}

	[Fact]
	public void ArrowPulsesItsWidth() {
		var t = Make<ArrowEffect>().transform;
		Player.Run(0.1f);
		// The checks pin a width that falls by 0.1 per second, 0.99 after 0.1 s and 0.98 after 0.2
		// s, and is back to 1 at 0.4 s, while the height stays 1.
		Assert.Equal(0.99f, t.localScale.x, 3);
		Player.Run(0.1f);
		Assert.Equal(0.98f, t.localScale.x, 3);
		Player.Run(0.2f);
		Assert.Equal(1f, t.localScale.x, 3);
		Assert.Equal(1f, t.localScale.y, 3);
	}

	[Fact]
	public void ButtonRocks() {
		var t = Make<ButtonEffect>().transform;
		Player.Frame();
		// The z angle rocks between about +5 and -5 degrees: near +5 after one frame, near -5
		// after 0.2 s more, and near +5 again 0.22 s after that.
		Assert.InRange(t.localEulerAngles.z, 4f, 5f);
		Player.Run(0.2f);
		Assert.InRange(t.localEulerAngles.z, -5f, -4.5f);
		Player.Run(0.22f);
		Assert.InRange(t.localEulerAngles.z, 4.5f, 5f);
	}

	[Fact]
	public void BlinkKeepsBlinking() {
		Player.Reset();
		var sprite = new GameObject("X").AddComponent<tk2dSprite>();
		sprite.gameObject.AddComponent<BlinkEffect>();
		// Each state lasts up to 1 s (50 frames), again and again.
		int run = 0;
		float last = -1;
		// run counts frames in a row with the same alpha and restarts at each change, so a state
		// longer than 50 frames fails, and so does any alpha other than exactly 0 or 1.
		for (int i = 0; i < 300; i++) {
			Player.Frame();
			float a = sprite.color.a;
			Assert.True(a == 0 || a == 1, "alpha " + a);
			if (a != last) run = 0;
			last = a;
			Assert.InRange(++run, 1, 50);
		}
	}

	[Fact]
	public void DownArrowBobs() {
		var t = Make<DownArrowEffect>(1, 2).transform;
		Player.Run(0.5f);
		Assert.Equal(1f, t.position.x, 3);
		Assert.Equal(1.8f, t.position.y, 3);
		// The object starts at z 0 and is expected at z -1, so the effect also sets its depth.
		Assert.Equal(-1f, t.position.z, 3);
		Player.Run(0.4f);
		Assert.InRange(t.position.y, 1.9f, 2f);
		Player.Run(0.6f);
		// The same y at 0.5 s and at 1.5 s fits a bob that repeats every second.
		Assert.Equal(1.8f, t.position.y, 3);
	}

	[Fact]
	public void LeftArrowSwaysRight() {
		var t = Make<LeftArrowEffect>(1, 2, 0.5f).transform;
		Player.Run(0.5f);
		Assert.Equal(1.2f, t.position.x, 3);
		Assert.Equal(2f, t.position.y, 3);
		// The object starts at z 0.5 and is expected at z 0.
		Assert.Equal(0f, t.position.z, 3);
		Player.Run(0.4f);
		Assert.InRange(t.position.x, 1f, 1.1f);
		Player.Run(0.6f);
		Assert.Equal(1.2f, t.position.x, 3);
	}

	[Fact]
	public void LoopRotateTurnsForever() {
		var t = Make<LoopRotate>().transform;
		// -90 after 2 s means -45 degrees per second, which is the 24 s for -1080 in the comment
		// below.
		Player.Run(2);
		Assert.Equal(-90f, t.localEulerAngles.z, 0);
		// One turn of -1080 takes 24 s, then it starts over.
		Player.Run(24);
		Assert.Equal(-90f, t.localEulerAngles.z, 0);
	}

	[Fact]
	public void BackgroundScrollsAndWraps() {
		Player.Reset();
		var go = new GameObject("X");
		go.transform.position = new Vector3(3, 1, 2);
		var s = go.AddComponent<Done_BGScroller>();
		s.scrollSpeed = 2;
		s.tileSizeZ = 7;
		Player.Run(1);
		float time = Time.time;
		Player.Frame();
		// time is read before the frame, so the check expects the frame to use that time: at time
		// 1, for example, the offset is Repeat(2, 7) = 2, giving x = 1.
		Assert.Equal(3 - Mathf.Repeat(time * 2, 7), go.transform.position.x, 3);
		Assert.Equal(1f, go.transform.position.y, 3);
		Assert.Equal(2f, go.transform.position.z, 3);
		bool wrapped = false;
		// At 50 frames a second, as the blink test counts, 250 frames are 5 s, which is more than
		// the 3.5 s one 7-unit tile takes at speed 2, so at least one wrap must show as a falling
		// offset.
		for (int i = 0; i < 250; i++) {
			float before = 3 - go.transform.position.x;
			Player.Frame();
			float offset = 3 - go.transform.position.x;
			Assert.InRange(offset, 0f, 7f);
			wrapped |= offset < before;
		}
		Assert.True(wrapped);
	}

	[Fact]
	public void BgSoundStaysOneAndSurvivesScenes() {
		Player.Reset();
		var first = new GameObject("Sound1").AddComponent<BgSoundController>();
		new GameObject("Sound2").AddComponent<BgSoundController>();
		// The second controller removes its own object at once, and the first remains the
		// instance.
		Assert.Null(GameObject.Find("Sound2"));
		Assert.Same(first, BgSoundController.Instance);
		Layouts.Install();
		SceneManager.LoadScene(3);
		Player.Frame();
		Assert.NotNull(GameObject.Find("StandsM"));
		// After scene 3 loads, the first sound object is still there, the same object as before.
		Assert.Same(first.gameObject, GameObject.Find("Sound1"));
	}
}

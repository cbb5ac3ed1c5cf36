/*
 * Checks the pieces that talk to native or network plugins against the simulated engine host.
 * Mouse clicks spawn coloured spheres, byte packages round-trip through a comma-joined string, ad
 * buttons and banner callbacks are driven, an event dispatcher is called, and an initializer is
 * given the wrong type. Each test steps frames or time through EngineHost and then inspects scene
 * renderers, the host log or returned values.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class PluginTests : GameTest
{
	// Presses and releases the mouse at a screen point (y from the bottom).
	static void Click(float x, float y)
	{
		// Press and release land in separate frames, so code that polls the mouse each frame sees
		// one down and one up.
		Input.SetMouse(new Vector3(x, y, 0), true);
		EngineHost.Frame();
		Input.SetMouse(new Vector3(x, y, 0), false);
		EngineHost.Frame();
	}

	static Vector3[] Spheres(Color c)
	{
		// Renderers are matched on exact material colour equality, and only their world positions
		// are returned.
		return UnityEngine.Object.FindObjectsOfType(typeof(Renderer)).Cast<Renderer>().Where(r => r.material.color == c).Select(r => r.transform.position).ToArray();
	}

	[Fact]
	public void GameCenterClickIsEchoedAsRedSphereUntilDisconnect()
	{
		Camera cam = Make<Camera>();
		cam.tag = "MainCamera";
		cam.orthographic = true;
		Make<ConectionButton>(); Make<DisconnectButton>(); Make<ClickManager>();
		Click(568, 320);
		Click(696, 384);
		// After the two clicks, a green sphere is expected at (2,1,1) and exactly one red sphere
		// at that same point.
		Assert.Contains(new Vector3(2, 1, 1), Spheres(Color.green));
		Assert.Equal(new[] { new Vector3(2, 1, 1) }, Spheres(Color.red));
		// After the click near the top-left and one more click, four green spheres are expected
		// but still only one red, so the later click is not echoed.
		Click(60, 610);
		Click(696, 384);
		EngineHost.Run(1);
		Assert.Equal(4, Spheres(Color.green).Length);
		Assert.Single(Spheres(Color.red));
	}

	[Fact]
	public void PackagesReadBackInOrderAndMalformedDataIsRefused()
	{
		ObjectCreatePackage pack = new ObjectCreatePackage(1.5f, -2f);
		pack.writeInt(7);
		// The bytes are joined with commas and parsed back, then read in write order: two floats,
		// then the int. A fourth read past the end must throw.
		ByteByffer b = new ByteByffer(new GameCenterDataPackage("peer", string.Join(",", pack.getBytes())).buffer);
		Assert.Equal(1.5f, b.readFloat());
		Assert.Equal(-2f, b.readFloat());
		Assert.Equal(7, b.readInt());
		Assert.ThrowsAny<Exception>(() => b.readFloat());
		// An empty field, a non-numeric field and 256, which is outside a byte's 0–255 range, must
		// each be refused.
		foreach (string s in new[] { "1,,2", "1,x", "256" })
			Assert.ThrowsAny<Exception>(() => new GameCenterDataPackage("peer", s));
	}

	[Fact]
	public void IAdButtonsCallNothingNativeOffIPhoneAndCallbacksReachListeners()
	{
		Make<iAdExample>();
		// Screen y counts up from the bottom, so each button's offset from the top is subtracted
		// from Screen.height.
		foreach (int y in new[] { 35, 95, 155, 215 }) Click(700, Screen.height - y);
		foreach (string m in new[] { "didFailToReceiveAdWithError", "bannerViewDidLoadAd", "bannerViewWillLoadAd", "bannerViewActionDidFinish" })
			iAdBannerController.instance.SendMessage(m, "");
		// Only the four callbacks add to the log, one line each, in order; the button clicks add
		// nothing.
		Assert.Equal(new[] { "Error loading", "Ad loaded", "Ad will load", "Ad did finish" }, EngineHost.Log);
	}

	[Fact]
	public void EventDispatcherCallsListenersOfTheNameInOrderWithData()
	{
		EventDispatcher d = Make<EventDispatcher>();
		string seen = "";
		d.addEventListener("a", () => seen += "1");
		d.addEventListener("a", (CEvent e) => seen += e.name + e.data);
		d.addEventListener("b", () => seen += "x");
		d.dispatch("a", 5);
		d.dispatch("a");
		d.dispatch("c");
		// Tracing "a" with 5 gives "1" then "a5". A bare "a" gives "1" then "a" with nothing
		// appended for the data. "c" has no listener, and the "b" listener never runs.
		Assert.Equal("1a51a", seen);
	}

	[Fact]
	public void ZalriFenRefusesAnythingButAJavaClass()
	{
		Assert.Throws<InvalidCastException>(() => WelraZo.ZalriFen.Init("agent"));
	}
}

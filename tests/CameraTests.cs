/*
 * Drives the camera scripts frame by frame: the follow camera behind the player in a real scene,
 * the Shake coroutine pausing and then restoring other scripts, the menu camera's creep and Escape
 * handling, ChaseTarget's static copy of its plane, and ObliqueNear's projection. Every expected
 * value is read from transforms or matrices after Engine.Step or Frames.Wait has run the frames.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CameraTests
{
	[Fact]
	public void CameraFollowsThePlaneUntilItDies()
	{
		Frames.Scene("GameScene01");
		Frames.Wait(1.5f);
		var player = Frames.Get<Transform>("Player");
		var camera = Frames.Get<Transform>("Main Camera");
		// The expected resting point is 10 units behind the player along its forward and 3 units
		// up. The 5-unit tolerance allows for the follow still catching up.
		Vector3 behind = player.position - player.forward * 10 + Vector3.up * 3;
		Assert.True(Vector3.Distance(camera.position, behind) < 5);
		// A dot product above 0.999 means the camera points at the player to within about 2.6
		// degrees.
		Assert.True(Vector3.Dot(camera.forward, (player.position - camera.position).normalized) > 0.999f);
		Assert.Equal(player.position, Frames.Get<Transform>("Range").position);
		// Zero health should kill the plane, and within 0.2 seconds the follow script must be
		// disabled.
		PlayerPlaneControl.sharedInstance().healthScript.health = 0;
		Frames.Wait(0.2f);
		Assert.False(camera.GetComponent<SmoothFollow3D>().enabled);
	}

	[Fact]
	public void ShakeFreezesFollowingThenPutsTheCameraBack()
	{
		Frames.Fresh();
		var camera = new GameObject("Camera");
		camera.transform.position = new Vector3(1, 2, 3);
		var shake = camera.AddComponent<Shake>();
		shake.smoothFollow3D = camera.AddComponent<SmoothFollow3D>();
		shake.fighterController = new GameObject("Plane").AddComponent<FighterController>();
		shake.shakeOnY = 0.5f;
		shake.shakingTime = 1;
		Engine.Step();
		shake.StartCoroutine(shake.shake());
		Assert.False(shake.smoothFollow3D.enabled || shake.fighterController.enabled);
		Engine.Step();
		Engine.Step();
		// After two steps the camera sits shakeOnY above its start (2 + 0.5 = 2.5), and one step
		// later it is back at 2.
		Assert.Equal(2.5f, camera.transform.position.y, 3);
		Engine.Step();
		Assert.Equal(2, camera.transform.position.y, 3);
		// Once shakingTime (1 s) has passed, both scripts are enabled again and the camera is
		// exactly at its starting position.
		Frames.Wait(1);
		Assert.True(shake.smoothFollow3D.enabled && shake.fighterController.enabled);
		Assert.Equal(new Vector3(1, 2, 3), camera.transform.position);
	}

	[Fact]
	public void MenuCameraCreepsInAndEscapeGoesHome()
	{
		var log = Frames.Fresh();
		Engine.AddScene("Home", () => { });
		var camera = new GameObject("Camera").AddComponent<CameraScript>();
		camera.transform.position = new Vector3(0, 1.67f, -12.32f);
		Frames.Wait(0.1f);
		// Over 0.1 s of frames the camera has moved from -12.32 to -12.3 on z.
		Assert.Equal(-12.3f, camera.transform.position.z, 3);
		// timeScale is set to 0.5 first, so the test can see Escape put it back to 1 as well as
		// loading Home.
		Time.timeScale = 0.5f;
		Input.SetKey(KeyCode.Escape, true);
		Engine.Step();
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("[scene] loaded Home", log.Last());
	}

	[Fact]
	public void ChaseTargetSharesItsPlaneEveryFrame()
	{
		Frames.Fresh();
		var plane = new GameObject("Plane");
		plane.transform.position = new Vector3(4, 5, 6);
		plane.AddComponent<Rigidbody>().velocity = new Vector3(0, 0, 7);
		plane.AddComponent<ChaseTarget>();
		Engine.Step();
		Assert.Equal(new Vector3(0, 0, 7), ChaseTarget.velocity);
		plane.transform.position = new Vector3(1, 2, 3);
		// The plane is moved by hand before this step, so the match shows ChaseTarget refreshes
		// its position every frame, not once.
		Engine.Step();
		Assert.Equal(plane.transform.position, ChaseTarget.position);
	}

	[Fact]
	public void ObliqueNearPlaneIsTheClipPlane()
	{
		Frames.Fresh();
		var water = new GameObject("Water");
		water.transform.position = new Vector3(0, 2, 0);
		var camera = new GameObject("Camera").AddComponent<Camera>();
		camera.transform.position = new Vector3(0, 5, -10);
		camera.gameObject.AddComponent<ObliqueNear>().plane = water.transform;
		Engine.Step();
		foreach (var point in new[] { new Vector3(0, 2, 5), new Vector3(3, 2, 20) })
		{
			Vector4 p = camera.worldToCameraMatrix.MultiplyPoint(point);
			// MultiplyPoint returns a point without w, so w is set to 1 to give a homogeneous
			// point before the projection multiply.
			p.w = 1;
			Vector4 clip = camera.projectionMatrix * p;
			// Points on the water plane (y = 2) must land at depth -1 in clip space, the near
			// plane in this camera's OpenGL-style convention.
			Assert.Equal(-1, clip.z / clip.w, 3);
		}
		Vector4 above = camera.worldToCameraMatrix.MultiplyPoint(new Vector3(0, 4, 5));
		above.w = 1;
		Vector4 c = camera.projectionMatrix * above;
		// A point above the water falls below -1 and so in front of the near plane, meaning it is
		// clipped away.
		Assert.True(c.z / c.w < -1);
	}
}

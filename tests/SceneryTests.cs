/*
 * Tests of scenery and small effect components. They cover terrain scrolling and wrapping in the
 * game scene, simple movers such as RotateObject, RollABall and destroyObjectafterxseconds, the
 * Gradient mesh effect, HighlightButton's colour pulse, and QualityController lowering and
 * restoring quality with the frame rate.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SceneryTests
{
	[Fact]
	public void TerrainScrollsWrapsAndStopsWhenThePlayerDies()
	{
		Frames.Scene("GameScene01");
		var first = Frames.Get<Transform>("Terrain 1");
		var second = Frames.Get<Transform>("Terrain 2");
		var propeller = Frames.Get<Transform>("Propeller");
		Frames.Wait(1);
		// After one second the terrain tiles have scrolled and wrapped to z = -26.1 and 34, the
		// first turned round to face the other way. The propeller has turned 20 * 61 % 360 = 140
		// degrees.
		Assert.Equal(-26.1f, second.position.z, 3);
		Assert.Equal(34f, first.position.z, 3);
		Assert.InRange(first.eulerAngles.y, 180, 200);
		Assert.Equal(20 * 61 % 360, propeller.localRotation.eulerAngles.z, 1);
		// Once the player is dead, scrolling stops, so the tile's z stays the same across half a
		// second.
		PlayerPlaneControl.sharedInstance().healthScript.health = -1;
		Frames.Wait(0.5f);
		float z = second.position.z;
		Frames.Wait(0.5f);
		Assert.Equal(z, second.position.z);
	}

	[Fact]
	public void SpinnersRollersScrollersAndShortLivedEffectsMove()
	{
		Frames.Fresh();
		var spinner = new GameObject("Spinner").AddComponent<RotateObject>();
		// After one second the object spinning on x and y should show a y angle of 2.
		spinner.x = spinner.y = true;
		var ball = new GameObject("Ball");
		ball.AddComponent<Collider>();
		var body = ball.AddComponent<Rigidbody>();
		ball.AddComponent<RollABall>().speed = 60;
		// Tilting along -y rolls the ball: its velocity x reaches 1 and it turns around z.
		Input.acceleration = new Vector3(0, -1, 0);
		var scroller = new GameObject("Scroller").AddComponent<ScrollGuiContainer>();
		var effect = new GameObject("Effect").AddComponent<destroyObjectafterxseconds>();
		Frames.Wait(1);
		Assert.Equal(2, spinner.transform.eulerAngles.y, 1);
		Assert.Equal(1, body.velocity.x, 2);
		Assert.True(ball.transform.eulerAngles.z != 0);
		Assert.Equal(Vector3.zero, effect.transform.position);
		// In the next 2.5 seconds the scroller removes its own component without moving and the
		// effect starts moving. Three seconds later the effect object is destroyed.
		Frames.Wait(2.5f);
		Assert.Null(scroller.GetComponent<ScrollGuiContainer>());
		Assert.Equal(Vector3.zero, scroller.transform.position);
		Assert.NotEqual(Vector3.zero, effect.transform.position);
		Frames.Wait(3);
		Assert.False(effect.gameObject);
	}

	[Fact]
	public void GradientColoursFromBottomToTopAndLeftToRight()
	{
		Frames.Fresh();
		var label = new GameObject("Label");
		label.AddComponent<Text>();
		var gradient = label.AddComponent<Gradient>();
		// Red is expected as 255 times the vertex's height fraction minus Offset, clamped at 0: y
		// 100 gives 255 * 0.75 = 191, y 75 gives 255 * 0.5 = 127 and y 0 gives 0.
		gradient.Offset = 0.25f;
		var mesh = new VertexHelper();
		foreach (var (x, y) in new[] { (0, 0), (0, 100), (200, 100), (200, 75) })
			mesh.AddVert(new UIVertex { position = new Vector3(x, y, 0) });
		mesh.AddTriangle(0, 1, 2);
		mesh.AddTriangle(2, 3, 0);
		gradient.ModifyMesh(mesh);
		var colours = new List<byte>();
		for (int i = 0; i < 4; i++)
		{
			var v = new UIVertex();
			mesh.PopulateUIVertex(ref v, i);
			colours.Add(v.color.r);
		}
		Assert.Equal(new byte[] { 0, 191, 191, 127 }, colours);
		// The horizontal type uses x in the same way: x 200 gives 191 and x 0 gives 0.
		gradient.GradientType = Gradient.Type.Horizontal;
		gradient.ModifyMesh(mesh);
		var last = new UIVertex();
		mesh.PopulateUIVertex(ref last, 2);
		Assert.Equal(191, last.color.r);
		mesh.PopulateUIVertex(ref last, 0);
		Assert.Equal(0, last.color.r);
	}

	[Fact]
	public void HighlightedButtonsPulseBetweenGreyAndWhite()
	{
		Frames.Fresh();
		var material = new Material { color = new Color(0.9f, 0.9f, 0.9f) };
		new GameObject("Button").AddComponent<HighlightButton>().buttonMaterial = material;
		// Over 60 steps, red on the pulsing material should swing between 0.8 and 1, with blue
		// kept equal to red.
		float low = 1, high = 0;
		for (int i = 0; i < 60; i++)
		{
			Engine.Step();
			low = System.Math.Min(low, material.color.r);
			high = System.Math.Max(high, material.color.r);
		}
		Assert.Equal(0.8f, low, 3);
		Assert.Equal(1, high, 3);
		Assert.Equal(material.color.r, material.color.b);
	}

	[Fact]
	public void QualityDropsAfterLongSlowSpellsAndComesBack()
	{
		Frames.Fresh();
		var quality = new GameObject("Quality").AddComponent<QualityController>();
		quality.directionalLight = new GameObject("Sun").AddComponent<Light>();
		quality.dustStorm = new GameObject("Dust");
		quality.fullQualityExposionPrefab = new GameObject("Explosion");
		// Without a GUIText, Start1 disables the controller. Once one is added, it starts
		// normally.
		quality.Start1();
		Assert.False(quality.enabled);
		quality.enabled = true;
		quality.gameObject.AddComponent<GUIText>();
		quality.Start1();
		// With the minimum at 100, above the 60 fps of the steps, shadows are still hard after 4.5
		// seconds. One more second turns them off and hides the dust storm, and the measured rate
		// reads 60.00.
		quality.minimumFrameRate = 100;
		for (int i = 0; i < 60 * 4.5f; i++) { Engine.Step(); quality.Update1(); }
		Assert.Equal(LightShadows.Hard, quality.directionalLight.shadows);
		for (int i = 0; i < 60; i++) { Engine.Step(); quality.Update1(); }
		Assert.Equal(LightShadows.None, quality.directionalLight.shadows);
		Assert.False(quality.dustStorm.activeSelf);
		Assert.Equal("FrameRate = 60.00", quality.GetComponent<GUIText>().text);
		// Lowering the minimum to 27 restores shadows and the dust storm within six seconds, and
		// the full-quality explosion prefab is handed out again.
		quality.minimumFrameRate = 27;
		for (int i = 0; i < 60 * 6; i++) { Engine.Step(); quality.Update1(); }
		Assert.Equal(LightShadows.Hard, quality.directionalLight.shadows);
		Assert.True(quality.dustStorm.activeSelf);
		Assert.Same(quality.fullQualityExposionPrefab, QualityController.sharedInstance().getExplosionPrefab());
	}
}

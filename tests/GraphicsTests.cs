/*
 * Puts image effects on a camera, runs one frame and renders, then reads each effect's material
 * back through reflection to check the shader parameters it set. It also checks that an effect
 * without a shader disables itself, and that the decal components build renderers of the matching
 * type.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

public class GraphicsTests : EngineTest
{
	/// <summary>
	/// m_Material is a non-public instance field of ImageEffectBase, so it is read by reflection.
	/// </summary>
	static Material MaterialOf(ImageEffectBase effect)
	{
		return (Material)typeof(ImageEffectBase).GetField("m_Material", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(effect);
	}

	[Fact]
	public void ImageEffectsSetTheirMaterialWhenTheCameraRenders()
	{
		GameObject cameraObject = new GameObject("Main Camera");
		Camera camera = cameraObject.AddComponent<Camera>();
		Texture ramp = new Texture();
		ColorCorrectionEffect color = cameraObject.AddComponent<ColorCorrectionEffect>();
		color.shader = new Shader();
		color.textureRamp = ramp;
		GrayscaleEffect gray = cameraObject.AddComponent<GrayscaleEffect>();
		gray.shader = new Shader();
		gray.textureRamp = ramp;
		gray.rampOffset = 0.3f;
		EdgeDetectEffect edge = cameraObject.AddComponent<EdgeDetectEffect>();
		edge.shader = new Shader();
		// This effect has no shader assigned. After rendering it has disabled itself and holds no
		// material.
		EdgeDetectEffect unshaded = new GameObject("Other Camera").AddComponent<EdgeDetectEffect>();
		Camera otherCamera = unshaded.gameObject.AddComponent<Camera>();

		EngineLoop.Frame(0.1f);
		camera.Render();
		otherCamera.Render();

		Assert.Same(ramp, MaterialOf(color).GetTexture("_RampTex"));
		Assert.Same(ramp, MaterialOf(gray).GetTexture("_RampTex"));
		Assert.Equal(0.3f, MaterialOf(gray).GetFloat("_RampOffset"));
		// 0.04 is the default threshold, compared to five decimal places.
		Assert.Equal(0.04f, MaterialOf(edge).GetFloat("_Treshold"), 5);
		Assert.False(unshaded.enabled);
		Assert.True(MaterialOf(unshaded) == null);

		// Disabling the effect drops its material. Re-enabling it and rendering builds a new one,
		// which is why NotSame holds.
		Material first = MaterialOf(edge);
		edge.enabled = false;
		Assert.True(first == null);
		edge.enabled = true;
		camera.Render();
		Assert.True(MaterialOf(edge) != null);
		Assert.NotSame(first, MaterialOf(edge));
	}

	[Fact]
	public void DecalWrappersMakeTheirOwnRenderers()
	{
		DS_Decals decals = new GameObject("Decals").AddComponent<DS_Decals>();
		DS_SkinnedDecals skinned = new GameObject("Skinned Decals").AddComponent<DS_SkinnedDecals>();

		// Each wrapper returns a renderer of its own matching type.
		Assert.IsType<DS_DecalsMeshRenderer>(decals.AddDecalsMeshRenderer());
		Assert.IsType<DS_SkinnedDecalsMeshRenderer>(skinned.AddSkinnedDecalsMeshRenderer());
	}
}

/*
 * Base for camera image effects: Start disables the component when image effects or its shader are
 * unsupported, material lazily builds one hidden material from shader, and OnDisable destroys it.
 */
using UnityEngine;

[RequireComponent(typeof(Camera))]
[AddComponentMenu("")]
public class ImageEffectBase : MonoBehaviour {

	// Shader for the effect
	public Shader shader;

	private Material m_Material;

	protected void Start()
	{
		if (!SystemInfo.supportsImageEffects)
		{
			enabled = false;
			return;
		}

		if (!shader || !shader.isSupported)
			enabled = false;
	}

	protected Material material
	{
		get
		{
			if (m_Material == null)
			{
				m_Material = new Material(shader);
				m_Material.hideFlags = HideFlags.HideAndDontSave;
			}
			return m_Material;
		}
	}

	protected void OnDisable()
    {
		if (m_Material)
			DestroyImmediate(m_Material);
	}
}

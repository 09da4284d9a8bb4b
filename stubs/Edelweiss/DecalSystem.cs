// Stand-in for the Edelweiss decal system: the components the DS_ wrappers derive from. No decal is
// projected or drawn; Decals and SkinnedDecals only make their renderer objects.
using UnityEngine;

namespace Edelweiss.DecalSystem
{
	public class DecalProjectorComponent : MonoBehaviour { }

	public class DecalProjectorGroup : MonoBehaviour { }

	public class DecalsMeshRenderer : MonoBehaviour { }

	public class Decals : MonoBehaviour
	{
		public DecalsMeshRenderer AddDecalsMeshRenderer()
		{
			return AddDecalsMeshRendererComponentToGameObject(new GameObject("Decals Mesh Renderer"));
		}

		protected virtual DecalsMeshRenderer AddDecalsMeshRendererComponentToGameObject(GameObject a_GameObject)
		{
			return a_GameObject.AddComponent<DecalsMeshRenderer>();
		}
	}

	public class SkinnedDecalProjectorComponent : MonoBehaviour { }

	public class SkinnedDecalProjectorGroup : MonoBehaviour { }

	public class SkinnedDecalsMeshRenderer : MonoBehaviour { }

	public class SkinnedDecals : MonoBehaviour
	{
		public SkinnedDecalsMeshRenderer AddSkinnedDecalsMeshRenderer()
		{
			return AddSkinnedDecalsMeshRendererComponentToGameObject(new GameObject("Skinned Decals Mesh Renderer"));
		}

		protected virtual SkinnedDecalsMeshRenderer AddSkinnedDecalsMeshRendererComponentToGameObject(GameObject a_GameObject)
		{
			return a_GameObject.AddComponent<SkinnedDecalsMeshRenderer>();
		}
	}
}

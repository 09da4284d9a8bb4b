using UnityEngine;


// Component wrapper for scripting without namespace references and code instrumentation for stripping
public class DS_SkinnedDecals : Edelweiss.DecalSystem.SkinnedDecals {
   /// <summary>
   /// Adds the wrapper renderer so created renderers are DS_SkinnedDecalsMeshRenderer components.
   /// </summary>
   protected override Edelweiss.DecalSystem.SkinnedDecalsMeshRenderer AddSkinnedDecalsMeshRendererComponentToGameObject( GameObject a_GameObject ) {
      return a_GameObject.AddComponent<DS_SkinnedDecalsMeshRenderer>( );
   }
}

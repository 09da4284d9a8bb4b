using UnityEngine;

// Component wrapper for scripting without namespace references and code instrumentation for stripping
public class DS_Decals : Edelweiss.DecalSystem.Decals {
   /// <summary>
   /// Adds the wrapper renderer so created renderers are DS_DecalsMeshRenderer components.
   /// </summary>
   protected override Edelweiss.DecalSystem.DecalsMeshRenderer AddDecalsMeshRendererComponentToGameObject( GameObject a_GameObject ) {
      return a_GameObject.AddComponent<DS_DecalsMeshRenderer>( );
   }
}

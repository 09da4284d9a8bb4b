using UnityEngine;

// Component wrapper for scripting & upgrade etc.
public class DS_SkinnedDecalsMeshRenderer : Edelweiss.DecalSystem.SkinnedDecalsMeshRenderer {

}

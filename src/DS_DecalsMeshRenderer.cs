using UnityEngine;

// Component wrapper for scripting & upgrade etc.
public class DS_DecalsMeshRenderer : Edelweiss.DecalSystem.DecalsMeshRenderer {

}

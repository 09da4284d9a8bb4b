using UnityEngine;

// Component wrapper for scripting without namespace references and code instrumentation for stripping
public class DS_DecalProjectorGroup : Edelweiss.DecalSystem.DecalProjectorGroup {
}

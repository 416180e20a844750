// Stand-in for the terrain-to-mesh package that MergeMeshes imports: MergeMeshes uses nothing of
// it, so the namespace is empty.
namespace VacuumShaders.TerrainToMesh { }
